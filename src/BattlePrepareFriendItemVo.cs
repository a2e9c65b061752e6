/*
 * Builds the display model for one friend row. The constructor fills the base fields from a
 * FriendInfoVo and sets red when the friend's uid is in the chat proxy's new-chat list. It then
 * picks which action the row offers. setCurrentState makes that choice from three things read at
 * that moment: the open module, the selected friend tab, and the friend's online and
 * do-not-disturb state. The shown code computes currentState only in the constructor, so a later
 * tab switch or status change is not reflected in an existing object.
 */
using UnityEngine;
using protocol;

public class BattlePrepareFriendItemVo : BaseFriendItemVo
{
    public bool red;
    public BattlePrepareFriendItemState currentState;
    public ONLINE_STATUS online_Statue;
    public string uID;

    public BattlePrepareFriendItemVo(FriendInfoVo friendInfo)
        : base(friendInfo)
    {
        init(friendInfo.name, friendInfo.headImage, friendInfo.headBoxId, friendInfo.vipLevel);

        uID = friendInfo.uid;
        // A plain membership test, so red is true if the uid appears anywhere in newChatList when
        // the row is built.
        red = Proxy.chatProxy.newChatList.Contains(uID);
        online_Statue = friendInfo.onlineState;

        // setCurrentState reads BaseUIProxy.currentOpeningModule, friendTipProxy and
        // Model.battleVo, so these must already be set when a row is constructed.
        setCurrentState(friendInfo);
        namePosition = showVip ? new Vector3(-48f, 12f, 0f) : new Vector3(-48f, 12f, 0f);
    }

    /// <summary>
    /// Every case assigns currentState except two kinds of path, which leave the field at its enum
    /// default. The first is an unknown tab name. The second is an online friend under
    /// friendMessage or friendList while the open module is neither the index scene nor battle
    /// prepare.
    /// </summary>
    private void setCurrentState(FriendInfoVo friendInfo)
    {
        // Inside this branch the open module is the index scene, so each nested index-scene check
        // below is true and the battle-prepare branches are never reached. An online friend in the
        // friend list therefore gets talk, never invite.
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            switch (Proxy.friendTipProxy.selectedTabIndex)
            {
                case "recentFriend":
                    // From the index scene the recent tab offers recentinvite only to an online
                    // friend without do-not-disturb. Offline or do-not-disturb friends get
                    // nothing.
                    if (friendInfo.onlineState == ONLINE_STATUS.ONLINE)
                    {
                        if (!friendInfo.isDND)
                        {
                            currentState = BattlePrepareFriendItemState.recentinvite;
                        }
                        else
                        {
                            currentState = BattlePrepareFriendItemState.nothing;
                        }
                    }
                    else
                    {
                        currentState = BattlePrepareFriendItemState.nothing;
                    }
                    break;
                // Every assignment in this case is nothing, whether the friend is online or not.
                case "friendMessage":
                    if (friendInfo.onlineState == ONLINE_STATUS.ONLINE)
                    {
                        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
                        {
                            currentState = BattlePrepareFriendItemState.nothing;
                        }
                        else if (BaseUIProxy.currentOpeningModule == Proxy.battlePrepareProxy)
                        {
                            currentState = BattlePrepareFriendItemState.nothing;
                        }
                    }
                    else
                    {
                        currentState = BattlePrepareFriendItemState.nothing;
                    }
                    break;
                case "friendList":
                    if (friendInfo.onlineState == ONLINE_STATUS.ONLINE)
                    {
                        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
                        {
                            currentState = BattlePrepareFriendItemState.talk;
                        }
                        else if (BaseUIProxy.currentOpeningModule == Proxy.battlePrepareProxy)
                        {
                            if (!friendInfo.isDND)
                            {
                                currentState = BattlePrepareFriendItemState.invite;
                            }
                            else
                            {
                                currentState = BattlePrepareFriendItemState.nothing;
                            }
                        }
                    }
                    else
                    {
                        // Offline friends in the friend list show offline rather than nothing,
                        // unlike the recent tab.
                        currentState = BattlePrepareFriendItemState.offline;
                    }
                    break;
                // The add, added and ban tabs ignore online and do-not-disturb state. They map
                // straight to add, agree and talk.
                case "addFriend":
                    currentState = BattlePrepareFriendItemState.add;
                    break;
                case "addedFriend":
                    currentState = BattlePrepareFriendItemState.agree;
                    break;
                case "banFriend":
                    currentState = BattlePrepareFriendItemState.talk;
                    break;
                // An unrecognised tab name assigns nothing.
                default:
                    break;
            }
        }
        else
        {
            // Outside the index scene, the team type and battle type in Model.battleVo also decide
            // whether an invite is offered.
            switch (Proxy.friendTipProxy.selectedTabIndex)
            {
                case "recentFriend":
                    if (friendInfo.onlineState == ONLINE_STATUS.ONLINE)
                    {
                        // A NORMAL__ team in ONE_VS_ALL or ONE_VS_ONE gets nothing before the
                        // do-not-disturb check. So no recentinvite is offered in those battle
                        // types even for an available friend.
                        if (Model.battleVo.teamType == TEAM_TYPE.NORMAL__ && (Model.battleVo.battleType == BATTLE_TYPE.ONE_VS_ALL || Model.battleVo.battleType == BATTLE_TYPE.ONE_VS_ONE))
                        {
                            currentState = BattlePrepareFriendItemState.nothing;
                        }
                        else if (!friendInfo.isDND)
                        {
                            currentState = BattlePrepareFriendItemState.recentinvite;
                        }
                        else
                        {
                            currentState = BattlePrepareFriendItemState.nothing;
                        }
                    }
                    else
                    {
                        currentState = BattlePrepareFriendItemState.nothing;
                    }
                    break;
                case "friendMessage":
                    if (friendInfo.onlineState == ONLINE_STATUS.ONLINE)
                    {
                        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
                        {
                            currentState = BattlePrepareFriendItemState.nothing;
                        }
                        else if (BaseUIProxy.currentOpeningModule == Proxy.battlePrepareProxy)
                        {
                            currentState = BattlePrepareFriendItemState.nothing;
                        }
                    }
                    else
                    {
                        currentState = BattlePrepareFriendItemState.nothing;
                    }
                    break;
                case "friendList":
                    if (friendInfo.onlineState == ONLINE_STATUS.ONLINE)
                    {
                        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
                        {
                            currentState = BattlePrepareFriendItemState.talk;
                        }
                        else if (BaseUIProxy.currentOpeningModule == Proxy.battlePrepareProxy)
                        {
                            // Same battle-type test as the recent tab, but here the row gets
                            // offline even though the friend is online. For example, a NORMAL__
                            // team in ONE_VS_ONE with an online friend gives offline.
                            if (Model.battleVo.teamType == TEAM_TYPE.NORMAL__ && (Model.battleVo.battleType == BATTLE_TYPE.ONE_VS_ALL || Model.battleVo.battleType == BATTLE_TYPE.ONE_VS_ONE))
                            {
                                currentState = BattlePrepareFriendItemState.offline;
                            }
                            else if (!friendInfo.isDND)
                            {
                                currentState = BattlePrepareFriendItemState.invite;
                            }
                            else
                            {
                                currentState = BattlePrepareFriendItemState.nothing;
                            }
                        }
                    }
                    else
                    {
                        currentState = BattlePrepareFriendItemState.offline;
                    }
                    break;
                case "addFriend":
                    currentState = BattlePrepareFriendItemState.add;
                    break;
                case "addedFriend":
                    currentState = BattlePrepareFriendItemState.agree;
                    break;
                case "banFriend":
                    currentState = BattlePrepareFriendItemState.talk;
                    break;
                default:
                    break;
            }
        }
    }
}
