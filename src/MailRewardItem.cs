/*
 * Turns reward entries into display values and draws them as grid cells in the mail content panel.
 * Each MailRewardItemVo resolves its icon name through Proxy.userProxy when built and keeps the
 * count as text. MailRewardItem then shows that icon and count, hides both for placeholder entries
 * and toggles an experience marker from the exp flag.
 */
using UnityEngine;
using System;
using protocol;

public class MailRewardItemVo
{
    public string labCount;
    public string icon;
    public ITEM_TYPE itemType;
    public bool isNull;
    /// <summary>
    /// No constructor here sets it, so it stays false unless a caller assigns it.
    /// </summary>
    public bool exp;

    public MailRewardItemVo(ITEM_TYPE itemType,int count)
    {
        this.itemType = itemType;
        icon = Proxy.userProxy.getItemIcon (itemType);
        labCount = count.ToString ();
        isNull = false;
    }

    public MailRewardItemVo(CommonItem commonItem,int count)
    {
        itemType = commonItem.ItemType;
        icon = Proxy.userProxy.getItemIcon (commonItem);
        labCount = count.ToString ();
        isNull = false;
    }

    public MailRewardItemVo(bool isNull)
    {
        this.isNull = isNull;
    }
}

public class MailRewardItem : BaseItemRender
{

    public UISprite icon;
    public UISprite bgIcon;
    public UISprite experience;
    public UILabel labCount;
    bool isInit;

    void init()
    {
        if (isInit)
            return;
        isInit = true;
        Utils.setUiItemWithSameName (this, new string[] { "labCount", "icon" , "bgIcon", "experience"});
    }

    public override void updateData(object data)
    {
        base.updateData (data);
        init ();
        MailRewardItemVo itemVo = data as MailRewardItemVo;
        if (itemVo == null)
        {
            gameObject.SetActive (false);
            return;
        }
        else
        {
            gameObject.SetActive (true);
        }
        labCount.text = itemVo.labCount;
        // A zero count is drawn as an empty label, which leaves only the icon.
        if (itemVo.labCount == "0")
        {
            labCount.text = string.Empty;
        }
        icon.spriteName = itemVo.icon;
        labCount.gameObject.SetActive (!itemVo.isNull);
        icon.gameObject.SetActive (!itemVo.isNull);
        bgIcon.spriteName = "item";
        experience.gameObject.SetActive (itemVo.exp);

    }

    void Awake()
    {
        init ();
    }
}
