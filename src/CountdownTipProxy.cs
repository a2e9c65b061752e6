/*
 * Holds the countdown tip's visibility flag and forwards showCancel to the view.
 */
using UnityEngine;

public class CountdownTipProxy: UIProxy<CountdownTipView>
{
    public bool isShow = false;
    
    public void showCancel()
    {
        view.showCancel();
    }
}
