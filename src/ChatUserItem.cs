/*
 * Shows one partner in the private-chat list. ChatUserItemVo reads ChatProxy state when it is
 * built: the row is highlighted if its uid equals selectedUid, and shows a red dot if the uid is
 * in newChatList. Clicking another partner removes that uid from newChatList, makes it the
 * selection, and requests its history if none is cached. It then redraws the chat view and
 * dispatches red-dot events.
 */
using System.Collections.Generic;
using protocol;
using UnityEngine;

public class ChatUserItemVo : BaseFriendItemVo
{
    public string bg;
    public Color nameColor;
    public string uid;
    public bool red;

    public ChatUserItemVo(CommonFriend commonFriend)
        : base(commonFriend)
    {
        uid = commonFriend.uid;
       
        bool isSelectUser = commonFriend.uid.Equals(Proxy.chatProxy.selectedUid);
        bg = isSelectUser ? "private_left_light" : "private_left_gray";
        nameColor = isSelectUser ? Utils.hexToColor("ac5f00") : Utils.hexToColor("006fde");
        red = Proxy.chatProxy.newChatList.Contains(uid);
    }
}
public class ChatUserItem : BaseFriendItem
{
    public UISprite bg;
    public GameObject red;

    private ChatUserItemVo chatUserItemVo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] { "bg", "red" }, string.Empty);
        UIEventListener.Get(gameObject).onClick = onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        //如果已经选中，直接返回
        if (Proxy.chatProxy.selectedUid.Equals(chatUserItemVo.uid))
        {
            return;
        }
        List<string> newChatList = Proxy.chatProxy.newChatList;
        //如果新聊天列表里面有点击选择的用户，从新聊天信息中删除该用户
        if (newChatList.Contains(chatUserItemVo.uid))
        {
            newChatList.Remove(chatUserItemVo.uid);
            // The message red dot is cleared only once no partner has unread messages.
            removeFriendTip(newChatList);
        }
        // Must be set before rqstChatList, which reads selectedUid to decide what to fetch.
        Proxy.chatProxy.selectedUid = chatUserItemVo.uid;
        Proxy.chatProxy.rqstChatList(CHAT_Type.PRIVATE);
        View.chatView.redraw();
        //有变动则发送消息给好友界面
        sendMessageToFriendTip(newChatList);
    }

    /// <summary>
    /// 刷新小红点
    /// </summary>
    /// <param name="newChatList"></param>
    void sendMessageToFriendTip(List<string> newChatList)
    {
        // Dispatched on every click that changes the partner, whatever the list holds.
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.FriendListRebTip, null));
    }

    /// <summary>
    /// 点击列表减少新聊天信息，小红点隐藏
    /// </summary>
    /// <param name="newChatList"></param>
    void removeFriendTip(List<string> newChatList)
    {
        if (newChatList.Count == 0)
        {
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.FriendMessageRebTip, null));
        }
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        // Kept so onClickItem can read the uid of the row that was clicked.
        chatUserItemVo = data as ChatUserItemVo;

        if (chatUserItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        bg.spriteName = chatUserItemVo.bg;
        labName.color = chatUserItemVo.nameColor;
        red.SetActive(chatUserItemVo.red);
        //必定为在线，不再进行判断 
        labOnlineState.color = chatUserItemVo.nameColor;
    }
}
