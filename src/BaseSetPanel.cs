/*
 * Drives a settings panel for key bindings, sound and music, and a fullscreen flag, all read from
 * and written to Model.battleSetVo. show prepares the custom settings and redraws, and each redraw
 * rebuilds the grids from enum values. Apply and Sure both go through onSetSuccess, which saves
 * only when every key is bound. The pending key selection lives on Proxy.battleSetProxy and is
 * cleared on show, on a panel click, on default and after a save.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseSetPanel : MonoBehaviour
{
    public GameObject btnDefault;
    public GameObject btnApply;
    public GameObject btnSure;
    public GameObject fullscreen;
    public GameObject fullscreenSelect;
    public DataGroup keyGrid;
    public DataGroup audioGrid;

    private bool isInit = false;
    public List<BattleSetKeyItemVo> keyList = new List<BattleSetKeyItemVo>();
    public List<BattleSetAudioItemVo> audioList = new List<BattleSetAudioItemVo>();

    public BaseSetPanel() { }

    protected void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        initItem();
    }

    protected virtual void initItem()
    {
        Utils.setUiItemWithSameName(this, new[] { "btnClose", "keyGrid", "audioGrid", "btnDefault", "btnApply", "btnSure", "fullscreen" }, string.Empty);
        Utils.setUiItemWithSameName(this, new[] { "fullscreenSelect" }, "fullscreen");
        // The grids keep these same list objects; the redraw methods clear and refill them in
        // place and then call flushData without arguments.
        keyGrid.init(keyList, typeof(BattleSetKeyItem));
        audioGrid.init(audioList, typeof(BattleSetAudioItem));
        fullscreen.SetActive(false);
        UIEventListener.Get(fullscreen).onClick = onClickFullscreen;
        UIEventListener.Get(btnDefault).onClick = onClickDefault;
        UIEventListener.Get(btnApply).onClick = onClickApply;
        UIEventListener.Get(btnSure).onClick = onClickSure;
        UIEventListener.Get(this.gameObject).onClick = onClickPanel;
    }

    private void onClickFullscreen(GameObject go)
    {
        Model.battleSetVo.isFullscreen = !Model.battleSetVo.isFullscreen;
        redrawFullscreen();
    }

    /// <summary>
    /// A click on the panel itself clears the pending key selection and redraws only the key grid.
    /// </summary>
    private void onClickPanel(GameObject go)
    {
        Proxy.battleSetProxy.selectedKeyEnum = BattleKeyEnum.none;
        redrawKeyGrid();
    }

    private void onClickDefault(GameObject go)
    {
        Model.battleSetVo.clearCustom();
        Proxy.battleSetProxy.selectedKeyEnum = BattleKeyEnum.none;
        redraw();
    }

    private void onClickApply(GameObject go)
    {
        onSetSuccess();
    }

    protected virtual void onClickSure(GameObject go)
    {
        onSetSuccess();
    }

    /// <summary>
    /// While any key is unbound this shows a text tip and returns without saving; otherwise it
    /// saves, shows a tip, clears the selection, redraws and resets the scene music.
    /// </summary>
    protected virtual void onSetSuccess()
    {
        if (Model.battleSetVo.hasKeyNotSet())
        {
            Proxy.textTipProxy.addText("还有功能未设置按键！");
            return;
        }
        Model.battleSetVo.saveCustom();
        Proxy.textTipProxy.addText("设置成功！");
        Proxy.battleSetProxy.selectedKeyEnum = BattleKeyEnum.none;
        redraw();
        View.scene.resetMusic();
    }

    private void Awake()
    {
        init();
    }

    public void show()
    {
        init();
        gameObject.SetActive(true);
        Proxy.battleSetProxy.selectedKeyEnum = BattleKeyEnum.none;

        // initCustom runs on every show, before redraw reads Model.battleSetVo.
        Model.battleSetVo.initCustom();
        redraw();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void redraw()
    {
        redrawKeyGrid();
        redrawAudioGrid();
        redrawFullscreen();
    }

    public void redrawKeyGrid()
    {
        keyList.Clear();
        // Every BattleKeyEnum value except none gets one item, in the order Enum.GetValues returns
        // them, which is sorted by underlying value.
        foreach (BattleKeyEnum keyEnum in Enum.GetValues(typeof(BattleKeyEnum)))
        {
            if (keyEnum == BattleKeyEnum.none)
            {
                continue;
            }
            keyList.Add(new BattleSetKeyItemVo(keyEnum, this));
        }
        keyGrid.flushData();
    }

    private void redrawAudioGrid()
    {
        audioList.Clear();
        audioList.Add(new BattleSetAudioItemVo(BattleAudioEnum.sound));
        audioList.Add(new BattleSetAudioItemVo(BattleAudioEnum.music));
        audioGrid.flushData();
    }

    private void redrawFullscreen()
    {
        fullscreenSelect.SetActive(Model.battleSetVo.isFullscreen);
    }
}
