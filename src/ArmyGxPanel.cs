/*
 * Shows the player's own army: its name, member count, commander name, icon text, level icon and
 * notice, all read from Model.armyVo.myCommonArmy each time show calls redraw. The four edit
 * buttons are shown only when myCommander is 1 or 2, and every click handler checks the same
 * values before opening its tip through Proxy, so other players get a read-only panel. init runs
 * once, from Awake or show, and binds the fields and wires the clicks. show must run after the
 * model is filled, since redraw reads it directly.
 */
using System;
using UnityEngine;

public class ArmyGxPanel : MonoBehaviour
{
    /**军团改名按钮 */

    public GameObject armyGxBtn;
    /**编辑军团公告按钮 */
    public GameObject armyContentBtn;
    /**军团入团设置按钮 */
    public GameObject joinSetBtn;
    /**军团标志文字按钮 */
    public GameObject armyGxTextBtn;
    public GameObject armyContent;
    public GameObject armyGxTitle;
    public GameObject armyGxIcon;
    public UILabel armyGxIconLabel;
    public UILabel armyGxTitleLabel;
    public UILabel armyContentLabel;
    public UILabel armyMenberNumLabel;
    public UILabel armyNameLabel;
    public UISprite levelIcon;
    /// <summary>
    /// Guards init so binding and click wiring happen once, whether Awake or show comes first.
    /// </summary>
    private bool isInit;
    // Use this for initialization
    private void init()
    {
        if (isInit) { return; }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] {
            "armyGxBtn", "armyContentBtn", "joinSetBtn","armyNameLabel","armyGxTextBtn","armyContent","armyGxTitle","armyGxIcon"
        }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] {
            "armyMenberNumLabel"
        }, "armyGxTitle");
        Utils.setUiItemWithSameName(this, new string[] {
            "armyGxIconLabel","levelIcon"
        }, "armyGxIcon");
        Utils.setUiItemWithSameName(this, new string[] {
            "armyGxTitleLabel"
        }, "armyGxTitle");
        Utils.setUiItemWithSameName(this, new string[] {
            "armyContentLabel"
        }, "armyContent");
        // The title, notice and icon areas reuse the button handlers, so tapping the army title
        // acts like the rename button and tapping the notice acts like the notice button.
        UIEventListener.Get(this.armyGxBtn).onClick = onClickGx;
        UIEventListener.Get(this.armyContentBtn).onClick = onClickContent;
        UIEventListener.Get(this.joinSetBtn).onClick = onClickJoinSet;
        UIEventListener.Get(this.armyGxTextBtn).onClick = onClickIconSet;
        UIEventListener.Get(this.armyGxTitle).onClick = onClickGx;
        UIEventListener.Get(this.armyContent).onClick = onClickContent;
        UIEventListener.Get(this.armyGxIcon).onClick = onClickIconSet;
    }

    /**设置军团标志文字 */
    private void onClickIconSet(GameObject go)
    {
        if (Model.armyVo.myCommander != 1 && Model.armyVo.myCommander != 2) { return; }
        // Icon text can only be set when the army has an icon; redraw also hides this button when
        // icon is 0.
        if (Model.armyVo.myCommonArmy.icon == 0) { return; }
        //设置军团label
        //打开设置军团label面板
        Proxy.armyNameJunLingTipProxy.show();

    }
    /**设置入团要求 */
    private void onClickJoinSet(GameObject go)
    {
        if (Model.armyVo.myCommander != 1 && Model.armyVo.myCommander != 2) { return; }
        //打开设置军团入团要求面板
        Proxy.armyJoinSetTipProxy.show();
    }
    /**公告设置 */
    private void onClickContent(GameObject go)
    {
        if (Model.armyVo.myCommander != 1 && Model.armyVo.myCommander != 2) { return; }
        // Prefills the notice editor with the text on screen; when no notice is set, this is the
        // placeholder line written by redraw.
        Proxy.armyGxTipProxy.inputText = armyContentLabel.text;
        Proxy.armyGxTipProxy.show();
    }
    /**军团改名 */
    private void onClickGx(GameObject go)
    {
        if (Model.armyVo.myCommander != 1 && Model.armyVo.myCommander != 2) { return; }
        Proxy.armyNameTipProxy.show();
    }


    void Awake()
    {
        this.init();
    }

    /**显示 */
    public void show()
    {
        this.init();
        this.gameObject.SetActive(true);
        redraw();
    }
    /**重绘 */
    private void redraw()
    {
        if (Model.armyVo.myCommander == 1 || Model.armyVo.myCommander == 2)
        {
            this.armyGxBtn.SetActive(true);
            this.armyContentBtn.SetActive(true);
            this.joinSetBtn.SetActive(true);
            this.armyGxTextBtn.SetActive(true);
        }
        else
        {
            this.armyGxBtn.SetActive(false);
            this.armyContentBtn.SetActive(false);
            this.joinSetBtn.SetActive(false);
            this.armyGxTextBtn.SetActive(false);
        }
        //设置军团标题
        armyGxTitleLabel.text = Model.armyVo.myCommonArmy.name;
        //设置团长军团人数
        armyMenberNumLabel.text = Model.armyVo.myCommonArmy.num + "/50";
        //设置团长名字
        armyNameLabel.text = Model.armyVo.myCommonArmy.commanderName;
        //设置军团icon内文字
        if (string.IsNullOrEmpty(Model.armyVo.myCommonArmy.iconText))
        {
            // Without icon text, the first character of the army name is used, e.g. a name
            // starting with A gives "A".
            armyGxIconLabel.text = Model.armyVo.myCommonArmy.name[0].ToString();
        }
        else
        {
            armyGxIconLabel.text = Model.armyVo.myCommonArmy.iconText;
        }
        //设置无军团标志
        if (Model.armyVo.myCommonArmy.icon == 0)
        {
            armyGxIconLabel.text = "无";
            this.armyGxTextBtn.SetActive(false);
        }
        //设置军团公告
        if (String.IsNullOrEmpty(Model.armyVo.myCommonArmy.notice))
        {
            armyContentLabel.text = "这个族长很懒，懒到公告都没写！";
        }
        else
        {
            armyContentLabel.text = Model.armyVo.myCommonArmy.notice;
        }
        //设置军队等级图标
        levelIcon.spriteName = String.Format("army_icon{0}", Model.armyVo.myCommonArmy.icon);
    }
    /**隐藏 */
    public void hide()
    {
        this.gameObject.SetActive(false);
    }

}
