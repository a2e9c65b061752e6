/*
 * Places and sizes the description tooltip from the values stored on descTipProxy, recomputing
 * both on every show.
 */
using UnityEngine;

public class DescTipView : UIBaseView
{
    public UISprite bg;
    public UILabel labDesc;
    
    private void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[] { "labDesc", "bg" });
    }

    public override void show()
    {
        base.show();

        redraw();
    }

    public override void hide()
    {
        base.hide();
    }

    public void redraw()
    {
        // The position is set in world space first, then the offset is added in local space.
        transform.position = Proxy.descTipProxy.showPosition;
        transform.localPosition += Proxy.descTipProxy.showOffset;

        labDesc.text = Proxy.descTipProxy.showDesc;
        // The background height follows the wrapped label, plus 22 units.
        bg.height = labDesc.height + 22;
    
    }
}
