// Stand-in for Unity's SceneManager: scenes are not files of the game here; the host sets
// sceneLoader, which builds the named scene's objects (see Engine.LoadSceneFile). The load happens
// at the start of the next frame, after the old scene's objects (all but DontDestroyOnLoad ones)
// are destroyed.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Host: builds the objects of the scene of that name.</summary>
        public static Action<string> sceneLoader;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (sceneLoader == null)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            AsyncOperation operation = new AsyncOperation();
            Engine.QueueSceneLoad(sceneName, operation);
            return operation;
        }
    }
}
