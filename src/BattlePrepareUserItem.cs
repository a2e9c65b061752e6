/*
 * Data and view for a lineup slot that shows a hero. The data is one of three kinds: an empty
 * placeholder (optionally with a limit flag), a team member built from server battle data, or the
 * local user built from profile data. updateData shows the hero model, bubble, backgrounds and
 * level only for filled slots. It shows the settings button only on the local user's slot and the
 * status label on every other slot, and colours that label by leader and ready state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattlePrepareUserItemVo : BaseUserShowItemVo
{
    public bool notsure;
    public bool leader;
    public bool isReady;
    public bool isLimit;//是否开启限制
    public string uid;
    /// <summary>
    /// Empty slot: skin id 1, blank name, with notsure set.
    /// </summary>
    public BattlePrepareUserItemVo()
    {
        base.init(1, string.Empty, 0, null, null);
        this.notsure = true;
        this.leader = false;
    }

    /// <summary>
    /// Empty slot that carries isLimit; updateData shows noMan only for slots like this.
    /// </summary>
    public BattlePrepareUserItemVo(bool isLimit)
    {
        base.init(1, string.Empty, 0, null, null);
        this.notsure = true;
        this.leader = false;
        this.isLimit = isLimit;
    }

    /// <summary>
    /// notsure keeps its default of false, so a member slot counts as filled.
    /// </summary>
    public BattlePrepareUserItemVo(protocol.TeamUser teamUser)
        : base(teamUser.user.battleData)
    {
        this.uid = teamUser.user.uid;
        this.leader = teamUser.isLeader;
        this.isReady = teamUser.isReady;
    }
    /// <summary>
    /// Local user's slot: the skin comes from the current selection in Model.userVo, not from
    /// passed data.
    /// </summary>
    public BattlePrepareUserItemVo(string uid, protocol.CommonUser commonUser, List<int> toolGridList, List<protocol.BattleDecorSkin> decorSkinList, bool leader)
    {
        init(Model.userVo.getCurSkinId(), commonUser.name, commonUser.level, toolGridList, decorSkinList);
        this.uid = uid;
        this.leader = leader;
    }
}
public class BattlePrepareUserItem : BaseUserShowItem
{
    public GameObject leader;
    public GameObject chat;
    public GameObject changSetting;
    public GameObject prepare;
    public GameObject noMan;

    public UILabel labChat;
    public UILabel prepareText;

    public UISprite bgHero;
    public UISprite bgBubble;

    private BattlePrepareUserItemVo battlePrepareUserItemVo;

    protected override void initItem()
    {
        base.initItem();
        // Binds the child widgets. labChat, prepareText, bgBubble and bgHero are looked up under
        // their named parents.
        Utils.setUiItemWithSameName(this, new string[]
        {
            "leader",
            "chat",
            "noMan",
            "changSetting",
            "prepare"
        }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labChat"
        }, "chat");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "prepareText"
        }, "prepare");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "bgBubble"
        }, "bubble");

        Utils.setUiItemWithSameName(this, new string[]
        {
            "bgHero"
        }, "hero");
        UIEventListener.Get(this.changSetting).onClick = new UIEventListener.VoidDelegate(this.onClickChangeSetting);
    }

    /// <summary>
    /// Opens the hero screen. The button is visible only on the local user's slot.
    /// </summary>
    private void onClickChangeSetting(GameObject go)
    {
        Proxy.heroProxy.show(HeroStateEnum.hero);
    }

    /// <summary>
    /// Shows team chat from this slot's user and hides it two seconds later through delayCloseChat.
    /// </summary>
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
        yield return new WaitForSeconds(2f);
        this.chat.SetActive(false);
        yield break;
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        this.init();
        this.battlePrepareUserItemVo = (data as BattlePrepareUserItemVo);
        // Data of any other type hides the item.
        if (this.battlePrepareUserItemVo == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        base.gameObject.SetActive(true);
        this.leader.SetActive(this.battlePrepareUserItemVo.leader);
        // changSetting appears only on the local user's slot and prepare only on other slots, so
        // the two never show together.
        this.changSetting.SetActive(Model.userVo.uid.Equals(this.battlePrepareUserItemVo.uid));
        this.prepare.SetActive(!Model.userVo.uid.Equals(battlePrepareUserItemVo.uid));

        // heroModel may be unset, which is why it is checked for null.
        if (this.heroModel != null)
        {
            this.heroModel.SetActive(!battlePrepareUserItemVo.notsure);
        }
        this.bubble.gameObject.SetActive(!battlePrepareUserItemVo.notsure);
        this.bgHero.gameObject.SetActive(!battlePrepareUserItemVo.notsure);
        this.bgBubble.gameObject.SetActive(!battlePrepareUserItemVo.notsure);
        this.level.transform.parent.gameObject.SetActive(!battlePrepareUserItemVo.notsure);
        // noMan appears only on an empty slot built with isLimit set.
        this.noMan.SetActive(battlePrepareUserItemVo.notsure && battlePrepareUserItemVo.isLimit);
        // The leader gets the "房主" label. Other members get "准备": in the same colours as the
        // leader when ready, and in a different colour pair when not.
        if (battlePrepareUserItemVo.leader)
        {
            prepareText.text = "房主";
            prepareText.color = Utils.hexToColor("f0ff70");
            prepareText.effectColor = Utils.hexToColor("bd6711");
        }
        else
        {
            if (battlePrepareUserItemVo.isReady)
            {
                prepareText.text = "准备";
                prepareText.color = Utils.hexToColor("f0ff70");
                prepareText.effectColor = Utils.hexToColor("bd6711");
            }
            else
            {
                prepareText.text = "准备";
                prepareText.color = Utils.hexToColor("0071d4");
                prepareText.effectColor = Utils.hexToColor("000000");
            }
        }
    }
}
