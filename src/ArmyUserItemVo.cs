/*
 * Member row data built from a CommonArmyUser: the base class gets name, head image, head box and
 * VIP level, and this type adds commander and uid; maxName is not set here.
 */
using protocol;

public class ArmyUserItemVo : BaseUserItemVo
{
    public string maxName;
    public int commander;
    public string uid;

    public ArmyUserItemVo(CommonArmyUser commonArmyUser) : base(commonArmyUser.name, commonArmyUser.headImage, commonArmyUser.headBoxId, commonArmyUser.vipLevel)
    {
        commander = commonArmyUser.commander;
        uid = commonArmyUser.uid;
    }
}
