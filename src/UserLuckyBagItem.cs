/*
 * Fills a log row with an amount, an icon and a time for an army member entry. UserLuckyBagItemVo
 * is built from either a red-packet log or a help-request record, and UserLuckyBagItem copies it
 * into labels and a sprite, hiding itself for any other data.
 */
using UnityEngine;
using protocol;

public class UserLuckyBagItemVo : BaseUserItemVo
{
    public int money;
    public string uid;
    public System.DateTime time;
    public string name;
    public int size;

    public UserLuckyBagItemVo(CommonArmyRedLog commonArmyRedLog):base(commonArmyRedLog.name, commonArmyRedLog.headImage, commonArmyRedLog.headBoxId, commonArmyRedLog.vipLevel)
    {
        money = commonArmyRedLog.coin;
        uid = commonArmyRedLog.uid;
        name = "s_1";
        size = 26;
        time = Proxy.timeProxy.getDateTime(commonArmyRedLog.getTimeUnix);
    }

    /// <summary>
    /// Help records always show 1 of an icon chosen from Proxy.luckyBagTipProxy.goodId, read at the
    /// moment the object is built.
    /// </summary>
    public UserLuckyBagItemVo(CommonArmyRequestHelpInfo commonArmyRedLog):base(commonArmyRedLog.name, commonArmyRedLog.headImage, commonArmyRedLog.headBoxId, 1)
    {
        money = 1;
        uid = commonArmyRedLog.uid;
        name = string.Format("s_13_{0}", BaseData.ArmyGoodBaseMap[Proxy.luckyBagTipProxy.goodId].ActionToolId);
        size = 36;
        time = Proxy.timeProxy.getDateTime(commonArmyRedLog.unix);
    }

}

public class UserLuckyBagItem : BaseUserItem
{
    public UILabel timeLabel;

    public UILabel moneyLabel;

    public UISprite moneyIcon;

    public UserLuckyBagItem() : base()
    {
    }

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[]{

            "moneyLabel",
            "timeLabel",
            "moneyIcon" 

        },string.Empty);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        UserLuckyBagItemVo vo = data as UserLuckyBagItemVo;
        if(vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        moneyLabel.text = vo.money.ToString();
        moneyIcon.spriteName = vo.name;
        moneyIcon.width = vo.size;
        moneyIcon.height = vo.size;
        // Fields are not zero-padded: 9:05 on 3 July shows as 7-3 9:5.
        timeLabel.text = string.Format("{0}-{1} {2}:{3}", vo.time.Month, vo.time.Day, vo.time.Hour, vo.time.Minute);
    }
}
