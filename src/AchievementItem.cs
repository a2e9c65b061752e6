/*
 * Renders one row of the first achievement screen and sends the claim request from it. updateData
 * shows at most one row per achievement type. A claimed row is hidden without taking its type. The
 * first unclaimed row of a type adds that type to Proxy.achievementProxy.mType, so later rows of
 * the same type hide. A row whose type matches Proxy.achievementProxy.type blinks its progress
 * text through the load coroutine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Timers;

public class AchievementItem : BaseItemRender
{
    public UISprite getSprite;
    public UISprite rewardSprite;
    public UISprite rewardBigSprite;
    public UILabel goldNumLabel;
    public UILabel titleLabel;
    public UILabel decLabel;
    public GameObject btnGet;
    public AchievementItemVo vo;
    private bool isInit;

    protected virtual void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new[] { "getSprite", "rewardSprite", "rewardBigSprite", "goldNumLabel", "titleLabel", "decLabel", "btnGet" }, string.Empty);
        UIEventListener.Get(btnGet).onClick = onAchievementReward;
    }

    private void onAchievementReward(GameObject go)
    {
        // Records the claimed type so the next row of that type blinks when the list is rebuilt,
        // and flags the local entry as claimed before the request goes out.
        Proxy.achievementProxy.type = vo.type;
        Proxy.achievementProxy.commonAchievementList.Find((x) => x.achievementId == vo.id).rewardState = true;
        new AchievementRewardRqst(vo.id).send();
    }

    private IEnumerator load()
    {
        // Three cycles of 0.2 s per colour, about 1.2 s in all, ending on the second colour.
        for (var i = 0; i < 3; i++)
        {
            decLabel.text = string.Format("[c8907a]{0}[-]  [4eb918]( {1}/{2} )[-]", vo.Dec, vo.currentGoalNum, vo.GoalNum);
            yield return new WaitForSeconds(0.2f);
            decLabel.text = string.Format("[c8907a]{0}[-]  [729de8]( {1}/{2} )[-]", vo.Dec, vo.currentGoalNum, vo.GoalNum);
            yield return new WaitForSeconds(0.2f);
        }
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as AchievementItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        decLabel.text = string.Format("[c8907a]{0}[-]  [4eb918]( {1}/{2} )[-]", vo.Dec, vo.currentGoalNum, vo.GoalNum);
        goldNumLabel.text = vo.Num.ToString();
        titleLabel.text = vo.Name;
        rewardSprite.spriteName = string.Format("s_{0}", vo.Mtype);
        rewardBigSprite.spriteName = string.Format("s_{0}", vo.Mtype);
        // Relies on AchievementView clearing mType before each rebuild, and which row shows for a
        // type follows the order in which updateData is called.
        if (vo.rewardState || Proxy.achievementProxy.mType.Contains(vo.type))
        {
            gameObject.SetActive(false);
            vo.isGet = false;
        }
        else if (vo.currentGoalNum >= vo.GoalNum)
        {
            btnGet.SetActive(true);
            getSprite.gameObject.SetActive(false);
            Proxy.achievementProxy.mType.Add(vo.type);
            vo.isGet = true;

            if (vo.type == Proxy.achievementProxy.type)
            {
                StartCoroutine(load());
            }
        }
        else if (vo.currentGoalNum < vo.GoalNum)
        {
            btnGet.SetActive(false);
            getSprite.spriteName = "unget";
            Proxy.achievementProxy.mType.Add(vo.type);
            vo.isGet = false;

            if (vo.type == Proxy.achievementProxy.type)
            {
                StartCoroutine(load());
            }
        }

    }
}
