/// <summary>
/// Holds the lock state for one battle type entry. ALL is never locked and shows no tip. Any other
/// type looks up OpenBaseMap by the enum's integer value. When the user's level is below that row's
/// Lv, the entry is locked, the locked marker is shown, and the label is formatted with that level,
/// for example 10 for Lv 10. Otherwise only locked is set to false, and the other flags keep their
/// defaults. The parameterless constructor leaves every field at its default.
/// </summary>
public class IndexSceneBaseBattlelItemVo
{
    public string labLockedDown;
    public string labLocked;
    public bool showTip;
    public bool locked;
    public bool showLocked;
    public bool showLockedDown;
    public bool showTimeLocked;
    public protocol.BATTLE_TYPE battleType;
    public IndexSceneBaseBattlelItemVo(protocol.BATTLE_TYPE battleType)
    {
        this.battleType = battleType;
        if (battleType == protocol.BATTLE_TYPE.ALL)
        {
            showTip = false;
            locked = false;
        }
        else
        {
            showTip = true;
            OpenBaseVo openBaseVo = BaseData.OpenBaseMap[(int)battleType];
            if (Model.userVo.commonUser.level < openBaseVo.Lv)
            {
                locked = true;
                showLocked = true;
                showLockedDown = false;
                showTimeLocked = false;
                labLocked = string.Format("{0}级开启", openBaseVo.Lv);
            }
            else
            {
                locked = false;
            }
        }
    }
    public IndexSceneBaseBattlelItemVo()
    {
    }
}
