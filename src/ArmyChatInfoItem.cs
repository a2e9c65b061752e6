/*
 * Renders a plain chat line: show copies layout positions, pivots, colours, text and icon choices
 * from an ArmyChatInfoItemVo onto its widgets. init binds the widgets once and is called from
 * Awake, while show does not call init itself.
 */
using protocol;
using UnityEngine;

public class ArmyChatInfoItem : MonoBehaviour
{
	public UISprite icon;

	public UISprite bgIcon;

	public UISprite blueVip;

	public UISpriteAnimation bgEffect;

	public UITexture pIcon;

	public UILabel labName;

	public UILabel labVip;

	private bool isInit;

	public UISprite bg;

	public UILabel labContent;

	public GameObject vip;

	public GameObject blueVipYear;

	public ArmyChatInfoItem()
		: base()
	{
	}

	protected void init()
	{
		if (!isInit)
		{
			isInit = true;
			initItem();
		}
	}

	protected virtual void initItem()
	{
		Utils.setUiItemWithSameName(this, new string[4]
		{
			"bgIcon",
			"icon",
			"pIcon",
			"bgEffect"
		}, "icon");
		Utils.setUiItemWithSameName(this, new string[2]
		{
			"labName",
			"vip"
		}, string.Empty);
		Utils.setUiItemWithSameName(this, new string[2]
		{
			"labContent",
			"bg"
		}, string.Empty);
		Utils.setUiItemWithSameName(this, new string[1]
		{
			"labVip"
		}, "vip");
	}

	private void Awake()
	{
		init();
	}

	public void show(ArmyChatInfoItemVo vo)
	{
		base.gameObject.SetActive(true);
		labName.pivot = vo.namePivot;
		labContent.text = vo.labContent;
		bg.spriteName = vo.bg;
		// Moving the icon's parent shifts the widgets bound under the icon path together.
		icon.transform.parent.localPosition = vo.iconPosition;
		bg.transform.localPosition = vo.bgPosition;
		labName.transform.localPosition = vo.namePosition;
		labContent.transform.localPosition = vo.contentPosition;
		labName.color = vo.nameColor;
		labContent.color = vo.contentColor;
		// This is set after labContent.text so the height reflects the new text. The background is
		// the label height plus 14; for example, 40 gives 54.
		bg.height = labContent.height + 14;
		labName.text = vo.labName;
		bgIcon.spriteName = vo.bgIcon;
		bgEffect.gameObject.SetActive(vo.showBgEffect);
		bgEffect.namePrefix = vo.bgEffect;
		// The portrait texture and the sprite icon are shown one at a time, and the texture is
		// loaded only when the portrait is shown.
		pIcon.gameObject.SetActive(vo.showPIcon);
		icon.gameObject.SetActive(!vo.showPIcon);
		icon.spriteName = vo.icon;
		if (vo.showPIcon)
		{
			View.ui.setTexture(pIcon, vo.headImage);
		}
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
	}
}
