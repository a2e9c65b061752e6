using System.Reflection;
using UnityEngine;

/// <summary>
/// Proxy of one view type. initSet builds the view at once from its prefab (named after the view
/// class) under the UI root, hidden, and then runs init, where subclasses add their listeners.
/// </summary>
public class UIProxy<T> : BaseUIProxy where T : UIBaseView
{
    public T view;

    /// <summary>
    /// Returns the proxy itself, so Proxy.init can build and cast in one line.
    /// </summary>
    public BaseUIProxy initSet()
    {
        init();
        return this;
    }

    /// <summary>
    /// The view's Awake runs while it is instantiated, before this proxy is stored in Proxy, so
    /// views must not reach their own proxy from Awake.
    /// </summary>
    protected virtual void init()
    {
        string viewName = typeof(T).Name;
        GameObject go = GameObject.Instantiate(Resources.Load(viewName)) as GameObject;
        Utils.setParent(go, View.ui.uiParent);
        go.name = viewName;
        view = go.GetComponent<T>();
        view.proxy = this;
        // The View field named after the view class (View.friendTipView, View.rankView ...) gets
        // the view, for code that reaches it without the proxy.
        FieldInfo viewField = typeof(View).GetField(char.ToLower(viewName[0]) + viewName.Substring(1), BindingFlags.Public | BindingFlags.Static);
        if (viewField != null)
        {
            viewField.SetValue(null, view);
        }
        go.SetActive(false);
    }

    public override void show()
    {
        view.show();
    }

    /// <summary>
    /// A view that is not on screen (never shown, or already hidden) is left alone. A module view
    /// leaves the module stack after its own hide has run, so the module below draws last.
    /// </summary>
    public override void hide()
    {
        if (!view.gameObject.activeSelf)
        {
            return;
        }
        view.hide();
        if (view is ModuleBaseView)
        {
            closeModule(this);
        }
    }

    protected override void showView()
    {
        view.show();
    }

    protected override void hideView()
    {
        if (view.gameObject.activeSelf)
        {
            view.hide();
        }
    }
}
