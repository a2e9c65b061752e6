using protocol;
using UnityEngine;

/// <summary>
/// Tip window with get and close buttons and a scrollable content label. A one-time init binds the
/// named child objects, looks up contentLabel again under contentItem, and caches the label's
/// BoxCollider. It routes both buttons to onClickBack. show activates the object before calling
/// redrawInit.
/// </summary>
public class GxTipView : UIBaseView
{
    public GameObject btnGet;
    public GameObject btnClose;
    public UILabel contentLabel;
    public UIScrollView contentItem;

    bool isInit;


    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "btnGet", "btnClose", "contentLabel", "contentItem" });
        Utils.setUiItemWithSameName(this, new string[] { "contentLabel" }, "contentItem");
        contentBoxCollider = contentLabel.GetComponent<BoxCollider>();
        UIEventListener.Get(btnClose).onClick = onClickBack;
        UIEventListener.Get(btnGet).onClick = onClickBack;
    }

    void onClickBack(GameObject go)
    {
    }
    void Awake()
    {
        init();
    }

    public override void show()
    {
        base.show();
        gameObject.SetActive(true);
        redrawInit();
    }

    private BoxCollider contentBoxCollider; 

    /// <summary>
    /// 初始化还未redraw的界面内容
    /// </summary>
    public void redrawInit()
    {

    }
}
