/*
 * Drives the private chat window. Awake binds the widgets, wires the buttons and attaches the two
 * data lists to their grids, and show clears the selected contact's unread mark, requests the
 * private chat list and redraws. Every action and redraw reads Proxy.chatProxy.selectedUid. redraw
 * rebuilds the button row, the recent-contact list and the message list from the chat proxy, each
 * by clearing its list and calling flushData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class ChatView : UIBaseView
{
    /// <summary>
    /// 聊天对象的名称
    /// </summary>
    public UILabel labInfoName;

    /// <summary>
    /// 输入框
    /// </summary>
    public UIInput inputInfo;

    /// <summary>
    /// 发送按钮
    /// </summary>
    public GameObject btnSend;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject btnClose;

    /// <summary>
    /// 屏蔽按钮
    /// </summary>
    public GameObject btnBlack;

    /// <summary>
    /// 查看按钮
    /// </summary>
    public GameObject btnLook;

    /// <summary>
    /// 加好友按钮
    /// </summary>
    public GameObject btnAdd;

    /// <summary>
    /// 用户列表
    /// </summary>
    public DataGroup userGrid;

    /// <summary>
    /// 消息列表
    /// </summary>
    public DataGroup infoGrid;

    public UIGrid btnGrid;

    public ScrollViewReset infoItems;

    public UIScrollView userItems;

    public List<ChatUserItemVo> userList = new List<ChatUserItemVo>();

    public List<ChatInfoItemVo> infoList = new List<ChatInfoItemVo>();

    private string defaultInput;

    public ChatView()
    {
    }

    private void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[] { "userItems" }, "user");
        Utils.setUiItemWithSameName(this, new string[] { "userGrid" }, "user/userItems");
        Utils.setUiItemWithSameName(this, new string[] { "inputInfo" }, "input/inputInfo");
        Utils.setUiItemWithSameName(this, new string[] { "btnSend" }, "input");
        Utils.setUiItemWithSameName(this, new string[] { "infoGrid" }, "info/infoItems");
        Utils.setUiItemWithSameName(this, new string[] { "labInfoName", "infoItems", "btnGrid" }, "info");
        Utils.setUiItemWithSameName(this, new string[] { "btnClose" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "btnAdd", "btnLook", "btnBlack" }, "info/btnGrid");
        // The grids are given these list objects once, so later redraws refill the same lists in
        // place and call flushData rather than creating new lists.
        userGrid.init(userList, typeof(ChatUserItem));
        infoGrid.init(infoList, typeof(ChatInfoItem));
        // Captures the label's initial text so that redrawInput can restore it after each send.
        defaultInput = inputInfo.label.text;
        UIEventListener.Get(btnAdd).onClick = onClickAdd;
        UIEventListener.Get(btnLook).onClick = onClickLook;
        UIEventListener.Get(btnBlack).onClick = onClickBlack;
        // Submitting the input goes through onInputInfo to the same send path as the button.
        EventDelegate.Add(inputInfo.onSubmit, onInputInfo);
        UIEventListener.Get(btnSend).onClick = onClickSend;
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onClickAdd(GameObject go)
    {
        new FriendApplyRqst(Proxy.chatProxy.selectedUid).send();
        Proxy.textTipProxy.addText("好友请求已经发送");
    }

    private void onClickLook(GameObject go)
    {
        Proxy.userProxy.show(Proxy.chatProxy.selectedUid);
    }

    private void onClickBlack(GameObject go)
    {
        Proxy.chatProxy.addBlack(Proxy.chatProxy.selectedUid);
    }

    private void onInputInfo()
    {
        onClickSend(null);
    }

    private void onClickSend(GameObject go)
    {
        string text = inputInfo.value;
        // Empty input sends nothing and leaves the field as it is.
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        // The message goes to the selected contact as a normal private chat. The input is reset
        // right after the request is sent, without waiting for a reply.
        new ChatSendRqst(CHAT_Type.PRIVATE, text, Proxy.chatProxy.selectedUid, HORN_Type.NORMAL, false).send();
        redrawInput();
    }

    private void onClickClose(GameObject go)
    {
        hide();
    }

    public override void show()
    {
        base.show();
        List<string> newChatUidList = Proxy.chatProxy.newChatList;
        // Opening a conversation clears its unread entry. When that was the last one,
        // removeFriendTip raises FriendMessageRebTip.
        if (newChatUidList.Contains(Proxy.chatProxy.selectedUid))
        {
            newChatUidList.Remove(Proxy.chatProxy.selectedUid);
            removeFriendTip(newChatUidList);
        }
        Proxy.chatProxy.rqstChatList(CHAT_Type.PRIVATE);
        redraw();
        userItems.ResetPosition();
        // Runs after the removal above, so it sees only the remaining unread uids.
        sendMessageToFriendTip(newChatUidList);
    }

    private void sendMessageToFriendTip(List<string> newChatList)
    {
        // Stops at the first unread uid that is in the friends list. FriendListRebTip is
        // dispatched only when none are, including when the list is empty.
        for (int i = 0; i < newChatList.Count; i++)
        {
            if (Model.friendVo.JustForFriendsList.Find((CommonFriend x) =>
                {
                    return x.uid == newChatList[i];
                }) != null)
                return;
        }
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.FriendListRebTip, null));
    }

    private void removeFriendTip(List<string> newChatList)
    {
        if (newChatList.Count == 0)
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.FriendMessageRebTip, null));
    }

    public override void hide()
    {
        base.hide();
    }

    public void redraw()
    {
        redrawBtn();
        redrawUser();
        redrawInfoGrid();
    }

    private void redrawBtn()
    {
        // The add-friend button is hidden when the selected uid is already a friend, and
        // Reposition closes the gap in the button grid.
        btnAdd.SetActive(Model.friendVo.JustForFriendsList.Find((CommonFriend x) => { return x.uid == Proxy.chatProxy.selectedUid; }) == null);
        btnGrid.Reposition();
    }

    public void redrawUser()
    {
        redrawUserGrid();
        redrawUserName();
    }

    private void redrawUserGrid()
    {
        userList.Clear();
        List<CommonFriend> a = Proxy.chatProxy.privateRecentList;
        if (a != null)
        {
            foreach (CommonFriend f in a)
            {
                // Null entries in the recent list are skipped.
                if (f == null)
                {
                    continue;
                }
                userList.Add(new ChatUserItemVo(f));
            }
        }
        userGrid.flushData();
    }

    private void redrawUserName()
    {
        CommonFriend f = Proxy.chatProxy.getSelectChatUser();
        if (f != null)
        {
            labInfoName.text = f.name;
        }
    }

    public void redrawInfoGrid()
    {
        infoList.Clear();
        List<ChatInfo> lst = Proxy.chatProxy.getChatInfoList(CHAT_Type.PRIVATE);
        if (lst != null)
        {
            // Walks the proxy's list from its end, so infoList holds the messages in reverse
            // order, with system messages left out.
            for (int i = lst.Count - 1; i >= 0; i--)
            {
                ChatInfo c = lst[i];
                if (c.infoType == CHAT_INFO_TYPE.SYSTEM)
                {
                    continue;
                }
                infoList.Add(new ChatInfoItemVo(c));
            }
        }
        infoGrid.flushData();
        // With three or fewer messages the scroll view is reset with reset(), otherwise with
        // resetPosition().
        if (infoList.Count <= 3)
        {
            infoItems.reset();
        }
        else
        {
            infoItems.resetPosition();
        }
        for (int i = 0; i < infoGrid.views.Length; i++)
        {
            Transform t = infoGrid.views[i].transform;
            // Pins each message view to x 260, keeping its y and z.
            t.localPosition = new Vector3(260, t.localPosition.y, t.localPosition.z);
        }
    }

    private void redrawInput()
    {
        inputInfo.value = string.Empty;
        inputInfo.label.text = defaultInput;
    }
}
