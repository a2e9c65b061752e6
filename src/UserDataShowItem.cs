/*
 * Builds the model display data from a user info response, passing null for one argument, and
 * fixes render sort orders at 21 for the model and 22 for the foreground.
 */
using protocol;
using UnityEngine;

public class UserDataShowItemVo : BaseUserShowItemVo
{
    public UserDataShowItemVo(UserInfoBaseResponse response)
    {
        init(response.skinId, response.name, response.level, null, response.battleDecorSkinList);
    }

    protected override void initSortOrder()
    {
        modelSortOrder = 21;
        foregroundSortOrder = 22;
    }
}

public class UserDataShowItem : BaseUserShowItem
{
}
