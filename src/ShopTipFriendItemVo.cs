/*
 * Keeps the friend and places the name label at x -23 when showVip is set, otherwise at x -47.
 */
using UnityEngine;
using protocol;

public class ShopTipFriendItemVo : BaseFriendItemVo
{
    public CommonFriend commonfriend;

    public ShopTipFriendItemVo(CommonFriend commonFriend) : base(commonFriend)
    {
        this.commonfriend = commonFriend;
        namePosition = this.showVip ? new Vector3(-23, 11, 0) : new Vector3(-47, 11, 0);
    }
}
