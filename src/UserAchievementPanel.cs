using UnityEngine;

/// <summary>
/// Achievement summary on the profile screen, for the player being viewed: achievement level,
/// points inside the level, rank and the next reward level, as UserProxy keeps them from the
/// AchievementLevelList reply. Laid out like Achievement2InfoPanel, without its claim button.
/// </summary>
public class UserAchievementPanel : MonoBehaviour
{
    public UILabel title1;
    public UILabel title2;
    public UILabel title3;
    public UILabel title4;
    private bool isInit;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new[] { "title1", "title2", "title3", "title4" }, "titleGrid");
    }

    void Awake()
    {
        init();
    }

    public void show()
    {
        init();
        gameObject.SetActive(true);
        redraw();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void redraw()
    {
        title1.text = Proxy.userProxy.achievementPlayerLevel.ToString();
        title2.text = Proxy.userProxy.achievementCount.ToString();
        // A rank of zero or below means unranked.
        title3.text = Proxy.userProxy.achievementRank <= 0 ? "未上榜" : Proxy.userProxy.achievementRank.ToString();
        title4.text = string.Format("{0}级奖励", BaseData.AchievementLevelBaseMap[Proxy.userProxy.achievementLevelId].Lv);
    }
}
