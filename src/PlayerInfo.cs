/*
 * Fills a player summary panel of five labels and three sprites from Model and Proxy state, in one
 * of several layouts. Each public show method binds the fields once through init, activates the
 * object and runs its own redraw, which reads Model.userVo, Model.rankVo or Proxy.rankProxy
 * directly. The army, max and list layouts share one rule: ranks 1 to 3 get a dedicated sprite and
 * hide the numeric rank label.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerInfo : MonoBehaviour
{
    public UILabel one;
    public UILabel two;
    public UILabel three;
    public UILabel four;
    public UILabel five;

    /// <summary>
    /// Lets Utils.setUiItemWithSameName run only once per instance. This holds whether Awake or a
    /// show method reaches init first.
    /// </summary>
    bool isInit = false;

    public UISprite playerInfoSprite;
    public UISprite six;

    public UISprite levelBg;

    protected virtual void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "one", "two", "three", "four", "five", "playerInfoSprite", "six", "levelBg" }, string.Empty);
    }

    private void OnClickItem(GameObject go)
    {
        Debug.Log(string.Empty);
    }
    private void Awake()
    {
        init();
    }
    /// <summary>
    /// Plain layout: only the name and level labels are refreshed, so rank labels keep whatever
    /// they last showed.
    /// </summary>
    public void show()
    {
        init();
        gameObject.SetActive(true);
        redraw();
    }

    public void MaxRankShow()
    {
        init();
        gameObject.SetActive(true);
        redrawMaxRank();
    }

    public void ListRankShow()
    {
        init();
        gameObject.SetActive(true);
        redrawListRank();
    }

    /// <summary>
    /// 军团排行榜
    /// </summary>
    public void ListArmyRankShow()
    {
        init();
        gameObject.SetActive(true);
        redrawArmyListRank();
    }

    public void ListHeroBattleRankShow()
    {
        init();
        gameObject.SetActive(true);
        redrawHeroBattleRank();
    }

    //军团排行榜刷新
    private void redrawArmyListRank()
    {
        // Without army rank data nothing is written, and every label keeps its previous text.
        if (Model.rankVo.myCommonArmyRank != null)
        {
            one.text = Model.rankVo.myCommonArmyRank.rank.ToString();
            four.text = Model.rankVo.myCommonArmyRank.value1.ToString();
            five.text = Model.rankVo.myCommonArmyRank.value2.ToString();
            // The rank is compared as text. Rank 2 gives "rank2" and hides label one; rank 15
            // gives a null sprite name and keeps label one visible.
            playerInfoSprite.spriteName = one.text == "1" ? "rank1" : one.text == "2" ? "rank2" : one.text == "3" ? "rank3" :null;
            if (one.text == "1" || one.text == "2" || one.text == "3")
            {
                one.gameObject.SetActive(false);
            }
            else
            {
                one.gameObject.SetActive(true);
            }
            two.text = Model.rankVo.myCommonArmyRank.name;
            three.text = Model.rankVo.myCommonArmyRank.commanderName;
            levelBg.gameObject.SetActive(false);
            three.gameObject.SetActive(true);
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    private void redraw()
    {
        two.text = Model.userVo.commonUser.name;
        three.text = Model.userVo.commonUser.level.ToString();
    }

    private void redrawMaxRank()
    {
        // Only rank, score and the map name depend on arenaSubRankResponse. The name and level
        // lines below run even when it is null.
        if (Model.rankVo.arenaSubRankResponse != null)
        {
            one.text = Model.rankVo.arenaSubRankResponse.rank.ToString();
            four.text = Model.rankVo.arenaSubRankResponse.score.ToString();
            five.text = BaseData.MAxRankBaseMap[Model.rankVo.arenaSubRankResponse.rankId].Name;
            playerInfoSprite.spriteName = one.text == "1" ? "Text_Rank1_RankListLayer" : one.text == "2" ? "Text_Rank2_RankListLayer" : one.text == "3" ? "Text_Rank3_RankListLayer" :null;
            if (one.text == "1" || one.text == "2" || one.text == "3")
            {
                one.gameObject.SetActive(false);
            }
            else
            {
                one.gameObject.SetActive(true);
            }
        }

        two.text = Model.userVo.commonUser.name;
        three.text = Model.userVo.commonUser.level.ToString();
        // The sprite name is still updated (level 12 gives "level_12"), but levelBg is hidden
        // right after, so label three shows the level as text.
        levelBg.spriteName = string.Format("level_{0}", Model.userVo.commonUser.level);
        levelBg.gameObject.SetActive(false);
        three.gameObject.SetActive(true);
    }

    private void redrawListRank()
    {
        if (Model.rankVo.myCommonArenaRank != null)
        {
            one.text = Model.rankVo.myCommonArenaRank.rank.ToString();
            four.text = Model.rankVo.myCommonArenaRank.value1.ToString();
            // For MAXSCORE rankings, value2 is a key into BaseData.MAxRankBaseMap and its Name is
            // shown. For every other type, value2 is shown as a number.
            if(Proxy.rankProxy.rankType==protocol.RANK_TYPE.MAXSCORE)
            {
                five.text = BaseData.MAxRankBaseMap[Model.rankVo.myCommonArenaRank.value2].Name;
            }
            else
            {
                five.text = Model.rankVo.myCommonArenaRank.value2.ToString();
            }
            // Unlike the army and max layouts, ranks beyond 3 fall back to "rankNormal" rather
            // than a null sprite name.
            playerInfoSprite.spriteName = one.text == "1" ? "rank1" : one.text == "2" ? "rank2" : one.text == "3" ? "rank3" : "rankNormal";
            if (one.text == "1" || one.text == "2" || one.text == "3")
            {
                one.gameObject.SetActive(false);
            }
            else
            {
                one.gameObject.SetActive(true);
            }
        }

        two.text = Model.userVo.commonUser.name;
        three.text = Model.userVo.commonUser.level.ToString();
        // A nameBox of 3 gives "userDecorate_3". Without rank data, six keeps its old sprite.
        if (Model.rankVo.myCommonArenaRank != null)
        {
            six.spriteName = string.Format("userDecorate_{0}", Model.rankVo.myCommonArenaRank.nameBox);
        }
        levelBg.spriteName = string.Format("level_{0}", Model.userVo.commonUser.level);
        levelBg.gameObject.SetActive(false);
        three.gameObject.SetActive(true);
    }

    private void redrawHeroBattleRank()
    {

    }
}
