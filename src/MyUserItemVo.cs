/*
 * User item data for the local player: initUser receives the current exp, the ExpBaseMap Exp for
 * the current level, and the level.
 */
using UnityEngine;
using protocol;

public class MyUserItemVo : UserItemVo
{
    public MyUserItemVo() : base(Model.userVo.commonUser)
    {
        CommonUser commonUser = Model.userVo.commonUser;
        int exp = commonUser.exp;
        int level = BaseData.ExpBaseMap[commonUser.level].Exp;
        initUser(exp, level, commonUser.level);
    }
}
