/*
 * Shows a panel listing every server in the model's table. Calling show activates the panel and
 * rebuilds the list. The rebuild refills the list from the model and calls flushData on the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServerPanel : MonoBehaviour
{
    public DataGroup serverGrid;
    public List<ServerItemVo> serverList = new List<ServerItemVo>();
    bool isInit = false;
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] {
            "serverGrid",
        });
        // The grid gets this list instance once. Later redraws must refill the same instance
        // rather than assign a new list.
        serverGrid.init(serverList, typeof(ServerItem));
    }

    // Use this for initialization
    void Awake()
    {
        init();
    }

    public void show()
    {
        // Guarded init ensures the grid is bound even when show runs before Awake.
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
        redrawServerGrid();
    }

    void redrawServerGrid()
    {
        // Clearing first keeps repeated redraws from adding duplicate rows.
        serverList.Clear();
        // Entries follow the dictionary's order; each row keeps its table key, which is what a
        // click selects.
        foreach (var item in Model.serverVo.index2ServerInfoVo)
        {
            this.serverList.Add(new ServerItemVo(item.Key));
        }
        // Runs only after the list is fully rebuilt, so the grid draws the complete set.
        serverGrid.flushData();
    }
}
