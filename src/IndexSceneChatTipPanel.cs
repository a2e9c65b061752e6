/*
 * Shows a five-entry action menu for a chat entry. The panel fills tipList with one entry per pair
 * in index2TipName and hands it to tipGrid, which renders one IndexSceneChatTipItem per entry.
 * Each item shows its label and lights its highlight on hover. A click runs the action for its
 * index against the chat proxy's selected user or chat, then hides the panel. Both classes guard
 * init with isInit, so Awake, show and updateData can each call it and setup runs once.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

/// <summary>
/// IndexSceneChatTipView的数据ItemVo。
/// </summary>
public class IndexSceneChatTipItemVo
{
    public string labName;
    public int index;

    public IndexSceneChatTipItemVo(int index, string labName)
    {
        this.index = index;
        this.labName = labName;
    }
}

/// <summary>
/// IndexSceneChatTipView的Item。
/// </summary>
public class IndexSceneChatTipItem : BaseItemRender
{
    public GameObject selected;

    public UILabel labName;

    private bool isInit;

    private IndexSceneChatTipItemVo indexSceneChatTipItemVo;

    /// <summary>
    /// Runs once. Setup is needed from both Awake and updateData because Unity does not call Awake
    /// on an inactive object until it is first activated.
    /// </summary>
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] {
            "labName", "selected"
        });

        UIEventListener.Get(gameObject).onClick = onClickItem;
        UIEventListener.Get(gameObject).onHover = onHoverItem;
    }

    /// <summary>
    /// The index matches a key in index2TipName: 0 sends a friend request for the selected uid, 1
    /// opens that user's info, 2 starts a private chat on the selected chat tab, 3 shows a report
    /// notice, and 4 blacklists the selected chat entry.
    /// </summary>
    private void onClickItem(GameObject go)
    {
        switch (indexSceneChatTipItemVo.index)
        {
            case 0:     // 添加好友
                new FriendApplyRqst(Proxy.chatProxy.selectedUid).send();
                Proxy.textTipProxy.addText("好友请求已经发送");
                break;

            case 1:     // 查看信息
                Proxy.userProxy.show(Proxy.chatProxy.selectedUid);
                break;

            case 2:     // 私聊
                Proxy.chatProxy.startPrivateChat(Proxy.indexSceneProxy.selectedChatTab);
                break;

            case 3:     // 举报
                Proxy.textTipProxy.addText("举报成功");
                break;

            case 4:     // 屏蔽
                Proxy.chatProxy.addBlack(Proxy.chatProxy.selectedChatInfo);
                break;
        }

        // Runs after every case, including an index outside 0 to 4, so the menu closes after any
        // click.
        View.indexSceneView.indexSceneChatTipPanel.hide();
    }

    private void onHoverItem(GameObject go, bool isHover)
    {
        if (isHover)
        {
            selected.SetActive(true);
        }
        else
        {
            selected.SetActive(false);
        }
    }

    private void Awake()
    {
        init();
    }

    /// <summary>
    /// Data that is null or not an IndexSceneChatTipItemVo hides the item instead of showing stale
    /// text.
    /// </summary>
    public override void updateData(object data)
    {
        base.updateData(data);
        init();

        indexSceneChatTipItemVo = data as IndexSceneChatTipItemVo;
        if (indexSceneChatTipItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        labName.text = indexSceneChatTipItemVo.labName;
        // Clears any highlight left from an earlier hover, because the item is refreshed with new
        // data.
        selected.SetActive(false);
    }
}

/// <summary>
/// IndexSceneChatTipView的Panel。
/// </summary>
public class IndexSceneChatTipPanel : MonoBehaviour
{
    public DataGroup lineGrid;

    public List<IndexSceneChatTipItemVo> tipList;
    public DataGroup tipGrid;

    private bool isInit;

    /// <summary>
    /// Keys are the action indexes that onClickItem switches on, and values are the labels shown in
    /// the menu.
    /// </summary>
    public Dictionary<int, string> index2TipName;

    public IndexSceneChatTipPanel()
    {
        tipList = new List<IndexSceneChatTipItemVo>();

        index2TipName = new Dictionary<int, string> {
            { 0, "添加好友" },
            { 1, "查看信息" },
            { 2, "私聊" },
            { 3, "举报" },
            { 4, "屏蔽" },
        };
    }

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] {
            "tipGrid"
        });

        // The grid is bound here to the tipList instance, so later redraws must refill this same
        // list.
        tipGrid.init(tipList, typeof(IndexSceneChatTipItem));
    }

    private void Awake()
    {
        init();
    }

    public void show(Vector3 position)
    {
        init();

        gameObject.SetActive(true);
        // Sets the world position first, then shifts it 50 right and 75 up in parent space. For
        // example, a local position of (100, 0, 0) becomes (150, 75, 0).
        transform.position = position;
        transform.localPosition += new Vector3(50, 75, 0);
        redraw();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void redraw()
    {
        redrawTipGrid();
    }

    private void redrawTipGrid()
    {
        // Clearing first keeps entries from doubling across repeated show calls; the list is
        // rebuilt from all five pairs and then the grid is flushed.
        tipList.Clear();

        foreach (KeyValuePair<int, string> item in index2TipName)
        {
            tipList.Add(new IndexSceneChatTipItemVo(item.Key, item.Value));
        }

        tipGrid.flushData();
    }
}
