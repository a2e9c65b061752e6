/*
 * Item display for the purchase dialog. On update it hides itself for data that is not a
 * ShopTipPropItemVo, and shows the owned-count label only when showHad is set.
 */
using UnityEngine;

public class ShopTipPropItem : BasePropItem
{
    public ShopTipPropItem()
    {

    }
	
	public override void updateData(object data)
	{
		base.updateData(data);

        init();
		var vo = data as ShopTipPropItemVo;
		if(vo == null)
		{
			gameObject.SetActive(false);
			return;
		}		
        gameObject.SetActive(true);
        labHad.gameObject.SetActive(vo.showHad);
	}
}
