/*
 * Shows a tip panel and a friend panel, with a present panel hidden, and slides the first two
 * together through their position tweens each time the present button is clicked. Awake must run
 * before show or hide, since both use the tweens it fetches. show resets the toggle flag and keeps
 * the tweens idle, and hide rewinds them and puts both panels back at the tweens' start positions.
 */
using UnityEngine;

public class ShopTipView : UIBaseView
{
    public ShopTipPanel  shopTipPanel;
    public ShopTipFriendPanel shopTipFriendPanel;
    public ShopTipPresentPanel shopTipPresentPanel;

    private bool isShowFriend;
    private TweenPosition tipPosition;
    private TweenPosition tipFriendPosition;


    private void Awake()
    {
        Utils.addUIItemComponent(this, new string[] { "shopTipPanel", "shopTipFriendPanel", "shopTipPresentPanel"}, string.Empty);
        tipPosition = shopTipPanel.GetComponent<TweenPosition>();
        tipFriendPosition = shopTipFriendPanel.GetComponent<TweenPosition>();
    }

    public override void show()
    {
        base.show();
        shopTipPanel.show();
        shopTipFriendPanel.show();
        shopTipPresentPanel.hide();
        isShowFriend = false;
        tipPosition.enabled = false;
        tipFriendPosition.enabled = false;
        redraw();
    }

    public override void hide()
    {
        base.hide();
        tipPosition.ResetToBeginning();
        tipFriendPosition.ResetToBeginning();
        shopTipPanel.transform.localPosition = tipPosition.from;
        shopTipFriendPanel.transform.localPosition = tipFriendPosition.from;
    }
        
    public void onClickPresent()
    {
        if (!isShowFriend)
        {
            tipPosition.PlayForward();
            tipFriendPosition.PlayForward();
        }
        else
        {
            tipPosition.PlayReverse();
            tipFriendPosition.PlayReverse();
        }

        // Flipping after playing means the first click slides forward and the next one reverses.
        isShowFriend = !isShowFriend;
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void redraw()
    {
       
    }
}
