/*
 * Shows the army chat feed and the red bag entries inside it. ChatPanel rebuilds its item list
 * from Proxy.armyProxy.armyChatInfos on each redraw, sends typed messages, and asks for older
 * messages when the scroll view reaches the top. armyProxy.isResetPosition tells the next redraw
 * whether to keep the scroll position. LuckyBagItemVo captures a chat entry's red bag data.
 * LuckyBagItem renders that data with a relative age text, and on click it copies the sender
 * details into LuckyBagTipProxy before either claiming the bag or requesting its details.
 */
using System;
using System.Collections.Generic;
using protocol;
using UnityEngine;

public class ChatPanel : MonoBehaviour
{
    public UIInput inputID;
    public ScrollViewReset armyItems;
    public DataGroup armyTable;
    /// <summary>
    /// Placeholder label text captured in Awake and restored after each send.
    /// </summary>
    string defaultInput;
    public TimeSpan nowTime;
    public GameObject btnSend;
    public GameObject btnLuckyBagSend;
    public GameObject btnGoodSend;
    public ArmyGxPanel armyGxPanel;

    public List<ArmyChatItemVo> armyChatList = new List<ArmyChatItemVo>();
    void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[] { "inputID" }, "inputChatBox");
        Utils.setUiItemWithSameName(this, new string[] { "btnSend", "btnLuckyBagSend", "btnGoodSend" }, "inputChatBox");
        Utils.setUiItemWithSameName(this, new string[] { "armyItems" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "armyTable" }, "armyItems");
        Utils.setUiItemWithSameName(this, new string[] { "armyItems" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "timeLabel" }, "inputChatBox/btnGoodSend");
        Utils.addUIItemComponent(this, new string[] { "armyGxPanel" }, string.Empty);
        // Binds the grid to armyChatList with ArmyChatItem views. redrawInfoGrid refills this same
        // list instance rather than assigning a new one.
        armyTable.init(armyChatList, typeof(ArmyChatItem));

        defaultInput = inputID.label.text;

        // Submitting the input goes through the same path as the send button.
        EventDelegate.Add(inputID.onSubmit, onInputInfo);
        UIEventListener.Get(btnSend).onClick = onClickSend;
        UIEventListener.Get(btnLuckyBagSend).onClick = onClickLuckyBag;
        UIEventListener.Get(btnGoodSend).onClick = go => Proxy.armyGoodTipProxy.show();

        armyItems.gameObject.GetComponent<UIScrollView>().onMovingTop = onMovingUp;
    }

    void onMovingUp()
    {
        // Paging is capped. Each time the top is reached, 10 more items are requested, e.g. 190
        // becomes 200 and is requested, after which further top reaches do nothing.
        if (Proxy.armyProxy.UpItemNum >= 200)
        {
            return;
        }
        // Makes the next redrawInfoGrid keep the current scroll position instead of resetting it;
        // that redraw then clears the flag.
        Proxy.armyProxy.isResetPosition = true;
        Proxy.armyProxy.UpItemNum += 10;
        new ArmyChatInfoListRqst(0, Proxy.armyProxy.UpItemNum, false).send();

    }


    void onClickLuckyBag(GameObject go)
    {
        Proxy.luckyBagSendTipProxy.show();
    }

    void onInputInfo()
    {
        onClickSend(null);
    }

    void onClickSend(GameObject go)
    {
        string content = inputID.value;
        // Empty input sends nothing and leaves the field unchanged.
        if (string.IsNullOrEmpty(content))
        {
            return;
        }
        // Sent as an army channel chat with the normal horn type. The field is cleared right away,
        // without waiting for a reply.
        new ChatSendRqst(CHAT_Type.ARMY_, content, string.Empty, HORN_Type.NORMAL, false).send();
        redrawInput();

    }

    void redrawInput()
    {
        inputID.value = string.Empty;
        inputID.label.text = defaultInput;
    }

    public void show()
    {
        gameObject.SetActive(true);
        // The contribution panel is shown together with the chat whenever the chat panel opens.
        armyGxPanel.show();
        redraw();
    }

    public void redraw()
    {
        redrawInfoGrid();
    }

    public void redrawInfoGrid()
    {


        // Cleared and refilled on every redraw, so the grid mirrors armyChatInfos minus its system
        // entries.
        armyChatList.Clear();
        List<ChatInfo> armyChatInfos = Proxy.armyProxy.armyChatInfos;
        if (armyChatInfos != null)
        {
            // Walks the source list from last to first, so the grid shows it in reverse order.
            // SYSTEM entries are skipped.
            for (int i = armyChatInfos.Count - 1; i >= 0; i--)
            {
                ChatInfo chatInfo = armyChatInfos[i];
                if (chatInfo.infoType == CHAT_INFO_TYPE.SYSTEM)
                {
                    continue;
                }
                armyChatList.Add(new ArmyChatItemVo(chatInfo));

            }
        }
        armyTable.flushData();
        // Paging and the red bag or help replies set the flag to keep the scroll where it is; any
        // other redraw resets the view.
        if (Proxy.armyProxy.isResetPosition)
        {
            Proxy.armyProxy.isResetPosition = false;
        }
        else
        {
            armyItems.resetPosition();
        }

        // Every item view is pinned to x = 262 after the flush, keeping its y and z.
        for (int i = 0; i < armyTable.views.Length; i++)
        {
            Transform item = armyTable.views[i].transform;
            item.localPosition = new Vector3(262, item.localPosition.y, item.localPosition.z);
        }

    }

    public void hide()
    {
        gameObject.SetActive(false);
        armyGxPanel.hide();
    }


}

/// <summary>
/// Captures one chat entry's red bag: the amount, the bag count, the claimer uids and the sender's
/// name, avatar and frame. uidList is the chat entry's own List object, so later changes to that
/// list show up here.
/// </summary>
public class LuckyBagItemVo
{
    public int money;
    public int redNum;
    public string name;
    public int commander;
    public TimeSpan dateline;
    public List<string> uidList;
    public int id;
    public long headImage;
    public int headBox;
    public int vipLevel;
    public LuckyBagItemVo(ChatInfo chatInfo)
    {
        money = chatInfo.red.money;
        redNum = chatInfo.red.redNum;
        uidList = chatInfo.red.uidList;
        name = chatInfo.name;
        // show negates this TimeSpan to get the elapsed time, so a post in the past is expected to
        // give a negative value.
        dateline = Proxy.timeProxy.getTimeSpan(chatInfo.dateline);
        id = chatInfo.id;
        headImage = chatInfo.headImage;
        headBox = chatInfo.headBoxId;
    }

}



/// <summary>
/// Chat row view of a red bag. It has two label sets, one for an unclaimed bag and one for a full
/// or already claimed bag, and show switches between them.
/// </summary>
public class LuckyBagItem :MonoBehaviour
{
    public UILabel cashNumber;
    public UILabel luckyBagNameT;
    public UILabel luckyBagTime;
    public UILabel cashNumberGet;
    public UILabel luckyBagNameGet;
    public UILabel luckyBagTimeGet;
    public GameObject luckyBag;
    private bool isInit;
    LuckyBagItemVo vo;
    public UISprite luckyBagBg;

    protected void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // initItem is virtual, so a subclass can change which children are looked up before the
        // click handler is attached.
        initItem();
        UIEventListener.Get(luckyBag).onClick =onClickEmpty ;
    }
    private void onClickEmpty(GameObject go)
    {
        
        // Sender details are copied into the tip proxy first, so the tip view has them whichever
        // reply arrives.
        Proxy.luckyBagTipProxy.headBox = vo.headBox;
        Proxy.luckyBagTipProxy.headImage = vo.headImage;
        Proxy.luckyBagTipProxy.LuckyBagname = vo.name;
        Proxy.luckyBagTipProxy.vipLevel = vo.vipLevel;
        // Claims only when fewer than 6 uids are listed and the player is not among them, which
        // matches the empty check in show. luckyBagId is stored before sending because the get
        // reply handler uses it to find this chat entry.
        if (vo.uidList.Count < 6&&!vo.uidList.Contains(Model.userVo.uid))
        {
            Proxy.armyProxy.luckyBagId = vo.id;
            ArmyRedGetRqst req = new ArmyRedGetRqst(vo.id);
            req.send();
        }
        else
        {
            ArmyRedInfoRqst req = new ArmyRedInfoRqst(vo.id);
            req.send();
        }

    }

    private void onClickLuckyBag (GameObject go) 
    {
        Proxy.luckyBagTipProxy.headBox = vo.headBox;
        Proxy.luckyBagTipProxy.headImage = vo.headImage;
        Proxy.luckyBagTipProxy.LuckyBagname = vo.name;
        Proxy.luckyBagTipProxy.vipLevel = vo.vipLevel;
    }

    protected virtual void initItem()
    {
        Utils.setUiItemWithSameName(this, new string[] { "cashNumber", "luckyBagNameT", "luckyBagTime","luckyBagBg" }, "luckyBag");
        Utils.setUiItemWithSameName(this, new string[] { "cashNumberGet", "luckyBagNameGet", "luckyBagTimeGet" }, "luckyBag");
        Utils.setUiItemWithSameName(this, new string[] { "luckyBag" }, string.Empty);
    }

    void Awake()
    {
        init();
    }

    public void show(LuckyBagItemVo vo)
    {
        this.vo = vo;
        gameObject.SetActive(true);

        cashNumber.text = vo.money.ToString();
        luckyBagNameT.text = vo.name;
        // Elapsed time is -dateline. Up to one minute shows seconds, up to one hour shows minutes,
        // under a day shows hours, and anything else shows days, e.g. -00:20:00 gives 20 minutes
        // and -05:10:00 gives 5 hours.
        if ((-vo.dateline).TotalHours <= 1)
        {
            if ((-vo.dateline).TotalMinutes <= 1)
            {
                // Uses the Seconds component plus one, e.g. -00:00:30 gives 31.
                luckyBagTime.text = string.Format("{0}秒前", -vo.dateline.Seconds + 1);
            }
            else
            {
                luckyBagTime.text = string.Format("{0}分钟前", -vo.dateline.Minutes);
            }
        }
        else if ((-vo.dateline).TotalDays < 1)
        {
            luckyBagTime.text = string.Format("{0}小时前", -vo.dateline.Hours);
        }
        else
        {
            luckyBagTime.text = string.Format("{0}天前", -vo.dateline.Days);
        }

        cashNumberGet.text = vo.money.ToString();
        luckyBagNameGet.text = vo.name;
        // Same age text as above, written to the claimed label set.
        if ((-vo.dateline).TotalHours <= 1)
        {
            if ((-vo.dateline).TotalMinutes <= 1)
            {
                luckyBagTimeGet.text = string.Format("{0}秒前", -vo.dateline.Seconds + 1);
            }
            else
            {
                luckyBagTimeGet.text = string.Format("{0}分钟前", -vo.dateline.Minutes);
            }
        }
        else if ((-vo.dateline).TotalDays < 1)
        {
            luckyBagTimeGet.text = string.Format("{0}小时前", -vo.dateline.Hours);
        }
        else
        {
            luckyBagTimeGet.text = string.Format("{0}天前", -vo.dateline.Days);
        }



        luckyBag.transform.localPosition = new Vector3(150, 0, 0);
        // Uses the claimed look when more than 5 uids are listed or the player's uid is among
        // them, e.g. 3 claimers that include the player.
        if (vo.uidList.Count > 5|| vo.uidList.Contains(Model.userVo.uid))
        {
            luckyBagBg.spriteName = "army_luckyBagEmpty";
            cashNumber.gameObject.SetActive(false);
            luckyBagNameT.gameObject.SetActive(false);
            luckyBagTime.gameObject.SetActive(false);
            cashNumberGet.gameObject.SetActive(true);
            luckyBagNameGet.gameObject.SetActive(true);
            luckyBagTimeGet.gameObject.SetActive(true);
        }
        else
        {
            luckyBagBg.spriteName = "army_luckyBagNotEmpty";
            cashNumber.gameObject.SetActive(true);
            luckyBagNameT.gameObject.SetActive(true);
            luckyBagTime.gameObject.SetActive(true);
            cashNumberGet.gameObject.SetActive(false);
            luckyBagNameGet.gameObject.SetActive(false);
            luckyBagTimeGet.gameObject.SetActive(false);
        }

    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
