/*
 * Holds the client copy of the player's army state and fills it from server responses. update
 * applies an ArmyInfoResponse field by field, then redraws the lucky bag send tip so that it
 * reflects freeCount. updateArmyList and updateArmyDevote copy the incoming lists into new
 * instances. updateArmyUserList instead sorts the list it is given and keeps it, and sortArmyUsers
 * also derives the armyUsers subset.
 */
using System;
using System.Collections.Generic;
using protocol;
public class ArmyVo
{

    public int armyId;
    public List<CommonArmy> armyMemberInfos = new List<CommonArmy>();
    public List<CommonArmyUser> menberInfos = new List<CommonArmyUser>();
    public List<CommonArmyUser> armyUsers = new List<CommonArmyUser>();
    public int myCommander;
    public CommonArmy myCommonArmy;

    //军团贡献
    public int freeCount;
    public int weekDeviteValue;
    public int armyWeekDevoteValue;
    public int armyRank;
    public List<CommonDevoteRewardState> rewardStateList = new List<CommonDevoteRewardState>();
    public List<CommonDevoteNum> devoteNumList = new List<CommonDevoteNum>();

    public void updateArmyDevote(ArmyDevoteInfoResponse response)
    {
        weekDeviteValue = response.weekDevoteValue;
        rewardStateList = new List<CommonDevoteRewardState>(response.rewardStateList);
        // Rewards are kept in ascending id order whatever order the response lists them in.
        rewardStateList.Sort((x, y) => x.id.CompareTo(y.id));
        devoteNumList = new List<CommonDevoteNum>(response.numList);
        armyWeekDevoteValue = response.armyWeekDevoteValue;
        armyRank = response.armyRank;
    }

    public void update(ArmyInfoResponse armyInfoResponse)
    {
        updateMyCommander(armyInfoResponse.myCommander);
        // Order matters here. The plain armyId is set first and is then overwritten by army.id
        // when an army object is present, e.g. armyId 0 with army.id 57 leaves 57.
        updateArmyId(armyInfoResponse.armyId);
        updateArmyList(armyInfoResponse.armyList);
        updateMyCommonArmy(armyInfoResponse.army);
        // freeCount is stored before the redraw because the send tip view reads it to choose
        // between the free label and the cost grid.
        freeCount = armyInfoResponse.freeCount;

        View.luckyBagSendTipView.redraw();
    }

    public void updateMyCommonArmy(CommonArmy myCommonArmy)
    {
        this.myCommonArmy = myCommonArmy;
        if (this.myCommonArmy != null)
        {
            updateArmyId(this.myCommonArmy.id);
        }
    }


    public void updateMyCommander(int myCommander)
    {
        this.myCommander = myCommander;
    }

    public void updateArmyId(int armyId)
    {
        this.armyId = armyId;
    }

    public void updateArmyList(List<CommonArmy> armyList)
    {
        // A null list becomes an empty list, so armyMemberInfos is not left null.
        if (armyList == null)
        {
            armyMemberInfos = new List<CommonArmy>();
            return;
        }

        armyMemberInfos = new List<CommonArmy>(armyList);
    }

    public void updateArmyUserList(List<CommonArmyUser> armyUserList)
    {
        if (armyUserList == null)
        {
            menberInfos = new List<CommonArmyUser>();
            return;
        }
        menberInfos.Clear();
        menberInfos = sortArmyUsers(armyUserList);
    }


    public List<CommonArmyUser> sortArmyUsers(List<CommonArmyUser> armyUsers)
    {

        // Weighted comparison: commander ascending (×4), then weekly devote descending (×2), then
        // uid ascending (×1). Each CompareTo gives -1, 0 or 1, so a commander difference always
        // outweighs the other two terms, e.g. commanders 1 vs 2 give -4 + at most 2 + 1 < 0.
        armyUsers.Sort((x, y) => x.commander.CompareTo(y.commander) * 4 + (-x.weekDevoteValue.CompareTo(y.weekDevoteValue)) * 2 + x.uid.CompareTo(y.uid));

        this.armyUsers = new List<CommonArmyUser>();
        // armyUsers is rebuilt on every sort with only the members whose commander is 2. The
        // returned list is the caller's own list, now sorted in place.
        this.armyUsers = armyUsers.FindAll(x=>x.commander==2);
        return armyUsers;
    }

}
