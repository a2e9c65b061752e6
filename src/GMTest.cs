/*
 * Keyboard shortcuts for testing login: Awake destroys the UIRoot object, Escape closes the
 * current module while at least two are open, and F3 arms an automatic login when the input-ID
 * view is showing. Once both proxies exist, an armed login applies the inspector's debug mode,
 * server index and user name, stores the index in PlayerPrefs and reconnects the game server.
 */
using UnityEngine;
using protocol;

public class GMTest : MonoBehaviour {

    public bool isLogin;
    public bool isSelectHero;
    public int serverIndex;
    public string userName = "tester1";
    public int isDebugModel;
    private void Awake()
    {
        GameObject UIRoot = GameObject.Find("UIRoot");
        Destroy(UIRoot);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && BaseUIProxy.openingModuleList.Count >= 2)
        {
            BaseUIProxy.currentOpeningModule.hide();
        }
        if (Input.GetKeyDown(KeyCode.F3))
        {
            if (!isLogin && View.inputIDView != null && View.inputIDView.gameObject.activeSelf)
            {
                isLogin = true;
            }
            if (!isSelectHero && View.indexSceneView != null && View.indexSceneView.gameObject.activeSelf)
            {
                isSelectHero = true;
            }
        }
        if (Proxy.indexSceneProxy == null || Proxy.inputIDProxy == null)
            return;

        if (isLogin && View.inputIDView != null && View.inputIDView.gameObject.activeSelf)
        {
            Constant.isDebugModel = isDebugModel;
            Model.serverVo.currentIndex = serverIndex;
            PlayerPrefs.SetInt("serverIndex", serverIndex);
            Model.serverVo.updateServer();
            Proxy.inputIDProxy.currentName = userName;
            View.inputIDView.inputID.value = userName;
            NetManager.Instance.Close(ServerEnum.game);
            NetManager.Instance.Connect(ServerEnum.game);
            // Cleared so each arming reconnects only once.
            isLogin = false;
        }
    }
}
