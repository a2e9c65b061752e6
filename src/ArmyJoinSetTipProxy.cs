/// <summary>
/// Keeps the join level chosen in ArmyJoinSetTipView and copies it into the army model when
/// ArmyRankIdSet arrives.
/// </summary>
public class ArmyJoinSetTipProxy : UIProxy<ArmyJoinSetTipView>
{
    public int getStartInt;

    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(protocol.MSG.ArmyRankIdSet, onArmyRankIdSet, 0);
    }

    private void onArmyRankIdSet(GameEventArgs e)
    {
        Model.armyVo.myCommonArmy.limitRankId = getStartInt;
    }
}
