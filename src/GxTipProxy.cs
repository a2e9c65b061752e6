/*
 * Proxy for GxTipView; its init runs base setup, then reads the stored integer preference named
 * id.
 */
using protocol;
using UnityEngine;

public class GxTipProxy : UIProxy<GxTipView>
{
    public int id = 0;
    protected override void init()
    {
        base.init();
        PlayerPrefs.GetInt("id");
    }

    private void OnGxGet(GameEventArgs e)
    {
    }
}
