/*
 * Runs the friend window: a tab strip, two collapsible lists (friends and army) inside one scroll
 * table, and a search box. The selected tab name lives in Proxy.friendTipProxy.selectedTabIndex.
 * redrawTab rebuilds the tab strip from that name and then sends the request or event that fetches
 * the tab's data. The public redraw methods rebuild friendList or armyList from Model.friendVo and
 * flush the DataGroup bound to that list. isSearchList marks that the next addFriend redraw should
 * search by the typed ID and that rows should use the search look; redrawFriendAdd clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;
using System;
using System.Linq;

public class BattlePrepareFriendPanel : MonoBehaviour
{
    /// <summary>
    /// Backing lists handed to the DataGroups in init; they are cleared and refilled in place
    /// before flushData, so each grid keeps the same list object.
    /// </summary>
    public  List<BattlePrepareFriendTabItemVo> tabList = new List<BattlePrepareFriendTabItemVo>();
    public  List<BattlePrepareFriendItemVo> friendList = new List<BattlePrepareFriendItemVo>();
    public List<BattlePrepareFriendItemVo> armyList = new List<BattlePrepareFriendItemVo>();

    public GameObject btnArmy;
    public GameObject btnFriend;
    public GameObject notFriendShow;
    public GameObject btnSearch;
    public GameObject tip;

    public UIScrollView friendItems;
    public UITable friendTable;
    public DataGroup friendGrid;
    public DataGroup tabGrid;
    public DataGroup armyGrid;
    public UISprite friendTab;
    public UISprite armyTab;
    public UISprite bg;

    public UILabel friendNumLabel;
    public UILabel armyNumLabel;
    public UILabel lab;

    public UILabel tipLabel;
    public UIInput inputID;

    /// <summary>
    /// Guards init so the lookups and handler wiring run once, whether Awake or show comes first.
    /// </summary>
    bool isInit;

    /// <summary>
    /// Expanded flags for the friend and army sections; both start true, and each header click
    /// flips one of them.
    /// </summary>
    bool showFriend;

    bool showArmy;

    /// <summary>
    /// Set by the search handlers and read by redrawTabInfo and by each friend row when it is
    /// bound; cleared by redrawFriendAdd, onClickReturn and process_select_status.
    /// </summary>
    public bool isSearchList = false;

    public GameObject searchBtn;


    public GameObject returnBtn;

    /// <summary>
    /// Placeholder text of the input, captured once in init so that redrawDefaultInput can restore
    /// it after a search.
    /// </summary>
    string DefaultInputValue;

    void init()
    {
        if (isInit) return;
        isInit = true;

        // Every field used further down, such as tabGrid, friendTab, inputID, searchBtn and
        // returnBtn, must be filled by these lookups before the grids and handlers are wired.
        Utils.setUiItemWithSameName(this, new string[] { "friendGrid", "btnFriend", "armyGrid", "btnArmy", "btnSearch" },
            "friendItems/friendTable");
        Utils.setUiItemWithSameName(this, new string[] { "bg" },
           "friendItems/friendTable/btnFriend");
        Utils.setUiItemWithSameName(this, new string[] { "friendTable" },
            "friendItems");

        Utils.setUiItemWithSameName(this, new string[] { "friendItems","notFriendShow","tip"}, string.Empty);

        Utils.setUiItemWithSameName(this, new string[] { "tipLabel" },
            "tip");

        Utils.setUiItemWithSameName(this, new string[] { "tabGrid" },
            "tab");
        Utils.setUiItemWithSameName(this, new string[] { "friendTab", "friendNumLabel" ,"lab"},
            "friendItems/friendTable/btnFriend");
        Utils.setUiItemWithSameName(this, new string[] { "armyTab", "armyNumLabel" },
            "friendItems/friendTable/btnArmy");

        Utils.setUiItemWithSameName(this, new string[] { "searchBtn","returnBtn" },
           "FriendSearch");

        Utils.setUiItemWithSameName(this, new string[] { "inputID" },
          "FriendSearch");

        // Each grid is bound to its list and to the row class that renders it; army rows reuse
        // BattlePrepareFriendItem.
        tabGrid.init(tabList, typeof(BattlePrepareFriendTabItem));
        friendGrid.init(friendList, typeof(BattlePrepareFriendItem));
        armyGrid.init(armyList, typeof(BattlePrepareFriendItem));
        // Both sections start expanded, so both arrow sprites begin rotated by -90 degrees.
        showFriend = true;
        showFriendListTab(friendGrid.gameObject, friendTab, showFriend);
        showArmy = true;
        showFriendListTab(armyGrid.gameObject, armyTab, showArmy);

        DefaultInputValue = inputID.label.text;
        // Submitting the input runs the same steps as the search button.
        EventDelegate.Add(inputID.onSubmit, onClickApplyFriendTest);

        UIEventListener.Get(btnFriend).onClick = onClickFriend;
        UIEventListener.Get(searchBtn).onClick = onClickApplyFriend;
        UIEventListener.Get(returnBtn).onClick = onClickReturn;
        UIEventListener.Get(btnArmy).onClick = onClickArmy;
        // The return button stays hidden until process_select_status shows it for a search.
        returnBtn.SetActive(false);
    }

    /// <summary>
    /// Deactivating and then reactivating bg and friendTab runs their disable and enable callbacks
    /// again.
    /// </summary>
    public void ResetBtnFriend()
    {
        bg.gameObject.SetActive(false);
        bg.gameObject.SetActive(true);
        friendTab.gameObject.SetActive(false);
        friendTab.gameObject.SetActive(true);
    }


    void onClickReturn(GameObject go)
    {
        // StopCoroutine with a string only stops coroutines started with that same string, which
        // is how process_select_status starts this one.
        StopCoroutine("onSumbitSearch");
        isSearchList = false;
        inputID.value = string.Empty ;
        // selectedTabIndex is left unchanged, so the current tab redraws outside search mode.
        redrawTab();
        returnBtn.SetActive(false);
        searchBtn.SetActive(true);
    }

    /// <summary>
    /// True hides the search button and starts the polling search; false stops the polling and
    /// leaves search mode.
    /// </summary>
    void process_select_status(GameObject go, bool status)
    {
        if (status == true)
        {
            Debug.Log(status + "this status is true");
            returnBtn.SetActive(true);
            searchBtn.SetActive(false);
            StartCoroutine("onSumbitSearch");
        }
        else
        {
            Debug.Log(status + "this status is false ");
            StopCoroutine("onSumbitSearch");
            isSearchList = false;
        }
    }
    /// <summary>
    /// Each pass forces search mode and the addFriend tab, then redraws only when the input changed
    /// and is not empty, and otherwise waits two seconds. Typing 123 triggers one search; while the
    /// text stays 123, later passes just wait.
    /// </summary>
    IEnumerator onSumbitSearch()
    {
        var lastValue = string.Empty;
        while (true)
        {
            isSearchList = true;           
            if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
            {
                Proxy.friendTipProxy.selectedTabIndex = "addFriend";            
            }
            else
            {
                Proxy.friendTipProxy.selectedTabIndex = "addFriend";           
            }
            Debug.Log("____123____________________");
            if (lastValue.Equals(inputID.value) || string.IsNullOrEmpty(inputID.value))
            {
                yield return new WaitForSeconds(2.0f);
            }
            else
            {
                lastValue = inputID.value;

                redrawTab();

            }
        }
    }

    /// <summary>
    /// Handler for submitting the input. isSearchList is set before the empty check, so it stays
    /// true after an empty submit.
    /// </summary>
    void onClickApplyFriendTest()
    {
        isSearchList = true;
        if (string.IsNullOrEmpty(inputID.value))
        {
            Proxy.textTipProxy.addText("好友搜索不能为空");
            return;
        }
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            Proxy.friendTipProxy.selectedTabIndex = "addFriend";
        }
        else
        {
            Proxy.friendTipProxy.selectedTabIndex = "addFriend";
        }
        redrawTab();
    }

    void onClickApplyFriend(GameObject go)
    {
        isSearchList = true;
        if (string.IsNullOrEmpty(inputID.value))
        {
            Proxy.textTipProxy.addText("好友搜索不能为空");          
            return;
        }
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            Proxy.friendTipProxy.selectedTabIndex = "addFriend";
        }
        else
        {
            Proxy.friendTipProxy.selectedTabIndex = "addFriend";
        }
        redrawTab();
    }

    /// <summary>
    /// Flipping the flag collapses or expands the army section, then redrawArmyList rebuilds it
    /// from armyInfos or, when collapsed, only re-lays out the table.
    /// </summary>
    void onClickArmy(GameObject go)
    {      
        showArmy = !showArmy;
        showFriendListTab(armyGrid.gameObject, armyTab, showArmy);
        redrawArmyList();
    }

    void onClickFriend(GameObject go)
    {      
        showFriend = !showFriend;
        showFriendListTab(friendGrid.gameObject, friendTab, showFriend);
        redrawFriendList();
    }

    /// <summary>
    /// An expanded section's arrow sprite is rotated -90 degrees around Z and a collapsed one is
    /// reset to 0; MakePixelPerfect then resizes the sprite.
    /// </summary>
    void showFriendListTab(GameObject goGrid, UISprite tab, bool isShow)
    {
        goGrid.SetActive(isShow);
        tab.gameObject.transform.localRotation = isShow ? Quaternion.Euler(0, 0, -90) : Quaternion.Euler(0, 0, 0);
        tab.MakePixelPerfect();
    }

    void Awake()
    {
        init();
    }

    /// <summary>
    /// Opens on friendMessage when the index scene is the open module and on recentFriend
    /// otherwise, then draws the tabs and requests that tab's data.
    /// </summary>
    public void show()
    {
        init();
        gameObject.SetActive(true);
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            Proxy.friendTipProxy.selectedTabIndex = "friendMessage";
        }
        else
        {
            Proxy.friendTipProxy.selectedTabIndex = "recentFriend";
        }
        redrawTab();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Picking the tab that is already selected returns early, so no redraw and no request happen.
    /// </summary>
    public void selectIndex(string index)
    {
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            if (Proxy.friendTipProxy.selectedTabIndex == index) return;
            Proxy.friendTipProxy.selectedTabIndex = index;
            redrawTab();
        }
        else
        {
            if (Proxy.friendTipProxy.selectedTabIndex == index) return;
            Proxy.friendTipProxy.selectedTabIndex = index;
            redrawTab();
        }       
    }

    /// <summary>
    /// Sets the tip text and moves the tip under the hovered tab; x steps by 36, from -70 up to 74.
    /// An unknown name leaves the label empty but still shows the tip at its last position.
    /// </summary>
    public void onHoverShowTip(string index)
    {
        tipLabel.text = string.Empty;
        switch (index)
        {
            case "recentFriend":
                tipLabel.text = "最近组队"; tip.gameObject.transform.localPosition = new Vector3(-70, 134); break;
            case "friendMessage":
                tipLabel.text = "最近联系人";tip.gameObject.transform.localPosition = new Vector3(-70, 134); break;
            case "friendList":
                tipLabel.text = "好友列表";tip.gameObject.transform.localPosition = new Vector3(-34, 134); break;
            case "addFriend":
                tipLabel.text = "好友添加";tip.gameObject.transform.localPosition = new Vector3(2, 134 ); break;
            case "addedFriend":
                tipLabel.text = "好友查找";tip.gameObject.transform.localPosition = new Vector3(38, 134); break;
            case "banFriend":
                tipLabel.text = "黑名单";tip.gameObject.transform.localPosition = new Vector3(74, 134); break;
        }
        tip.gameObject.SetActive(true);
    }

    public void onHoverHide()
    {
        tip.gameObject.SetActive(false);
    }

    void redrawTab()
    {
        tip.gameObject.SetActive(false);
        redrawTabGrid();
        redrawTabInfo();
    }

    /// <summary>
    /// Builds the visible tabs from a fixed order. The index scene takes indices 1 to 5, dropping
    /// recentFriend; other modules skip index 1, dropping friendMessage. Either way five tabs are
    /// made, each built after selectedTabIndex is set so that its selected flag is right.
    /// </summary>
    public void redrawTabGrid()
    {
        tabList.Clear();
        var arrList = new List<string>
        {
            "recentFriend",
            "friendMessage",
            "friendList",
            "addFriend",
            "addedFriend",
             "banFriend",
        };

        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            for (var i = 0; i < arrList.Count - 1; i++)
            {
                tabList.Add(new BattlePrepareFriendTabItemVo(arrList[i + 1]));
            }
        }
        else
        {
            
            for (var i = 0; i < arrList.Count; i++)
            {
                if (i == 1)
                {
                    continue;
                }
                tabList.Add(new BattlePrepareFriendTabItemVo(arrList[i]));
            }
        }

            

        tabGrid.flushData();
    }

    /// <summary>
    /// Empties the army grid and hides the three section buttons, then shows them again according
    /// to the tab: btnArmy only on friendList, and btnFriend on friendList or banFriend. It then
    /// sends the fetch for the selected tab.
    /// </summary>
    void redrawTabInfo()
    {
        armyList.Clear();
        armyGrid.flushData();
        btnArmy.SetActive(false);
        btnFriend.SetActive(false);
        btnSearch.SetActive(false);
        View.friendTipView.battlePrepareFriendPanel.notFriendShow.SetActive(true);
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            var isFriendList = Proxy.friendTipProxy.selectedTabIndex == "friendList";

            var isFriendList0 = Proxy.friendTipProxy.selectedTabIndex == "banFriend";
            btnArmy.SetActive(isFriendList);
            btnFriend.SetActive(isFriendList ||isFriendList0);

            // && binds tighter than ||, so the friend grid shows on tabs other than friendList and
            // banFriend, or on those two when the section is expanded; the army grid follows the
            // same rule for friendList alone.
            friendGrid.gameObject.SetActive(!isFriendList&&!isFriendList0 || showFriend);
            armyGrid.gameObject.SetActive(!isFriendList || showArmy);


            switch (Proxy.friendTipProxy.selectedTabIndex)
            {
                case "recentFriend":
                    new BaseRqst(MSG.RecentContactList).send(); break;
                case "friendMessage":
                    new BaseRqst(MSG.ChatPrivateRecentList).send(); break;
                case "friendList":
                    new BaseRqst(MSG.FriendList).send();
                    new BaseRqst(MSG.ArmyUserOnlineList).send();
                    break;
                case "addFriend":
                    // In search mode an empty input shows a tip and sends nothing; a non-empty
                    // input searches by its text and then resets the input to its placeholder.
                    // Outside search mode the regular add list is requested.
                    if (isSearchList)
                    {
                        if (string.IsNullOrEmpty(inputID.value))
                        {
                            Proxy.textTipProxy.addText("好友搜索不能为空");
                        }
                        else
                        {
                            new FriendAddSearchRqst(inputID.value).send();

                            redrawDefaultInput();
                        }


                    }
                    else
                    {
                        new BaseRqst(MSG.FriendAddList).send();
                    }
                    
                    break;
                case "addedFriend":
                    new BaseRqst(MSG.FriendApplyList).send();
                    break;
                case "banFriend":
                    // banFriend sends no request here; a GetBlackList event is dispatched instead.
                    Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GetBlackList, null));
                    break;
            }
        }
        else
        {

           
            var isFriendList = Proxy.friendTipProxy.selectedTabIndex == "friendList";

            var isFriendList0 = Proxy.friendTipProxy.selectedTabIndex == "banFriend";
            btnArmy.SetActive(isFriendList);
            btnFriend.SetActive(isFriendList || isFriendList0);

            friendGrid.gameObject.SetActive(!isFriendList&&!isFriendList0 || showFriend);
            armyGrid.gameObject.SetActive(!isFriendList || showArmy);


            switch (Proxy.friendTipProxy.selectedTabIndex)
            {
                case "recentFriend":
                    new BaseRqst(MSG.RecentContactList).send(); break;
                case "friendMessage":
                    new BaseRqst(MSG.ChatPrivateRecentList).send(); break;
                case "friendList":
                    new BaseRqst(MSG.FriendList).send();
                    new BaseRqst(MSG.ArmyUserOnlineList).send();
                    break;
                case "addFriend":

                    if (isSearchList)
                    {                        
                        if (string.IsNullOrEmpty(inputID.value))
                        {
                            Proxy.textTipProxy.addText("好友搜索不能为空");
                        }
                        else
                        {
                            new FriendAddSearchRqst(inputID.value).send();

                            redrawDefaultInput();
                        }
                       
                      
                    }
                    else
                    {
                        new BaseRqst(MSG.FriendAddList).send();
                    }
                    break;
                case "addedFriend":
                    new BaseRqst(MSG.FriendApplyList).send();
                    break;
                case "banFriend":
                    Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GetBlackList, null));
                    break;
            }
        }
    }

    /// <summary>
    /// Puts the friend with the matching uid first and the rest in model order; a null or unknown
    /// uid keeps the plain model order. For friendInfos A, B, C and uid B the result is B, A, C.
    /// </summary>
    public void redrawFriendListByUid(string uid)
    {
        if (!this.gameObject.activeInHierarchy) return;
        if (showFriend == false) return;
        friendList.Clear();
        if (uid != null && Model.friendVo.friendInfos.Find(x => x.uid == uid) != null)
        {
            friendList.Add(new BattlePrepareFriendItemVo(Model.friendVo.friendInfos.Find(x => x.uid == uid)));
            for (int i = 0; i < Model.friendVo.friendInfos.Count; i++)
            {
                if (Model.friendVo.friendInfos[i].uid == uid) continue;
                friendList.Add(new BattlePrepareFriendItemVo(Model.friendVo.friendInfos[i]));
            }
        }
        else 
        { 
            for (int i = 0; i < Model.friendVo.friendInfos.Count; i++)
            {             
                friendList.Add(new BattlePrepareFriendItemVo(Model.friendVo.friendInfos[i]));
            }
        }    
        

        // The count label shows online over total, where online means any state other than
        // offline: five rows with two offline give 3/5. The other redraws test online_Statue
        // instead of currentState.
        friendNumLabel.text = (friendList.Count - friendList.FindAll(item => item.currentState == BattlePrepareFriendItemState.offline).Count).ToString()+"/"+friendList.Count.ToString();
        friendGrid.flushData();
        friendTable.Reposition();
        friendItems.ResetPosition();
        resetGameObject();
    }

    /// <summary>
    /// While the section is collapsed, friendList and the count label are refreshed but the grid is
    /// not flushed, so the rows stay as they were until the section expands.
    /// </summary>
    public void redrawFriendList()
    {
        if (!this.gameObject.activeInHierarchy) return;
        if (showFriend == false)
        {
            friendTable.Reposition();
            friendItems.ResetPosition();
            ResetBtnFriend();
            btnFriend.transform.localPosition = new Vector3(0, btnFriend.transform.localPosition.y, btnFriend.transform.localPosition.z);
            // The header text depends on whether banFriend is the selected tab.
            lab.text = Proxy.friendTipProxy.selectedTabIndex == "banFriend" ? "屏蔽列表": "好友列表";
            friendList.Clear();
            for (var i = 0; i < Model.friendVo.friendInfos.Count; i++)
            {
                friendList.Add(new BattlePrepareFriendItemVo(Model.friendVo.friendInfos[i]));
            }
            friendNumLabel.text = (friendList.Count - friendList.FindAll(item => item.online_Statue == ONLINE_STATUS.OFFLINE).Count).ToString() + "/" + friendList.Count.ToString();
            return;
        }
        friendList.Clear();
        for (var i = 0; i < Model.friendVo.friendInfos.Count; i++)
        {
            friendList.Add(new BattlePrepareFriendItemVo(Model.friendVo.friendInfos[i]));
        }


        friendNumLabel.text = (friendList.Count - friendList.FindAll(item => item.online_Statue == ONLINE_STATUS.OFFLINE).Count).ToString()+"/"+friendList.Count.ToString();
        friendGrid.flushData();
        friendTable.Reposition();
        friendItems.ResetPosition();
        btnFriend.transform.localPosition = new Vector3(0, btnFriend.transform.localPosition.y , btnFriend.transform.localPosition.z );
        lab.text = Proxy.friendTipProxy.selectedTabIndex == "banFriend" ? "屏蔽列表" : "好友列表";
        ResetBtnFriend();
      
    }
    /// <summary>
    /// Reactivating btnArmy runs its enable callbacks again; while the section is collapsed, only
    /// the table is re-laid out and armyList is left as it was.
    /// </summary>
    public void redrawArmyList()
    {
        if (!this.gameObject.activeInHierarchy) return;
        btnArmy.SetActive(false);
        btnArmy.SetActive(true);
        if (showArmy == false)
        {
            friendTable.Reposition();
            friendItems.ResetPosition();
            
            return;
        }
        armyList.Clear();
        for (var i = 0; i < Model.friendVo.armyInfos.Count; i++)
        {
            armyList.Add(new BattlePrepareFriendItemVo(Model.friendVo.armyInfos[i]));
        }
        armyNumLabel.text = (armyList.Count - armyList.FindAll(item => item.online_Statue == ONLINE_STATUS.OFFLINE).Count).ToString() + "/" + armyList.Count.ToString();
        armyGrid.flushData();
        friendTable.Reposition();
        friendItems.ResetPosition();
    }
    
    /// <summary>
    /// Called from a row after it deletes a friend; it does the same rebuild as redrawFriendList,
    /// without the scroll reset, button move or header text.
    /// </summary>
    public void redrawDeleteFriendList()
    {
        if (!this.gameObject.activeInHierarchy) return;
        if (showFriend == false) return;
        friendList.Clear();
        for (var i = 0; i < Model.friendVo.friendInfos.Count; i++)
        {
            friendList.Add(new BattlePrepareFriendItemVo(Model.friendVo.friendInfos[i]));
        }
        

        friendNumLabel.text = (friendList.Count - friendList.FindAll(item => item.online_Statue == ONLINE_STATUS.OFFLINE).Count).ToString()+"/"+friendList.Count.ToString();
        friendGrid.flushData();
        friendTable.Reposition();
        resetGameObject();
    }
    /// <summary>
    /// Shows btnSearch only in search mode, fills the grid from friendInfos, and aligns btnSearch
    /// to btnFriend's y and z at x 0. It then ends search mode, so the next addFriend redraw
    /// requests the regular list.
    /// </summary>
    public void redrawFriendAdd()
    {
        if (!this.gameObject.activeInHierarchy) return;

        if (isSearchList)
        {
            btnSearch.SetActive(true);
        }
        friendList.Clear();
        for (var i = 0; i < Model.friendVo.friendInfos.Count; i++)
        {
            friendList.Add(new BattlePrepareFriendItemVo(Model.friendVo.friendInfos[i]));
        }
      
        friendGrid.flushData();
        friendTable.Reposition();
        friendItems.ResetPosition();
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            btnSearch.transform.localPosition = new Vector3(0, btnFriend.transform.localPosition.y, btnFriend.transform.localPosition.z);
        }
        else
        {
            btnSearch.transform.localPosition = new Vector3(0, btnFriend.transform.localPosition.y, btnFriend.transform.localPosition.z);
        }

        isSearchList = false;
        resetGameObject();
    }

    /// <summary>
    /// Clears the value and puts the placeholder text captured in init back on the label.
    /// </summary>
    public void redrawDefaultInput()
    {
        inputID.value = string.Empty;
        inputID.label.text = DefaultInputValue;
    }
    /// <summary>
    /// Deactivating and then reactivating the friend grid runs its disable and enable callbacks
    /// again after a rebuild.
    /// </summary>
    public void resetGameObject()
    {
        friendGrid.gameObject.SetActive(false);
        friendGrid.gameObject.SetActive(true);
    }
}
