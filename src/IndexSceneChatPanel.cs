using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

/// <summary>
/// IndexSceneChatView的数据ItemVo。
/// </summary>
public class IndexSceneChatTabItemVo : BaseTabItemVo
{
    /// <summary>
    /// Channel this tab stands for; the tab starts selected when it matches the proxy's selected
    /// chat tab at construction time.
    /// </summary>
    public CHAT_Type chatType;

    public IndexSceneChatTabItemVo(string labName, CHAT_Type chatType)
        : base(labName, chatType == Proxy.indexSceneProxy.selectedChatTab)
    {
        this.chatType = chatType;
    }
}

/// <summary>
/// IndexSceneChatView的Item。
/// </summary>
public class IndexSceneChatTabItem : BaseTabItem
{
    public GameObject red;

    private IndexSceneChatTabItemVo indexSceneChatTabItemVo;

    protected override void initItem()
    {
        base.initItem();

        Utils.setUiItemWithSameName(this, new string[] {
            "red"
        });
    }

    /// <summary>
    /// Clicking only asks the panel to switch; the panel decides whether the switch happens and
    /// then rebuilds every tab.
    /// </summary>
    protected override void onClickItem(GameObject go)
    {
        View.indexSceneView.indexSceneChatPanel.selectTab(indexSceneChatTabItemVo.chatType);
    }

    /// <summary>
    /// Listening only while enabled, so hidden or pooled tabs never show the unread marker.
    /// </summary>
    private void OnEnable()
    {
        Model.eventManager.addEventListener(BaseEvent.ChatAsyn, onChatAsyn);
    }

    private void OnDisable()
    {
        Model.eventManager.removeEventListener(BaseEvent.ChatAsyn, onChatAsyn);
    }

    /// <summary>
    /// Shows the unread marker only for a message on this tab's channel, while the tab is not
    /// selected, and whose info type is in the proxy's shown set.
    /// </summary>
    private void onChatAsyn(GameEventArgs e)
    {
        ChatAsynResponse response = e.data as ChatAsynResponse;

        if (indexSceneChatTabItemVo.chatType != response.chatType)
        {
            return;
        }

        if (indexSceneChatTabItemVo.selected)
        {
            return;
        }

        if (!Proxy.indexSceneProxy.showInfoTypes.Contains(response.chatInfo.infoType))
        {
            return;
        }

        red.SetActive(true);
    }

    /// <summary>
    /// Rebuilding a tab always clears its unread marker, so a redraw of the tab grid drops all
    /// pending markers.
    /// </summary>
    public override void updateData(object data)
    {
        base.updateData(data);
        init();

        indexSceneChatTabItemVo = data as IndexSceneChatTabItemVo;
        if (indexSceneChatTabItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        red.SetActive(false);
    }
}

/// <summary>
/// IndexSceneChatView的Panel。
/// </summary>
public class IndexSceneChatPanel : MonoBehaviour
{
    public UISprite fgProgress;
    public UISprite bgProgress;
    public UIInput inputInfo;

    public GameObject btnSend;
    public GameObject btnHorn;
    public GameObject btnDown;
    public GameObject btnUp;
    public GameObject thumb;

    public TweenPosition info;
    public UISlider progressbar;

    public ScrollViewReset infoItems;
    public IndexSceneChatHornItem indexSceneChatHornItem;

    public List<IndexSceneChatInfoItemVo> infoList = new List<IndexSceneChatInfoItemVo>();
    public DataGroup infoGrid;

    public List<IndexSceneChatTabItemVo> tabList = new List<IndexSceneChatTabItemVo>();
    public DataGroup tabGrid;

    private bool isInit;
    private string defaultInput;

    private IndexSceneChatState currentState;
    private int inputDuration;

    /// <summary>
    /// Guarded so Awake and show can both call it; listeners would otherwise be added twice.
    /// </summary>
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        // The horn item component is attached under "info" before the same-name lookup below tries
        // to find it.
        Utils.addUIItemComponent(this, new string[] {
            "indexSceneChatHornItem"
        }, "info");

        Utils.setUiItemWithSameName(this, new string[] {
            "btnSend", "btnHorn", "inputInfo"
        }, "inputInfo");

        Utils.setUiItemWithSameName(this, new string[] {
            "bgProgress", "fgProgress", "thumb"
        }, "info/progressbar");

        Utils.setUiItemWithSameName(this, new string[] {
            "infoGrid"
        }, "info/infoItems");

        Utils.setUiItemWithSameName(this, new string[] {
            "infoItems", "btnUp", "indexSceneChatHornItem", "btnDown", "progressbar", "tabGrid"
        }, "info");

        Utils.setUiItemWithSameName(this, new string[] {
            "info"
        });

        infoGrid.init(infoList, typeof(IndexSceneChatInfoItem));
        tabGrid.init(tabList, typeof(IndexSceneChatTabItem));

        // The label text set in the scene is kept as the placeholder restored once the cooldown
        // ends.
        defaultInput = inputInfo.label.text;

        EventDelegate.Add(inputInfo.onSubmit, onInputInfo);
        EventDelegate.Add(info.onFinished, onInfoFinish);

        UIEventListener.Get(btnSend).onClick = onClickSend;
        UIEventListener.Get(btnHorn).onClick = onClickHorn;
        UIEventListener.Get(btnUp).onClick = onClickUp;
        UIEventListener.Get(btnDown).onClick = onClickDown;
    }

    /// <summary>
    /// Sends the input to the selected channel, then blocks sending for 3 seconds; a press during
    /// the cooldown shows a tip and sends nothing.
    /// </summary>
    private void onClickSend(GameObject go)
    {
        if (inputDuration > 0)
        {
            Proxy.errorcodeTipProxy.show(BaseData.ErrorBaseMap[246].Text);
            return;
        }

        string inputText = inputInfo.value;

        // Line breaks are stripped first, so input made only of newlines becomes empty and is not
        // sent.
        if (!string.IsNullOrEmpty(inputText))
        {
            inputText = inputText.Replace("\n", string.Empty);
        }

        if (string.IsNullOrEmpty(inputText))
        {
            return;
        }

        new ChatSendRqst(Proxy.indexSceneProxy.selectedChatTab, inputText, string.Empty, HORN_Type.NORMAL, false).send();

        setInputInfoState(false);
        inputDuration = 3;
        redrawInput();
        // StopCoroutine with a fresh enumerator does not stop the running one, so two countdowns
        // can overlap if this runs again.
        StopCoroutine(delayInput());
        StartCoroutine(delayInput());

        // Deselects the input so the cooldown text in the label is not hidden by editing; redrawn
        // again afterwards for the same reason.
        UIInput.selection.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
        redrawInput();
    }

    private void onInputInfo()
    {
        onClickSend(null);
    }

    private void onClickHorn(GameObject go)
    {
        View.indexSceneView.indexSceneHornPanel.show();
    }

    /// <summary>
    /// Expands the history with the tween; the layout is applied in onInfoFinish once the tween
    /// ends.
    /// </summary>
    private void onClickUp(GameObject go)
    {
        View.indexSceneView.indexSceneChatTipPanel.hide();

        info.PlayForward();
        currentState = IndexSceneChatState.normal;
    }

    private void onClickDown(GameObject go)
    {
        View.indexSceneView.indexSceneChatTipPanel.hide();

        info.PlayReverse();
        currentState = IndexSceneChatState.simple;
    }

    private void onInfoFinish()
    {
        redrawState();
    }

    /// <summary>
    /// Counts down one second at a time, e.g. 3 → 2 → 1 → 0, then re-enables the input and focuses
    /// it.
    /// </summary>
    private IEnumerator delayInput()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);

            inputDuration--;
            redrawInput();

            if (inputDuration <= 0)
            {
                setInputInfoState(true);
                inputInfo.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);

                break;
            }
        }
    }

    /// <summary>
    /// Toggling the label's collider stops the input from being clicked into during the cooldown.
    /// </summary>
    private void setInputInfoState(bool state)
    {
        inputInfo.label.GetComponent<BoxCollider>().enabled = state;
    }

    private void Awake()
    {
        init();
    }

    public void show()
    {
        init();

        gameObject.SetActive(true);
        indexSceneChatHornItem.updateData(null);
        inputDuration = 0;
        setInputInfoState(true);

        Proxy.chatProxy.rqstChatList(Proxy.indexSceneProxy.selectedChatTab);

        // Disabling the tween keeps it from playing on show; the state layout is unchanged until
        // the next up/down click.
        info.enabled = false;

        redraw();

        resetInfoGrid();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击tab
    /// </summary>
    public void selectTab(CHAT_Type chatType)
    {
        // When the channel has no cached list, it is only requested and the selection is left
        // unchanged; the caller must select again once data arrives.
        if (Proxy.indexSceneProxy.selectedChatTab == chatType)
        {
            return;
        }

        if (Proxy.chatProxy.getChatInfoList(chatType) == null)
        {
            Proxy.chatProxy.rqstChatList(chatType);
        }
        else
        {
            Proxy.indexSceneProxy.selectedChatTab = chatType;

            // 刷新tab
            redraw();

            // 刷新info
            resetInfoGrid();
        }
    }

    // 显示横幅
    public void showHorn(ChatInfo chatInfo)
    {
        indexSceneChatHornItem.updateData(new IndexSceneChatHornItemVo(chatInfo));
    }

    // 重新绘制信息

    public void redraw()
    {
        redrawTabGrid();
        redrawInfoGrid();
    }

    private void redrawTabGrid()
    {
        tabList.Clear();

        foreach (KeyValuePair<CHAT_Type, string> item in Proxy.indexSceneProxy.chatTabNames)
        {
            CHAT_Type chatType = item.Key;
            string labName = item.Value;

            tabList.Add(new IndexSceneChatTabItemVo(labName, chatType));
        }

        tabGrid.flushData();
    }

    /// <summary>
    /// Clip region, scrollbar height and thumb position are fixed per state: normal shows a
    /// 420-high region, simple an 82-high region.
    /// </summary>
    private void redrawState()
    {
        bool showDown = false;
        Vector4 clip = Vector4.zero;
        int progressbarValue = 0;
        Vector3 thumbPosition = Vector3.zero;

        switch (currentState)
        {
            case IndexSceneChatState.normal:
                showDown = true;
                clip = new Vector4(-0.8f, 22, 390, 420);
                thumbPosition = new Vector3(2.65f, -412, 0);
                progressbarValue = 423;

                break;

            case IndexSceneChatState.simple:
                showDown = false;
                clip = new Vector4(-0.8f, 188, 390, 82);
                thumbPosition = new Vector3(2.65f, -73, 0);
                progressbarValue = 83;

                break;
        }

        btnDown.SetActive(showDown);
        btnUp.SetActive(!showDown);

        UIPanel panel = infoItems.GetComponent<UIPanel>();
        panel.baseClipRegion = clip;

        fgProgress.height = progressbarValue;
        bgProgress.height = progressbarValue;
        infoItems.resetPosition();
        // A value of 1 puts the scrollbar at its end after the reset above.
        progressbar.value = 1;
        thumb.transform.localPosition = thumbPosition;
    }

    public void redrawInfo()
    {
        redrawInfoGrid();
        resetInfoGrid();
    }

    /// <summary>
    /// Rebuilds from the proxy's cached list; a missing list shows an empty grid.
    /// </summary>
    public void redrawInfoGrid()
    {
        infoList.Clear();

        List<ChatInfo> chatInfoList = Proxy.chatProxy.getChatInfoList(Proxy.indexSceneProxy.selectedChatTab);

        if (chatInfoList != null)
        {
            foreach (ChatInfo chatInfo in chatInfoList)
            {
                infoList.Add(new IndexSceneChatInfoItemVo(chatInfo));
            }
        }

        infoGrid.flushData();

        // 调整坐标

        for (int i = 0; i < infoGrid.views.Length; i++)
        {
            Transform tf = infoGrid.views[i].transform;
            tf.localPosition = new Vector3(200.5f, tf.localPosition.y, tf.localPosition.z);
        }
    }

    public void resetInfoGrid()
    {
        infoItems.resetPosition();
    }

    /// <summary>
    /// Clears any typed text too, so a redraw during the cooldown discards unsent input.
    /// </summary>
    private void redrawInput()
    {
        inputInfo.value = string.Empty;

        inputInfo.label.text = inputDuration > 0 ? string.Format("{0}秒后可再次发送", inputDuration) : defaultInput;
    }
}
