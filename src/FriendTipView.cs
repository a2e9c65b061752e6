using UnityEngine;

/// <summary>
/// Friend side panel of the lobby and of the room. The panel slides in and out on its
/// TweenPosition (from: out of sight, to: on screen): in the lobby it starts out and the friend
/// button moves it, in the room it slides in on show.
/// </summary>
public class FriendTipView : UIBaseView
{
    public BattlePrepareFriendPanel battlePrepareFriendPanel;

    private TweenPosition tweenPosition;
    private bool isMoveIn;

    private void Awake()
    {
        Utils.addUIItemComponent(this, new string[] { "battlePrepareFriendPanel" });
        tweenPosition = battlePrepareFriendPanel.GetComponent<TweenPosition>();
    }

    public override void show()
    {
        base.show();
        // Starts out of sight each time, as the tween's rewind alone does not move the panel.
        tweenPosition.ResetToBeginning();
        tweenPosition.enabled = false;
        battlePrepareFriendPanel.transform.localPosition = tweenPosition.from;
        isMoveIn = false;
        battlePrepareFriendPanel.show();
        if (BaseUIProxy.currentOpeningModule != Proxy.indexSceneProxy)
        {
            move();
        }
    }

    /// <summary>
    /// Slides the panel in when it is out, and out when it is in.
    /// </summary>
    public void move()
    {
        if (isMoveIn)
        {
            tweenPosition.PlayReverse();
        }
        else
        {
            tweenPosition.PlayForward();
        }
        isMoveIn = !isMoveIn;
    }
}
