/*
 * Zombie guide tip whose data carries description text from the guide table, or an empty string if
 * the id has no entry. The renderer shows the text and sizes its background to fit. It finishes
 * after 10 seconds or on a GuideFinish event for its id, and it hides on GuideInterrupt for its
 * id. Finishing hides it and, if the id is not yet complete, records it locally and sends a
 * MarkSetRqst.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GuideZombieItemVo : BaseGuideItemVo
{
    public string showDesc;
    public GuideZombieItemVo(int id, Vector3 showPosition, Vector3 showOffset)
        : base(id, showPosition, showOffset)
    {
        showDesc = BaseData.GuideBaseMap.ContainsKey(id) ? BaseData.GuideBaseMap[id].Content : string.Empty;
    }
}
public class GuideZombieItem : BaseGuideItem
{
    public UISprite bg;
    public UILabel labDesc;

    GuideZombieItemVo guideZombieItemVo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] { "labDesc", "bg" });
    }

    void OnEnable()
    {
        Model.eventManager.addEventListener(BaseEvent.GuideInterrupt, new VelvitroEvent(onGuideInterrupt));
        Model.eventManager.addEventListener(BaseEvent.GuideFinish, new VelvitroEvent(onGuideFinish));
    }
    void OnDisable()
    {
        Model.eventManager.removeEventListener(BaseEvent.GuideInterrupt, new VelvitroEvent(onGuideInterrupt));
        Model.eventManager.removeEventListener(BaseEvent.GuideFinish, new VelvitroEvent(onGuideFinish));
    }

    void onGuideInterrupt(GameEventArgs e)
    {
        int id = (int)e.data;
        if (id != guideZombieItemVo.id)
        {
            return;
        }
        gameObject.SetActive(false);
    }

    void onGuideFinish(GameEventArgs e)
    {
        int id = (int)e.data;
        if (id != guideZombieItemVo.id)
        {
            return;
        }
        finishGuide();
    }

    public override void updateData(object data)
    {
        base.updateData(data);

        init();

        guideZombieItemVo = data as GuideZombieItemVo;
        if (guideZombieItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        labDesc.text = guideZombieItemVo.showDesc;
        // Adds 22 units of padding: a 40-high label gives a 62-high background.
        bg.height = labDesc.height + 22;

        // Each updateData starts another 10-second timer. Unity stops a behaviour's coroutines
        // when its game object is deactivated, so hiding early cancels the pending finish.
        StartCoroutine(delayFinish());
    }

    IEnumerator delayFinish()
    {
        yield return new WaitForSeconds(10);
        finishGuide();
    }

    void finishGuide()
    {
        gameObject.SetActive(false);

        // Checking first keeps repeated finish triggers from sending the same mark twice.
        if (!Model.guideVo.isGuideComplete(guideZombieItemVo.id))
        {
            Model.guideVo.update(guideZombieItemVo.id);
            new MarkSetRqst(guideZombieItemVo.id).send();
        }
    }
}
