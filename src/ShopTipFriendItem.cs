/*
 * Friend row in the shop tip. updateData hides the row unless it gets a ShopTipFriendItemVo, then
 * moves the name label to the position the data computed. The present button stores this row's
 * friend in the shop tip proxy and opens the present panel.
 */
using UnityEngine;
using protocol;

public class ShopTipFriendItem : BaseFriendItem
{

    public GameObject btnPresent;

    private ShopTipFriendItemVo shopTipFriendItemVo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] {
            "btnPresent",
        });
        UIEventListener.Get(btnPresent).onClick = onClickPresent;
    }

    private void onClickPresent(GameObject go)
    {
		Proxy.shopTipProxy.presentFriend = shopTipFriendItemVo.commonfriend;
		View.shopTipView.shopTipPresentPanel.show ();
    }

    // Use this for initialization
    void Awake()
    {
        init();
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);

        init();
        shopTipFriendItemVo = data as ShopTipFriendItemVo;
        if (shopTipFriendItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labName.transform.localPosition = shopTipFriendItemVo.namePosition;
    }
}
