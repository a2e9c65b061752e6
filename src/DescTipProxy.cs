/*
 * Maps integer keys to NGUI colour-tagged description strings. It stores the chosen text, position
 * and offset for DescTipView to read when the tip is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

//引用战斗准备中的描述
public class DescTipProxy : UIProxy<DescTipView>
{
    public Dictionary<int, string> index2Desc;

    public string showDesc;
    public Vector3 showPosition;
    public Vector3 showOffset;

    public DescTipProxy()
    {
        Dictionary<int, string> dic = new Dictionary<int, string>();
        dic.Add(000, "[e900d0]个人信息：[-][0063e9]点击查看个人信息详情[-]");
        dic.Add(100, "[e900d0]银币：[-][0063e9]战斗、家族红包等途径获取，可用于抽奖等[-]");
        dic.Add(200, "[e900d0]金币：[-][0063e9]成就、日常获取，可用于英雄购买等[-]");
        dic.Add(1000, "[e900d0]钻石：[-][0063e9]充值获取，可用于皮肤、英雄、道具购买等[-]");
        dic.Add(700, "[e900d0]晶石：[-][0063e9]抽奖获取，可用于晶石商店道具、部分皮肤购买等[-]");
        index2Desc = dic;
    }

    public void show(int index, Vector3 showPosition, Vector3 showOffset)
    {
        // An unknown key returns without showing anything and leaves the previous showDesc in
        // place.
        if (!index2Desc.ContainsKey(index))
        {
            return;
        }
        showDesc = index2Desc[index];
        this.showPosition = showPosition;
        this.showOffset = showOffset;
        show();
    }

    public void show(CommonItem commonItem, Vector3 showPosition, Vector3 showOffset)
    {
        // The key is the item type's integer value times 100 plus the item id. For example, a type
        // value of 7 with id 0 gives 700, which is one of the table's keys.
        int index = (int)commonItem.ItemType * 100 + commonItem.ItemId;
        show(index, showPosition, showOffset);
    }
}
