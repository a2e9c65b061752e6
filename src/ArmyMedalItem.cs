/*
 * ArmyMedalItemVo turns an item type, item id and count into an icon name, display name and count
 * text via Proxy.userProxy. ArmyMedalItem shows such a value, sizing its icon to the sprite and
 * then giving the devote item type a fixed size.
 */
using UnityEngine;
public class ArmyMedalItemVo
{
    public string itemIcon;
    public string itemLabel;
    public string itemNum;
    public string level;
    public string bgLevel;
    public int id;

    public ArmyMedalItemVo(int id)
    {

    }
    /// <summary>
    /// Here id is the item type, cast to protocol.ITEM_TYPE for the icon and name lookups.
    /// </summary>
    public ArmyMedalItemVo(int id, int itemId, int itemNum)
    {
        this.id = id;
        this.itemIcon = Proxy.userProxy.getItemIcon((protocol.ITEM_TYPE)id, itemId);
        this.itemLabel = Proxy.userProxy.getItemName((protocol.ITEM_TYPE)id, itemId);
        this.itemNum = itemNum.ToString();
    }
}


public class ArmyMedalItem : MonoBehaviour 
{
    public UISprite itemIcon;
    public UISprite level;
    public UISprite bgLevel;

    public UILabel itemLabel;
    public UILabel itemNum;
    private bool isInit;

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    void Awake()
    {
        this.init();
    }
    private void init()
    {
        if (isInit) { return; }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] {
            "itemIcon","itemLabel","itemNum","level","bgLevel"
        }, string.Empty);
    }
    public void show(ArmyMedalItemVo vo)
    {
        // Activating first also lets Awake, and so init, run on the first show of an inactive
        // item, before any bound field is used.
        this.gameObject.SetActive(true);
        this.itemIcon.spriteName = vo.itemIcon;
        this.itemIcon.MakePixelPerfect();
        if (vo.id == (int)protocol.ITEM_TYPE.ITEM_TYPE_DEVOTE)
        {
            // Set after MakePixelPerfect so the fixed 45 by 68 size replaces the sprite's native
            // size.
            this.itemIcon.width = 45;
            this.itemIcon.height = 68;
        }
        this.itemLabel.text = vo.itemLabel;
        this.itemNum.text = vo.itemNum;

        this.level.spriteName = vo.level;

        this.bgLevel.spriteName = vo.bgLevel;
    }
}
