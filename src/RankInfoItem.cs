/*
 * Pairs a ranking row model with the list cell that displays it. RankInfoItemVo precomputes
 * display strings: the selected flag from Proxy.rankProxy.userRankId, plus the decoration and
 * level sprite names. RankInfoItem binds its widgets once, copies a vo into them on each
 * updateData, and opens the row's user on click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class RankInfoItemVo
{
    public bool selected;
    public bool myUser;
    public string one;
    public string two;
    public string three;
    public string four;
    public string five;
    public string six;
    public string seven;
    public string uid;
    public string levelBg;

    public RankInfoItemVo(string one, string two, string three, string four, string five,int six,string uid)
    {
        this.one = one;
        this.two = two;
        this.three = three;
        this.four = four;
        this.five = five;
        // selected holds when the rank text equals userRankId as text, so "7" matches 7. This
        // constructor always sets myUser to true.
        this.selected = one == Proxy.rankProxy.userRankId.ToString();
        this.myUser = true;
        // A decoration id of 0 falls back to 1: six=0 gives "userDecorate_1", and six=4 gives
        // "userDecorate_4".
        this.six = string.Format("userDecorate_{0}", six==0?1:six);
        this.uid = uid;
        this.levelBg = string.Format("level_{0}",three);
    }

    public RankInfoItemVo(string one, string two, string three, string four, string five, bool selected,int six,string uid)
    {
        this.one = one;
        this.two = two;
        this.three = three;
        this.four = four;
        this.five = five;
        this.selected = one == Proxy.rankProxy.userRankId.ToString();
        // The selected parameter feeds myUser, which later decides whether the row's widgets are
        // visible. The selected field still comes from the rank comparison.
        this.myUser = selected;
        this.six = string.Format("userDecorate_{0}", six == 0 ? 1 : six);
        this.uid = uid;
        this.levelBg = string.Format("level_{0}", three);
    }
}


[System.Reflection.Obfuscation(Exclude = true)]
public class RankInfoItem : BaseItemRender
{
    public RankInfoItemVo vo;
    bool isInit = false;

    public UILabel one;
    public UILabel two;
    public UILabel three;
    public UILabel four;
    public UILabel five;
    public UILabel seven;
    public UISprite bg;
    public UISprite six;
    public UISprite coinAdd;
    public UISprite Sprite;
    public UISprite levelBg;

    protected virtual void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "one", "two", "three", "four", "five","bg","six", "seven","coinAdd", "Sprite","levelBg" }, string.Empty);
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    private void OnClickItem(GameObject go)
    {
        // Rows without a uid ignore clicks. Otherwise rankProxy.isUser is set before
        // Proxy.userProxy.show opens that user.
        if (string.IsNullOrEmpty(vo.uid))
        {
            return;
        }
        Proxy.rankProxy.isUser = true;
        Proxy.userProxy.show(vo.uid);
    }
    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as RankInfoItemVo;

        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        one.text = vo.one;
        two.text = vo.two;
        three.text = vo.three;
        levelBg.spriteName = vo.levelBg;
        // three ends visible here, but its final state is set again from myUser below. levelBg
        // stays hidden.
        three.gameObject.SetActive(false);
        levelBg.gameObject.SetActive(false);
        three.gameObject.SetActive(true);
        four.text = vo.four;
        five.text = vo.five;
        // Ranks 1 to 3 override the selected background, so a selected row at rank 2 still gets
        // "scendBg".
        bg.spriteName = vo.selected ? "otherShowSelected" : "otherShow";

        // Convert.ToInt32 throws FormatException when column one is not numeric text, and gives 0
        // for null.
        var rank = Convert.ToInt32(vo.one);
        if (rank == 1)
        {
            bg.spriteName = "firstBg";
        }
        else if (rank == 2)
        {
            bg.spriteName = "scendBg";
        }
        else if (rank == 3)
        {
            bg.spriteName = "thirdBg";
        }

        // When myUser is false, the labels, decoration, bg and Sprite are all hidden. seven is
        // hidden in every case.
        one.gameObject.SetActive(vo.myUser);
        two.gameObject.SetActive(vo.myUser);
        three.gameObject.SetActive(vo.myUser);
        four.gameObject.SetActive(vo.myUser);
        five.gameObject.SetActive(vo.myUser);
        six.gameObject.SetActive(vo.myUser);
        bg.gameObject.SetActive(vo.myUser);
        Sprite.gameObject.SetActive(vo.myUser);
        six.spriteName = vo.six;
        seven.gameObject.SetActive(false);
    }
}
