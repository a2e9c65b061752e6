/*
 * Confirmation dialog for buying an avatar image: show stores the image id, redraw fills the
 * prompt from BaseData.IconBaseMap, and confirm sends HeadImageBuyRqst for that id and closes.
 */
using UnityEngine;

public class UserHeadBuyPanel : MonoBehaviour
{
    public UILabel labTip;
    public GameObject btnSure;
    public GameObject btnClose;
    private bool isInit;
    /// <summary>
    /// Id passed to show; redraw narrows it to int for the table lookup, while the buy request
    /// sends the full value.
    /// </summary>
    private long headImage;
    private void init()
	{
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[]
        {
            "btnClose",
            "btnSure",
            "labTip"
        });
        UIEventListener.Get(btnClose).onClick = onClickClose;
        UIEventListener.Get(btnSure).onClick = onClickSure;
	}
    private void onClickClose(GameObject go)
    {
        hide();
    }
    private void onClickSure(GameObject go)
    {
        new HeadImageBuyRqst(headImage).send();
        // Closes right after sending, without waiting for a reply.
        hide();
    }
    // Use this for initialization
    void Awake()
    {
        init();
    }
    public void show(long headImage)
    {
        init();
        gameObject.SetActive(true);
        // Stored before redraw, which reads it.
        this.headImage = headImage;
        redraw();
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
    public void redraw()
    { 
        IconBaseVo iconBaseVo = BaseData.IconBaseMap [(int)headImage];
        labTip.text = string.Format ("是否{0}【{1}】头像", iconBaseVo.Des, iconBaseVo.Name);
    }
}
