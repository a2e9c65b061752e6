using System.Collections.Generic;

/// <summary>
/// Base of every UI proxy. Module views (ModuleBaseView) stack: opening one hides the module open
/// before it, and closing the top one shows the one below it again.
/// </summary>
public abstract class BaseUIProxy
{
    /// <summary>
    /// The module on top of the stack, the one whose view is on screen; null before any opens.
    /// </summary>
    public static BaseUIProxy currentOpeningModule;

    /// <summary>
    /// Open modules from the bottom up; the last entry is currentOpeningModule.
    /// </summary>
    public static List<BaseUIProxy> openingModuleList = new List<BaseUIProxy>();

    public abstract void show();

    public abstract void hide();

    /// <summary>
    /// Runs the view's own show or hide without touching the module stack.
    /// </summary>
    protected abstract void showView();

    protected abstract void hideView();

    /// <summary>
    /// Called by a module view as it shows: the module on top is hidden first (it stays in the
    /// list), so its hide runs before the new view draws. Showing the module already on top
    /// changes nothing.
    /// </summary>
    public static void openModule(BaseUIProxy proxy)
    {
        if (currentOpeningModule == proxy)
        {
            return;
        }
        if (currentOpeningModule != null)
        {
            currentOpeningModule.hideView();
        }
        // A module already lower in the stack moves to the top instead of standing twice.
        openingModuleList.Remove(proxy);
        openingModuleList.Add(proxy);
        currentOpeningModule = proxy;
    }

    /// <summary>
    /// Called after a module view has hidden: it leaves the stack, and if it was on top the module
    /// below it is shown again.
    /// </summary>
    protected static void closeModule(BaseUIProxy proxy)
    {
        openingModuleList.Remove(proxy);
        if (currentOpeningModule != proxy)
        {
            return;
        }
        currentOpeningModule = openingModuleList.Count > 0 ? openingModuleList[openingModuleList.Count - 1] : null;
        if (currentOpeningModule != null)
        {
            currentOpeningModule.showView();
        }
    }

    /// <summary>
    /// Hides every open module, top first, and empties the stack without showing any again; used
    /// when a scene change starts over.
    /// </summary>
    public static void clear()
    {
        for (int i = openingModuleList.Count - 1; i >= 0; i--)
        {
            openingModuleList[i].hideView();
        }
        openingModuleList.Clear();
        currentOpeningModule = null;
    }
}
