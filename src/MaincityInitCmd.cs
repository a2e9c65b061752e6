/*
 * Loads the main city: shows the loading view and loads the scene. It then sets the MAINCITY
 * status, clears UI modules and hides the battle chat. Finally it completes and hides the loading
 * view, shows the index scene and fires the callback once.
 */
using UnityEngine;
using System.Collections;

public class MaincityInitCmd : SceneInitCmd
{
    public MaincityInitCmd(string mapFileName, string sceneName, EventDelegate.Callback callback = null) : base(mapFileName, sceneName, callback)
    {
    }

    public override IEnumerator startExecute()
    {
        View.ui.loadingView.show("场景", 0, 1);

        yield return loadScene();

        Constant.setStatus(STATUS.MAINCITY);

        BaseUIProxy.clear();

        Proxy.battleChatProxy.hide();

        View.ui.loadingView.showTotal(1, 1);
        View.ui.loadingView.hide();
        Proxy.indexSceneProxy.show();

        if (callback != null)
        {
            callback();
            callback = null;
        }
    }
}
