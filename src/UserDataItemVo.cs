using protocol;

/// <summary>
/// One mode card of the profile's record grid. The counts come from the viewed player's battleInfo
/// entry for the mode; a mode never played shows zeros. Team modes (ModeType 2) count wins, the
/// others count first places.
/// </summary>
public class UserDataItemVo
{
    public string icon;
    public string labType;
    public string labFight;
    public string labWin;

    public UserDataItemVo(BATTLE_TYPE battleType)
    {
        OpenBaseVo openBaseVo = BaseData.OpenBaseMap[(int)battleType];
        BattleInfoBase battleInfo = Proxy.userProxy.userInfoBaseResponse.battleInfo.Find(x => x.battleType == battleType);
        int fightNum = battleInfo == null ? 0 : battleInfo.fightNum;
        int winNum = battleInfo == null ? 0 : (openBaseVo.ModeType == 2 ? battleInfo.winNum : battleInfo.championNum);

        icon = string.Format("type_{0}", (int)battleType);
        labType = openBaseVo.Name;
        labFight = string.Format("场次：{0}", fightNum);
        labWin = string.Format(openBaseVo.ModeType == 2 ? "胜利次数：{0}" : "夺冠次数：{0}", winNum);
    }
}
