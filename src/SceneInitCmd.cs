/*
 * Command that loads a Unity scene by name in a coroutine on View.main. loadScene waits for the
 * async load, then updates and resets the scene music. Subclasses override startExecute to add
 * steps around loadScene, and the callback runs once and is then cleared.
 */
using UnityEngine;
using System.Collections;

public class SceneInitCmd : ICommand
{

    protected EventDelegate.Callback callback;
    private string mapFileName;
    private string sceneName;

    public SceneInitCmd()
    {

    }

    public SceneInitCmd(string mapFileName, string sceneName, EventDelegate.Callback callback = null)
    {
        this.mapFileName = mapFileName;
        this.sceneName = sceneName;
        this.callback = callback;
    }

    public void execute()
    {
        View.main.StartCoroutine(startExecute());
    }

    public virtual IEnumerator startExecute()
    {

        yield return loadScene();

        if (callback != null)
        {
            callback();
            callback = null;
        }
    }

    public IEnumerator loadScene()
    {
        yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
        View.scene.updateMusic();
        View.scene.resetMusic();
    }
}
