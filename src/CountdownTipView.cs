/*
 * Shows a match-wait timer that counts up once per second and sends a TeamDelMatch request after
 * sixty seconds or when cancel is clicked. Each show resets the count to zero and hides the cancel
 * button until the proxy calls showCancel. show also mirrors visibility into
 * countdownTipProxy.isShow and hides the battle-prepare newTip while the timer is up. Clicking
 * cancel makes newTip visible again.
 */
using UnityEngine;
using System.Collections;

public class CountdownTipView : UIBaseView
{
    public UILabel labCountdown;
    public GameObject btnCancel;

    private bool isInit = false;
    private int countdown = 0;

    /// <summary>
    /// The isInit guard makes the child lookup and click binding run only once per instance.
    /// </summary>
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] {"btnCancel", "labCountdown"});
        UIEventListener.Get(btnCancel).onClick = onClickCancel;
    }

    private void onClickCancel(GameObject go)
    {
        new BaseRqst(protocol.MSG.TeamDelMatch).send();
        if (Proxy.battlePrepareProxy.isNewTip())
        {
            Proxy.battlePrepareProxy.view.newTip.SetActive(true);
        }
    }

    private void Awake()
    {
        init();
    }

    public override void show()
    {
        base.show();

        btnCancel.SetActive(false);
        countdown = 0;
        startCountdown();

        redraw();

        Proxy.countdownTipProxy.isShow = true;

        if (Proxy.battlePrepareProxy.isNewTip())
        {
            Proxy.battlePrepareProxy.view.newTip.SetActive(false);
        }
    }

    public override void hide()
    {
        base.hide();

        Proxy.countdownTipProxy.isShow = false;
    }

    public void showCancel()
    {
        btnCancel.SetActive(true);
    }

    private void startCountdown()
    {
        redrawCountdown();
        // The label is drawn at 0 immediately. Each tick from the coroutine then lands one second
        // later.
        StartCoroutine(delayCountdown());
    }

    IEnumerator delayCountdown()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            countdown++;
            redrawCountdown();
            // On the sixtieth tick the label reads "0:60", the request is sent and the loop ends.
            // The view itself is not hidden here.
            if (countdown >= 60)
            {
                new BaseRqst(protocol.MSG.TeamDelMatch).send();
                break;
            }
        }
    }

    public void redraw()
    {
    }

    private void redrawCountdown()
    {
        // Minutes are fixed at 0 and seconds are padded to two digits. For example, 7 gives "0:07"
        // and 60 gives "0:60".
        labCountdown.text = string.Format("0:{0:00}", countdown);
    }
    
}
