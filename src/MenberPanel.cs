/*
 * Shows an army's members as a list of five per page, with buttons for acting on each member and
 * on the viewer's own membership. MenberPanel copies one page of Model.armyVo.menberInfos into
 * MenberItemVo objects and puts them in a list it shares with a DataGroup. The DataGroup creates
 * MenberItem renderers, and each renderer fills its labels and buttons from its vo in updateData.
 * SwitchComponent forwards its previous and next clicks to the panel through two delegates that
 * the panel sets in init. The buttons only send requests or show tips, and nothing here changes
 * the model.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using protocol;

/// <summary>
/// 成员item
/// </summary>
public class MenberItemVo
{
    public string menberName; // 成员名称
    public string menberId; // 成员id
    public string menberRank; // 成员军团等级
    public string loginTimeLabel; // 成员上次离线时间文本
    public int menberLevel; // 成员等级
    public int menberJob; // 成员职位
    public int menberAttr; // 成员总贡献
    public int menberAttrWeek; // 成员周贡献
    public int vipLevel; // 成员vip等级
    public int blueVipLevel; // 成员蓝钻等级
    public bool isBlueYearVip; // 成员是否年蓝钻
    public ONLINE_STATUS onlineStatus; // 成员是否上线

    /// <summary>
    /// menberRank is filled from the same level value as menberLevel. While the member is offline,
    /// loginTimeLabel holds the time text from Utils.GetTheLoginTime wrapped in bracket tags, and
    /// otherwise it holds a fixed online text.
    /// </summary>
    public MenberItemVo(CommonArmyUser commonArmyUser)
    {
        menberId = commonArmyUser.uid;
        menberName = commonArmyUser.name;
        menberJob = commonArmyUser.commander;
        menberLevel = commonArmyUser.level;
        menberRank = commonArmyUser.level.ToString();
        menberAttr = commonArmyUser.allDevoteValue;
        menberAttrWeek = commonArmyUser.weekDevoteValue;

        onlineStatus = commonArmyUser.onlineStatus;

        if (onlineStatus == ONLINE_STATUS.OFFLINE)
        {
            loginTimeLabel = "[D16400]" + Utils.GetTheLoginTime(commonArmyUser.lastLogoutUnix) + "[-]";
        }
        else
        {
            loginTimeLabel = "[08aa00]在线[-]";
        }

    }

}

/// <summary>
/// 成员item
/// </summary>
public class MenberItem : BaseItemRender {
    public GameObject changeBtn; // 改名按钮
    public GameObject fireBtn; // 撤职按钮
    public GameObject addBtn; // 添加按钮
    public GameObject deleteBtn; // 踢出军团
    public GameObject giveBtn; // 升职按钮
    public UILabel menberName; // 成员名
    public UILabel menberLevel; // 成员等级
    public UILabel menberJob; // 成员职位
    public UILabel menberRank; // 成员军团等级
    public UILabel menberAttr; // 成员总贡献
    public UILabel menberAttrWeek; // 成员周贡献
    public UILabel fireLabel;
    public UILabel menberDay;

    /// <summary>
    /// Set by updateData, and read by every click handler to get the target member's id and job.
    /// </summary>
    private MenberItemVo vo;

    private bool isInit = false;
    public MenberItem()
    {
    }

    void Awake()
    {
        init();
    }

    /// <summary>
    /// The guard makes this safe to call twice, so updateData can call it whether or not Awake has
    /// already run. Widgets are bound by child name, and fireLabel is looked up under the child
    /// named fireBtn.
    /// </summary>
    protected void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[]{

            "menberName",
            "menberLevel",
            "menberJob",
            "menberRank",
            "menberAttr",
            "menberAttrWeek",
            "changeBtn",
            "fireBtn",
            "addBtn",
            "deleteBtn",
            "giveBtn",
            "menberDay"
            
        },string.Empty);
        
        Utils.setUiItemWithSameName(this, new string[]{
            
            "fireLabel",
            
        },"fireBtn");
        
        UIEventListener.Get(changeBtn).onClick = OnClickChange;
        UIEventListener.Get(fireBtn).onClick = OnClickFire;
        UIEventListener.Get(giveBtn).onClick = OnClickGive;
        UIEventListener.Get(addBtn).onClick = OnClickAdd;
        UIEventListener.Get(deleteBtn).onClick = OnClickDelete;
        // Clicking anywhere on the row shows this member's user info.
        UIEventListener.Get(gameObject).onClick = OnClickThis;
    }

    private void OnClickThis(GameObject go)
    {
        Proxy.userProxy.show(vo.menberId);
    }

    private void OnClickGive(GameObject go)
    {
        // A lower job number is a higher rank, and a lower job number is a higher rank. Promotion
        // sends menberJob - 1, so a member with job 3 is asked to become 2. Jobs 1 and 2 are
        // refused here, which means this button never requests job 1.
        if (vo.menberJob <= 2)
        {
            Proxy.textTipProxy.addText("已经到最高职位，无法升职");
            return;
        }

        ArmyCommanderSetRqst rqst = new ArmyCommanderSetRqst(vo.menberId, vo.menberJob - 1);
        rqst.send();
    }

    private void OnClickDelete(GameObject go)
    {
        ArmyKickRqst rqst = new ArmyKickRqst(vo.menberId);
        rqst.send();
    }

    private void OnClickAdd(GameObject go)
    {
        FriendApplyRqst rqst = new FriendApplyRqst(vo.menberId);
        rqst.send();
        Proxy.textTipProxy.addText("添加好友请求已发送");
    }

    private void OnClickFire(GameObject go)
    {
        // Demotion sends menberJob + 1, so a member with job 3 is asked to become 4. Job 4 and
        // higher is refused.
        if (vo.menberJob >= 4)
        {
            Proxy.textTipProxy.addText("已经到最低职位，无法撤职");
            return;
        }

        ArmyCommanderSetRqst rqst = new ArmyCommanderSetRqst(vo.menberId, vo.menberJob + 1);
        rqst.send();
    }

    private void OnClickChange(GameObject go)
    {
        Proxy.armyChangeTipProxy.show();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        // A data item that is not a MenberItemVo, null included, hides the row.
        vo = data as MenberItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        menberName.text = vo.menberName;
        menberLevel.text = vo.menberLevel.ToString();
        // Jobs 1 to 3 get their own titles, and any other value shows the plain member title.
        menberJob.text = vo.menberJob == 1 ? "族长" : vo.menberJob == 2 ? "副族长" : vo.menberJob == 3 ? "精英" : "成员";
        menberDay.text = vo.loginTimeLabel;
        menberRank.text = vo.menberRank;
        menberAttr.text = vo.menberAttr.ToString();
        menberAttrWeek.text = vo.menberAttrWeek.ToString();

        // First the add-friend button is hidden on the viewer's own row. activeInHierarchy is also
        // false while an ancestor is inactive, and in that case the friend-list check is skipped.
        addBtn.SetActive(!vo.menberId.Equals(Model.userVo.uid));
        if (addBtn.activeInHierarchy)
        {
            if (Model.friendVo.JustForFriendsList.Find(x => x.uid == vo.menberId) != null)
            {
                addBtn.SetActive(false);
            }
            else
            {
                addBtn.SetActive(true);
            }
        }

        // The rename button appears only on the viewer's own row, and only when the viewer's
        // commander value is 1.
        changeBtn.SetActive(Model.armyVo.myCommander == 1 && vo.menberId.Equals(Model.userVo.uid));

        // The kick button appears when the viewer's commander value is neither 3 nor 4. The target
        // must not be the viewer, and its job must not be 1 or 2.
        deleteBtn.SetActive(Model.armyVo.myCommander != 3
                            && Model.armyVo.myCommander != 4
                            && !vo.menberId.Equals(Model.userVo.uid)
                            && vo.menberJob != 1
                            && vo.menberJob != 2);

        // The demote and promote buttons are shown only to a viewer with commander 1, and never on
        // that viewer's own row.
        fireBtn.SetActive(Model.armyVo.myCommander == 1 && !vo.menberId.Equals(Model.userVo.uid));

        giveBtn.SetActive(Model.armyVo.myCommander == 1 && !vo.menberId.Equals(Model.userVo.uid));


    }




}


/// <summary>
/// 成员面板
/// </summary>
public class MenberPanel : MonoBehaviour {
    public DataGroup menberGrid; // 成员list容器
    public GameObject exitBtn; // 退出军团
    public SwitchComponent switchComponent; // 翻页组件
    /// <summary>
    /// This instance is handed to menberGrid in init, so the grid reads whatever
    /// redrawArmyMenberList puts in it.
    /// </summary>
    public List<MenberItemVo> menberItems = new List<MenberItemVo>(); // 成员数据集合
    /// <summary>
    /// The page number starts at 1, and each page holds five members.
    /// </summary>
    private int startInt = 1; // 成员列表当前页
    private bool isInit;// 是否初始化
    private int max; // 当前页结束索引

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.addUIItemComponent(this, new string[]{

            "switchComponent"
            
        },string.Empty);

        Utils.setUiItemWithSameName(this, new string[]{

            "exitBtn"
            
        },"bottomTitle");

        Utils.setUiItemWithSameName(this, new string[]{

            "menberGrid"
            
        },string.Empty);

        // MenberItem is the renderer type the grid creates for each entry in menberItems.
        menberGrid.init(menberItems, typeof(MenberItem));
        UIEventListener.Get(exitBtn).onClick = onExit;

        switchComponent.NextChange = nextChange;
        switchComponent.PreviewChange = previewChange;
    }

    private void nextChange()
    {
        // The last page is (Count - 1) / 5 + 1. With 12 members that is 11 / 5 + 1 = 3. With 0
        // members C# division gives 0 + 1 = 1, so paging stays on page 1.
        if(startInt >= (Model.armyVo.menberInfos.Count - 1) / 5 + 1)
        {
            return;
        }
        startInt += 1;
        redraw();
    }

    private void previewChange()
    {
        // Stops at page 1.
        if(startInt < 2)
        {
            return;
        }
        startInt -= 1;
        redraw();
    }

    private void onExit(GameObject go)
    {
        // Sends a bare ArmyExit message with no member id, so it acts on the viewer.
        BaseRqst rqst = new BaseRqst(MSG.ArmyExit);
        rqst.send();
    }

    void Awake()
    {
        init();
    }

    public virtual void show()
    {
        gameObject.SetActive(true);
        // The list is rebuilt on every show, so it reflects menberInfos at that moment.
        redraw();
    }

    public virtual void hide()
    {
        gameObject.SetActive(false);
    }

    private void redraw()
    {
        redrawArmyMenberList();
        redrawInt();
    }

    private void redrawInt()
    {
        switchComponent.setNumberLabel(startInt.ToString());
    }

    private void redrawArmyMenberList()
    {
        menberItems.Clear();
        // The end index is capped at the member count. With 12 members, page 3 gives max 12, and
        // the loop copies indices 10 and 11. If the members shrink below the page's first index,
        // the loop does not run and the page is empty.
        if (startInt * 5 > Model.armyVo.menberInfos.Count)
        {
            max = Model.armyVo.menberInfos.Count;
        }
        else
        {
            max = startInt * 5;
        }
        // 开始遍历军团成员集合
        for (int i = (startInt - 1) * 5; i < max; i++)
        {
            // 装载
            menberItems.Add(new MenberItemVo(Model.armyVo.menberInfos[i]));
        } // 结束遍历军团成员集合
        // The list is cleared and refilled before this call, so the grid redraws from the new
        // page.
        menberGrid.flushData();
    }


}

/// <summary>
/// 翻页组件
/// </summary>
public class SwitchComponent : MonoBehaviour {
    /// <summary>
    /// MenberPanel assigns these two callbacks in its own init. The arrows only forward clicks, and
    /// page bounds are checked by the callee.
    /// </summary>
    public delegate void nextChange();
    public delegate void previewChange();

    public UILabel numberLabel;
    public GameObject preview; // 前一页
    public GameObject next; // 后一页

    private bool isInit = false;

    public nextChange NextChange;
    public previewChange PreviewChange;

    private void init()
    {
        if(isInit)
        {
            return;
        }
        isInit = true;
        // numberLabel is found under the child named number, and the arrows are found by their own
        // names.
        Utils.setUiItemWithSameName(this, new string[]{

            "numberLabel"
            
        },"number");

        Utils.setUiItemWithSameName(this, new string[]{

            "preview",
            "next"

        },string.Empty);

        UIEventListener.Get(preview).onClick = onPreview;
        UIEventListener.Get(next).onClick = onNext;
    }

    void Awake()
    {
        init();
    }

    private void onNext(GameObject go)
    {
        // This is called with no null check, so the owner must set NextChange before the next
        // arrow is clicked.
        NextChange();
        
    }

    private void onPreview(GameObject go)
    {
        PreviewChange();
    }

    public void setNumberLabel(string name)
    {
        numberLabel.text = name;
    }

}
