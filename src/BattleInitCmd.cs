/*
 * Runs View.scene.loadAbd, then the shared loadScene, then fires the callback once and clears it
 * so it cannot fire again.
 */
using UnityEngine;
using System.Collections;

public class BattleInitCmd : SceneInitCmd
{
    public BattleInitCmd(string mapFileName, string sceneName, EventDelegate.Callback callback = null) : base(mapFileName, sceneName, callback)
    {
    }

    public override IEnumerator startExecute()
    {
        yield return View.scene.loadAbd();

        yield return loadScene();

        if (callback != null)
        {
            callback();
            callback = null;
        }
    }
}
