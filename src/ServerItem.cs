/*
 * A list row that shows one server's name and makes that server current when clicked. A click
 * copies the row's key into the model's current index and saves it in PlayerPrefs under
 * "serverIndex". It then tells the model and the ID input view to update, in that order. Data that
 * is null or not a ServerItemVo hides the row.
 */
using UnityEngine;

public class ServerItem : BaseItemRender
{
    public UILabel labServer;

    private bool isInit = false;
    private ServerItemVo serverItemVo;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        // Setting the flag first lets Awake and updateData both call init while the label binding
        // and click handler are set up only once.
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] {
            "labServer",
        });

        UIEventListener.Get(gameObject).onClick = onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        // The row's table key, not its position in the list, picks the server.
        Model.serverVo.currentIndex = serverItemVo.index;
        PlayerPrefs.SetInt("serverIndex", serverItemVo.index);
        Model.serverVo.updateServer();
		View.inputIDView.updateServer();
     }

    // Use this for initialization
    void Awake()
    {
        init();
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);
        // Called here too, so the label is bound even if data arrives before Awake has run.
        init();
        serverItemVo = data as ServerItemVo;
        if (serverItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labServer.text = serverItemVo.labServer;

    }
}
