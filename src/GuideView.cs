/*
 * Guide overlay with two dynamic tip lists, one for zombie tips and one for model tips, plus a
 * fixed set of prop step items found as children of propTips. Awake indexes the prop items by
 * their id and hides them. showProp reveals one by id and ignores unknown ids. hide clears both
 * tip lists but leaves prop items as they are.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引导UI
/// </summary>
public class GuideView : UIBaseView
{
    public DataDynamic zombieTips;
    public DataDynamic modelTips;
    public GameObject propTips;
    Dictionary<int, GuidePropItem> id2GuidePropItem = new Dictionary<int, GuidePropItem>();

    void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[] { "zombieTips", "modelTips", "propTips" });

        zombieTips.init(typeof(GuideZombieItem));
        modelTips.init(typeof(GuideModelItem));

        foreach (Transform trans in propTips.transform)
        {
            GuidePropItem guidePropItem = trans.gameObject.GetComponent<GuidePropItem>();
            // Two children with the same id make Dictionary.Add throw.
            id2GuidePropItem.Add(guidePropItem.id, guidePropItem);
            guidePropItem.gameObject.SetActive(false);
        }
    }
    public override void show()
    {
        base.show();
        redraw();
    }
    public override void hide()
    {
        base.hide();
        zombieTips.clearAll();
        modelTips.clearAll();
    }

    public void addZombieTip(GuideZombieItemVo guideZombieItemVo)
    {
        zombieTips.addData(guideZombieItemVo);
    }
    public void addModelTip(GuideModelItemVo guideModelItemVo)
    {
        modelTips.addData(guideModelItemVo);
    }

    public void showProp(int id)
    {
        var guidePropItem = id2GuidePropItem.ContainsKey(id) ? id2GuidePropItem[id] : null;
        if (guidePropItem != null)
        {
            guidePropItem.show();
        }
    }

    public void redraw()
    {

    }
}
