using protocol;

/// <summary>
/// Card data for the player shown on the profile screen, from the UserInfoBase reply. maxExp is
/// the Exp of the player's level in ExpBaseMap.
/// </summary>
public class UserDataDetailItemVo : UserItemVo
{
    public UserDataDetailItemVo(UserInfoBaseResponse response)
    {
        init(response.name, response.headImage, response.headBoxId, response.vipLevel);
        initUser(response.exp, BaseData.ExpBaseMap[response.level].Exp, response.level);
    }
}
