/*
 * Model guide tip whose data adds a force flag, read from the guide table at construction. The
 * renderer enables its box colliders only for forced guides. While active it listens for
 * GuideInterrupt and hides itself when the interrupted id matches its own.
 */
using UnityEngine;
public class GuideModelItemVo : BaseGuideItemVo
{
    public bool isForce;
    public GuideModelItemVo(int id, Vector3 showPosition, Vector3 showOffset)
        : base(id, showPosition, showOffset)
    {
        isForce = Proxy.guideProxy.getForce(id);
    }
}
public class GuideModelItem : BaseGuideItem
{
    GuideModelItemVo guideModelItemVo;

    void OnEnable()
    {
        Model.eventManager.addEventListener(BaseEvent.GuideInterrupt, new VelvitroEvent(onGuideInterrupt));
    }
    void OnDisable()
    {
        Model.eventManager.removeEventListener(BaseEvent.GuideInterrupt, new VelvitroEvent(onGuideInterrupt));
    }

    void onGuideInterrupt(GameEventArgs e)
    {
        // The event data must be a boxed int, and guideModelItemVo must already have been set by
        // updateData when an interrupt arrives.
        int id = (int)e.data;
        if (id != guideModelItemVo.id)
        {
            return;
        }
        gameObject.SetActive(false);
    }
    public override void updateData(object data)
    {
        base.updateData(data);

        init();

        guideModelItemVo = data as GuideModelItemVo;
        if (guideModelItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        var boxColliders = GetComponents<BoxCollider>();
        for (int i = 0; i < boxColliders.Length; i++)
        {
            boxColliders[i].enabled = guideModelItemVo.isForce;
        }
    }
}
