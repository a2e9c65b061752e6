/*
 * Level and experience bar data and view: UserItemVo turns current and max experience into a fill
 * fraction and label text, and UserItem writes them to its level label, experience label and fill
 * tween.
 */
using UnityEngine;
using protocol;

public class UserItemVo : BaseUserItemVo
{
    public string labLevel;
    public string labExp;
    public float expPercent;
    public UserItemVo()
    {
    }
    public UserItemVo(CommonUser commonUser)
        : base(commonUser)
    {
    }

    protected void initUser(int currentExp, int maxExp, int level)
    {
        // A maxExp of -1 marks the top level, with a full bar and fixed text; otherwise 30 of 120
        // gives 0.25 and "30/120", and the float cast stops the division from truncating to 0.
        expPercent = maxExp == -1 ? 1 : (float)currentExp / maxExp;
        labExp = maxExp == -1 ? "已达最高级" : string.Format("{0}/{1}", currentExp, maxExp);
        labLevel = level.ToString();
    }
}

public class UserItem : BaseUserItem
{
    public UILabel labLevel;
    public UILabel labExp;
    public TweenLoopFill exp;
    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labLevel"
        }, "level");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "exp",
            "labExp"
        }, "exp");
    }
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        UserItemVo userItemVo = data as UserItemVo;
        // A null or other data type hides the item.
        if (userItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labLevel.text = userItemVo.labLevel;
        // Passes the fraction to the fill tween as its end value instead of setting the fill
        // directly.
        exp.setEndValue(userItemVo.expPercent);
        labExp.text = userItemVo.labExp;
    }
}
