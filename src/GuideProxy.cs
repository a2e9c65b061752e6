/*
 * Drives the in-game guides. On init it maps each battle type to a guide id, shows the view, and
 * subscribes to login, mark-set and guide events. Completed guide ids live in Model.guideVo, which
 * is filled at login and extended on each mark-set response; start events are dropped for ids
 * already complete. Prop guide steps register target objects by id, and tryFinishPropGuide walks
 * them in order 0, 1, 2 until a gap. It then marks guide 12 complete and sends a MarkSetRqst for
 * it.
 */
using protocol;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引导proxy
/// </summary>
public class GuideProxy : UIProxy<GuideView>
{
    Dictionary<protocol.BATTLE_TYPE, int> battleType2GuideId = new Dictionary<protocol.BATTLE_TYPE, int>();
    Dictionary<int, GuideGameObjectVo> id2GuideGameObjectVo = new Dictionary<int, GuideGameObjectVo>();

    protected override void init()
    {
        base.init();

        battleType2GuideId.Clear();
        foreach (GuideBaseVo guideBaseVo in BaseData.GuideBaseMap.Values)
        {
            protocol.BATTLE_TYPE battleType = (protocol.BATTLE_TYPE)guideBaseVo.Value;
            // Only the first guide found for each battle type is kept and later ones with the same
            // Value are ignored, so the winner depends on the enumeration order of GuideBaseMap.
            if (!battleType2GuideId.ContainsKey(battleType))
            {
                battleType2GuideId.Add(battleType, guideBaseVo.Id);
            }
        }

        show();

        MsgManager.Instance.addEventListener(MSG.Login, onLogin);
        MsgManager.Instance.addEventListener(MSG.MarkSet, onMarkSet);

        Model.eventManager.addEventListener(BaseEvent.GuideZombieStart, onGuideZombieStart);
        Model.eventManager.addEventListener(BaseEvent.GuideModelStart, onGuideModelStart);
        Model.eventManager.addEventListener(BaseEvent.GuideGameObject, onGuideGameObject);
    }

    void onLogin(GameEventArgs e)
    {
        protocol.LoginResponse loginResponse = (e.data as protocol.Message).response.loginResponse;
        Model.guideVo.update(loginResponse.commonMarkList);
    }
    void onMarkSet(GameEventArgs e)
    {
        protocol.MarkSetResponse markSetResponse = (e.data as protocol.Message).response.markSetResponse;
        Model.guideVo.update(markSetResponse.key);
    }

    void onGuideZombieStart(GameEventArgs e)
    {
        GuideZombieItemVo guideZombieItemVo = e.data as GuideZombieItemVo;

        if (Model.guideVo.isGuideComplete(guideZombieItemVo.id))
        {
            return;
        }

        view.addZombieTip(guideZombieItemVo);
    }
    void onGuideModelStart(GameEventArgs e)
    {
        GuideModelItemVo guideModelItemVo = e.data as GuideModelItemVo;

        if (Model.guideVo.isGuideComplete(guideModelItemVo.id))
        {
            return;
        }

        view.addModelTip(guideModelItemVo);
    }
    void onGuideGameObject(GameEventArgs e)
    {
        GuideGameObjectVo guideGameObjectVo = e.data as GuideGameObjectVo;
        // A later registration with the same id replaces the earlier object, so the most recently
        // rendered target is the one notified.
        if (id2GuideGameObjectVo.ContainsKey(guideGameObjectVo.id))
        {
            id2GuideGameObjectVo[guideGameObjectVo.id] = guideGameObjectVo;
        }
        else
        {
            id2GuideGameObjectVo.Add(guideGameObjectVo.id, guideGameObjectVo);
        }

        // Only step 0 opens the prop guide; later steps are shown one at a time by
        // tryFinishPropGuide.
        if (showPropGuide() && guideGameObjectVo.id == 0)
        {
            view.showProp(guideGameObjectVo.id);
        }
    }

    public GuideGameObjectVo getGuideGameObjectVo(int id)
    {
        return id2GuideGameObjectVo.ContainsKey(id) ? id2GuideGameObjectVo[id] : null;
    }
    public int getGuideId(protocol.BATTLE_TYPE battleType)
    {
        return battleType2GuideId.ContainsKey(battleType) ? battleType2GuideId[battleType] : 0;
    }
    public bool getForce(int id)
    {
        return BaseData.GuideBaseMap.ContainsKey(id) ? BaseData.GuideBaseMap[id].Force != 0 : false;
    }
    public bool showPropGuide()
    {
        return !Model.guideVo.isGuideComplete(12)//没最终完成这个后面的跳过
             && Model.userVo.commonUser.level >= 2//开放等级2
             && !Model.userVo.isEquip(ITEM_TYPE.TOOL, 18);
    }

    public void tryFinishPropGuide(int id)
    {
        // Example: finishing step 0 looks for step 1. If step 1 has registered, it is shown;
        // otherwise guide 12 is marked complete.
        int targetId = id + 1;

        if (getGuideGameObjectVo(targetId) == null)
        {
            Model.guideVo.update(12);
            new MarkSetRqst(12).send();
        }
        else
        {
            view.showProp(targetId);
        }
    }
}
