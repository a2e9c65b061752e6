/*
 * Shows the player's achievement level card: the level, progress within the current level band,
 * the rank, and the next claimable level reward with its gold and coin amounts. All of it is read
 * from Proxy.achievement2Proxy and BaseData.AchievementLevelBaseMap. init binds the UI fields once
 * and hooks the claim button. show and Achievement2Proxy both call redraw after the proxy values
 * change. The claim button sends a request, and Achievement2Proxy handles the reply.
 */
using UnityEngine;
public class Achievement2InfoPanel : MonoBehaviour
{
    private bool isInit;
    public UISprite progressBar;
    public UILabel title1;
    public UILabel title2;
    public UILabel title3;
    public UILabel title4;
    public GameObject btnGet;
    public GameObject btnUnget;
    public UISprite icon1;
    public UISprite icon;
    public UILabel iconNum;
    public UILabel iconNum1;
    /// <summary>
    /// Guarded by isInit because both Awake and show call it; show runs it before activating the
    /// object, so the fields are bound even if Awake has not run yet.
    /// </summary>
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new[] { "title1", "title2", "title3", "title4" }, "titleGrid");
        Utils.setUiItemWithSameName(this, new[] { "btnGet", "btnUnget" }, string.Empty);
        Utils.setUiItemWithSameName(this, new[] { "progressBar" }, "progress");
        Utils.setUiItemWithSameName(this, new[] { "iconNum", "icon" }, "moneyGrid/rewardItem");
        Utils.setUiItemWithSameName(this, new[] { "iconNum1", "icon1" }, "moneyGrid/rewardItem1");
        UIEventListener.Get(btnGet).onClick = onClick;
    }

    private void onClick(GameObject go)
    {
        // Claims the reward at achievementLevelId, the next unclaimed level entry, which need not
        // be the player's current level.
        new AchievementLevelAwardRqst(Proxy.achievement2Proxy.achievementLevelId).send();
    }

    void Awake()
    {
        init();
    }

    
    public void show()
    {
        init();
        gameObject.SetActive(true);
        // Both buttons start hidden, and redrawTheTitle turns exactly one of them back on.
        btnGet.SetActive(false);
        btnUnget.SetActive(false);
        redraw();
    }

    public void redraw()
    {
        redrawTheTitle();
        redrawTheProgressBar();
        redrawTheMoneyGrid();

    }

    private void redrawTheMoneyGrid()
    {
        iconNum.text = BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementLevelId].Gold.ToString();
        iconNum1.text = BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementLevelId].Coin.ToString();
    }

    private void redrawTheProgressBar()
    {
        // The band starts at the previous level entry's Score, or at 0 for the first entry. With
        // Score 100 at id 1, Score 250 at id 2 and achievementPlayerLevelId 2, the band is 150
        // wide, so a count of 75 fills half the bar.
        var startScore = Proxy.achievement2Proxy.achievementPlayerLevelId - 1 <= 0 ? 0 :BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementPlayerLevelId-1].Score;
        // Held as a float so that count / gapScore below gives a fraction rather than an integer
        // quotient.
        float gapScore = BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementPlayerLevelId].Score - startScore;
        progressBar.fillAmount = Proxy.achievement2Proxy.count / gapScore;
    }

    private void redrawTheTitle()
    {
        var startScore = Proxy.achievement2Proxy.achievementPlayerLevelId - 1 <= 0 ? 0 : BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementPlayerLevelId - 1].Score;
        float gapScore = BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementPlayerLevelId].Score - startScore;
        title1.text = Proxy.achievement2Proxy.PlayerLevel.ToString();
        Debug.Log(Proxy.achievement2Proxy.achievementPlayerLevelId);
        title2.text = string.Format("{0}/{1}", Proxy.achievement2Proxy.count, gapScore);
        title3.text = Proxy.achievement2Proxy.Rank <= 0 ? "未上榜" :Proxy.achievement2Proxy.Rank.ToString();
        title4.text = string.Format("{0}级奖励", BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementLevelId].Lv);

        // The claim button appears once the player's level reaches the reward level's Lv;
        // otherwise the unclaimable button shows.
        if (BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementLevelId].Lv <= Proxy.achievement2Proxy.PlayerLevel)
        {
            btnGet.SetActive(true);
            btnUnget.SetActive(false);
        }
        else
        {
            btnUnget.SetActive(true);
            btnGet.SetActive(false);
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
