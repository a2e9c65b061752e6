/*
 * Feeds a `DataGroup` on the first child with a list of `WrapContentTestItemVo`.
 * `WrapContentTestItem` renders each entry. Buttons refill the list with 10 or 8 entries, call
 * `flushData`, and reset the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class WrapContentTest : MonoBehaviour {

    DataGroup dataGroup;
    private UIScrollView scrollView;
    private List<WrapContentTestItemVo> list = new List<WrapContentTestItemVo>();
    private int count = 10; 

    private void Awake()
    {
        dataGroup = transform.GetChild(0).GetComponent<DataGroup>();
        // The list object is handed over once; later changes reach the group because the same
        // instance is cleared and refilled.
        dataGroup.init(list, typeof(WrapContentTestItem));
        scrollView = GetComponent<UIScrollView>();
    }
    
    private void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 50), "test"))
        {
            count = 10;
            redrawGrid();
        }

        if (GUI.Button(new Rect(200, 100, 100, 50), "test1"))
        {
            count = 8;
            redrawGrid();
        }
    }

    private void redrawGrid() {
        list.Clear();
        for (int i = 0; i < count; i++) {
            list.Add(new WrapContentTestItemVo(i.ToString()));
        }
        dataGroup.flushData();
        scrollView.ResetPosition();
    }
}

public class WrapContentTestItemVo
{
    public string labName;

    public WrapContentTestItemVo(string labName)
    {
        this.labName = labName;
    }
}

public class WrapContentTestItem : BaseItemRender
{
    public UILabel labName;
    private bool isInit;

    /// <summary>
    /// Guarded because `updateData` may be called before `Awake` has run.
    /// </summary>
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new []{"labName"});
    }

    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        WrapContentTestItemVo vo = data as WrapContentTestItemVo;
        // Null, or data of any other type, hides this item instead of showing stale text.
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        
        gameObject.SetActive(true);
        labName.text = vo.labName;
    }
}
