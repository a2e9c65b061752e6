/*
 * Tip row that binds its background sprite and label once, on Awake. When shown, it copies an
 * ArmyTipItemVo's text and sprite name into them.
 */
using UnityEngine;

public class ArmyTipItem : MonoBehaviour
{
    public UISprite armyTipBg;
    public UILabel armyTipLabel;
    public bool isInit;

    protected void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        initItem();
    }

    /// <summary>
    /// Virtual so that subclasses can bind more children; it runs only once, behind the isInit
    /// guard.
    /// </summary>
    protected virtual void initItem()
    {
        Utils.setUiItemWithSameName(this, new string[] { "armyTipBg", "armyTipLabel" });
    }

    private void Awake()
    {
        init();
    }

    public void show(ArmyTipItemVo vo)
    {
        gameObject.SetActive(true);
        armyTipLabel.text = vo.label;
        armyTipBg.spriteName = vo.color;
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
