/*
 * Holds the data for one audience slot in a battle-prepare team list and draws it in the UI. The
 * data object is either an empty placeholder (notsure, with its tid and pos and the "bgNull" icon)
 * or a filled slot built from a team user or a common user. updateData reads that data to size the
 * icon, show the button only on placeholders, show the leader marker and hide the chat bubble. A
 * team chat message from this slot's user shows in a bubble, which a coroutine hides two seconds
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattlePrepareUserAudienceItemVo : BaseUserItemVo
{
    public bool notsure;
    public bool leader;
    public string uid;
    public int tid;
    public int pos;
    /// <summary>
    /// Empty-slot constructor: it passes blank user fields to the base and leaves uid null.
    /// </summary>
    public BattlePrepareUserAudienceItemVo(int tid, int pos)
        : base(string.Empty, 0, 0, 0)
    {
        this.notsure = true;
        this.leader = false;
        this.tid = tid;
        this.pos = pos;
        this.icon = "bgNull";
    }

    public BattlePrepareUserAudienceItemVo(protocol.TeamUser teamUser):base(teamUser)
    {
        this.notsure = false;
        this.uid = teamUser.user.uid;
        this.leader = teamUser.isLeader;
    }

    /// <summary>
    /// notsure is not set here, so it keeps its default of false and the slot counts as filled.
    /// </summary>
    public BattlePrepareUserAudienceItemVo(string uid, protocol.CommonUser commonUser,  bool leader)
        : base(commonUser)
    {
        this.uid = uid;
        this.leader = leader;
    }
}
public class BattlePrepareUserAudienceItem : BaseUserItem
{
    public GameObject notsure;
    public GameObject leader;
    public GameObject chat;
    public UISprite btn;
    public UILabel labChat;
    private BattlePrepareUserAudienceItemVo battlePrepareUserItemVo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[]
        {
            "notsure",
            "leader",
            "chat",
            "btn"
        }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labChat"
        }, "chat");
        UIEventListener.Get(this.btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.onClickStart);
    }

    private void onClick(GameObject go)
    {
        new TeamPosChangeRqst(this.battlePrepareUserItemVo.tid, battlePrepareUserItemVo.pos).send();
    }

    private void onClickStart(GameObject go)
    {
    }

    private void onChatAsyn(GameEventArgs e)
    {
        protocol.ChatAsynResponse ret = e.data as protocol.ChatAsynResponse;
        if (ret.chatType != protocol.CHAT_Type.TEAM)
        {
            return;
        }
        if (battlePrepareUserItemVo == null)
        {
            return;
        }

        protocol.ChatInfo chatInfo = ret.chatInfo;
        // A placeholder has a null uid, so Equals returns false and its bubble never opens.
        if (!chatInfo.uid.Equals(this.battlePrepareUserItemVo.uid))
        {
            return;
        }
        this.labChat.text = chatInfo.text;
        this.chat.SetActive(true);
        base.StopCoroutine(delayCloseChat());
        base.StartCoroutine(delayCloseChat());
    }

    private IEnumerator delayCloseChat()
    {
        // The bubble stays open for 2 seconds after the latest matching message.
        yield return new WaitForSeconds(2f);
        this.chat.SetActive(false);
        yield break;
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        this.init();
        // Any data that is not this type becomes null here, and the whole item is hidden.
        this.battlePrepareUserItemVo = (data as BattlePrepareUserAudienceItemVo);
        if (this.battlePrepareUserItemVo == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        base.gameObject.SetActive(true);
        // Placeholders show a 60×60 icon; filled slots show a 54×54 icon.
        if (this.battlePrepareUserItemVo.notsure)
        {
            this.icon.height = 60;
            this.icon.width = 60;
        }
        else
        {
            this.icon.height = 54;
            this.icon.width = 54;
        }

        this.btn.gameObject.SetActive(this.battlePrepareUserItemVo.notsure);
        this.leader.SetActive(this.battlePrepareUserItemVo.leader);
        // The bubble starts hidden on every refresh, even if it was open for the previous data.
        this.chat.SetActive(false);
    }
}
