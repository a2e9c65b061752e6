/*
 * Lists armies in pages of five in armyGrid, rebuilding armyItems from
 * Model.armyVo.armyMemberInfos on each redraw. Page steps send ArmyListRqst for the page's range,
 * and the search button or Enter sends ArmySearchRqst. While the input is selected, a coroutine
 * also searches as the text changes. Returning from a search clears the input and requests
 * ArmyInfo. The requests only ask for data; the grid is redrawn only through show, redrawBySwitch
 * or redrawBySearch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArmyListPanel : MonoBehaviour 
{
	public DataGroup armyGrid;
	public GameObject createBtn;
    public SwitchComponent switchComponent;
    private bool isInit;
	public List<ArmyItemVo> armyItems = new List<ArmyItemVo>();
    //每页显示的数量
    private static int armyItemsNum = 5;
    /// <summary>
    /// Current page number, starting at 1; show resets it to 1.
    /// </summary>
    private int startInt=1;
    /* 新添加功能 */
    public UIInput inputID;
    public UILabel label; //输入框
    public GameObject searchBtn;
    public GameObject returnBtn;
	private void init()
	{
		if(isInit)
		{
			return;
		}
		isInit = true;
        Utils.addUIItemComponent(this, new string[] { "switchComponent" }, string.Empty);

        Utils.setUiItemWithSameName(this, new string[] {
            "armyGrid","createBtn","switchComponent"
		},string.Empty);
        Utils.setUiItemWithSameName(this, new string[] {
            "searchBtn","inputID","returnBtn"
		},"armySearch");
        Utils.setUiItemWithSameName (this, new string[] {
			"label"
		}, "armySearch/inputID");
        armyGrid.init(armyItems, typeof(ArmyItem));
		UIEventListener.Get(createBtn).onClick=onCreate;
        UIEventListener.Get(searchBtn).onClick=onClickSend;

        switchComponent.NextChange = nextChange;
        switchComponent.PreviewChange = previewChange;
        UIEventListener.Get(returnBtn).onClick=onClickReturn;
        /* 新添加功能 */
        EventDelegate.Add(inputID.onSubmit, onInputInfo);
        UIEventListener.Get(inputID.gameObject).onSelect = process_select_status;
        // Search mode starts off, so only the search button shows until the input is selected.
        returnBtn.SetActive(false);
    }

    /* 新添加功能 */
    private void onClickReturn(GameObject go)
    {
        inputID.value = String.Empty;
        returnBtn.SetActive(false);
        searchBtn.SetActive(true);
        // Stopping by name matches the string-based StartCoroutine below; a stop by method
        // reference would not end that coroutine.
        StopCoroutine("onSumbitSearch");
        new BaseRqst(protocol.MSG.ArmyInfo).send();
    }
    private void process_select_status(GameObject go, bool status)
    {
        if (status)
        {
            returnBtn.SetActive(true);
            searchBtn.SetActive(false);
            // Stops any running search loop first, so selecting the input again never leaves two
            // loops polling.
            StopCoroutine("onSumbitSearch");
            StartCoroutine("onSumbitSearch");
        }
        else
        {
            StopCoroutine("onSumbitSearch");
        }

    }
    private IEnumerator onSumbitSearch()
    {
        string lastInputId=string.Empty;//新添加功能
        while (true)
        {
            // Unchanged or empty text waits two seconds. New text is sent at once and remembered,
            // so each distinct value is searched once per selection.
            if (lastInputId.Equals(inputID.value)||string.IsNullOrEmpty(inputID.value))
            {
               
                yield return new WaitForSeconds(2);
            }
            else
            {
                lastInputId = inputID.value;
                new ArmySearchRqst(inputID.value).send();
            }
        }
    }

    private void nextChange()
    {
        // Pages forward only when the current list holds at least five entries, a full page, e.g.
        // three entries on page 2 leave it on page 2.
        if (Model.armyVo.armyMemberInfos.Count < 5)
        {
            return;
        }
        startInt++;
        // The page's bounds come from its number, e.g. page 2 gives 6 and 10.
        new ArmyListRqst((startInt - 1) * armyItemsNum + 1, startInt * armyItemsNum).send();

    }
    private void previewChange()
    {
        // Page 1 is the floor; going back from it sends nothing.
        if (startInt < 2)
        {
            return;
        }
        startInt--;
        new ArmyListRqst((startInt - 1) * armyItemsNum + 1, startInt * armyItemsNum).send();
    }

    /// <summary>
    /// 回车搜索
    /// </summary>
    private void onInputInfo()
    {
        this.onClickSend(null);
    }
    /// <summary>
    /// 搜索
    /// </summary>
    /// <param name="go"></param>
    private void onClickSend(GameObject go)
    {
        string tempvalue = inputID.value;
        // Empty text sends nothing.
        if (string.IsNullOrEmpty(tempvalue))
        {
            return;

        }
        new ArmySearchRqst(inputID.value).send();
    }
	private void onCreate(GameObject go)
	{
		Proxy.armyTipProxy.show ();
	}
	void Awake()
	{
		this.init ();
	}
	public void show()
	{
        this.init();
        this.gameObject.SetActive(true);
        this.startInt = 1;
		redraw ();
	}
	public void hide()
	{
		this.gameObject.SetActive(false);
	}
	private void redraw()
	{
		redrawArmyList ();
        redrawInt();
	}
    private void redrawInt()
    {
        switchComponent.setNumberLabel(startInt.ToString());
    }
    public void redrawBySwitch()
    {
        redrawArmyList();
        redrawInt();
    }
    public void redrawBySearch()
    {
        redrawArmyList();
    }
    private void redrawArmyList()
    {
        
        armyItems.Clear();
        for (int i = 0; i < Model.armyVo.armyMemberInfos.Count; i++)
        {
            armyItems.Add(new ArmyItemVo(Model.armyVo.armyMemberInfos[i]));
        }
        armyGrid.flushData ();
    }
}
