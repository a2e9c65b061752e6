using UnityEngine;

/// <summary>
/// Mode card in the profile's record grid.
/// </summary>
public class UserDataItem : BaseItemRender
{
    public UISprite icon;
    public UILabel labType;
    public UILabel labFight;
    public UILabel labWin;

    private bool isInit;

    /// <summary>
    /// Runs once, from Awake or from the first updateData.
    /// </summary>
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "icon", "labType", "labFight", "labWin" });
    }

    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        UserDataItemVo vo = data as UserDataItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        icon.spriteName = vo.icon;
        labType.text = vo.labType;
        labFight.text = vo.labFight;
        labWin.text = vo.labWin;
    }
}
