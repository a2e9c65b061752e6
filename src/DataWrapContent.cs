/*
 * Connects a DataGroup to NGUI's UIWrapContent so that a few recycled children can show a long
 * list. It uses negative indices: realIndex 0, -1, -2 and so on map to data 0, 1, 2. The
 * UIWrapContent is created if it is missing, sized from the UIGrid cell on the scroll axis, and
 * left disabled until updateInfo sets its index range. DataGroup.flushData calls updateInfo, and a
 * UIGrid on the same object is required.
 */
using UnityEngine;
using System;

public class DataWrapContent : MonoBehaviour {

	private UIWrapContent wrapContent;
	private DataGroup dataGroup;
	private UIGrid uiGrid;
	private bool isInit;
    
	public void init() {
		if (isInit) {
			return;
		}
		isInit = true;
		uiGrid = this.GetComponent<UIGrid>();
		dataGroup = gameObject.GetComponent<DataGroup>();

		wrapContent = this.GetComponent<UIWrapContent>();

		if (wrapContent == null) {
			wrapContent = this.gameObject.AddComponent<UIWrapContent>();
        }
		// The cell size is rounded up. For example, a horizontal grid with cellWidth 120.4 gives
		// itemSize 121.
		wrapContent.itemSize = uiGrid.arrangement == UIGrid.Arrangement.Horizontal ? Mathf.CeilToInt(uiGrid.cellWidth) : Mathf.CeilToInt(uiGrid.cellHeight);

		wrapContent.enabled = false;
		wrapContent.onInitializeItem = onInitItem;
    }

	void Awake() {
		init();
	}

	private void onInitItem(GameObject go, int wrapIndex, int realIndex) {
		// item index变为负数，内部计算会进行损失精度的运算
		int index = -realIndex;
		// A positive realIndex would map to a negative data index, so it is ignored. For example,
		// realIndex -3 shows element 3.
		if (index < 0) {
			return;
		}
		Debug.LogError (string.Format ("realIndex : {0}, arraryCount : {1}", realIndex, dataGroup.array != null ? dataGroup.array.Count : 0));
		var data = (dataGroup.array != null && index < dataGroup.array.Count) ? dataGroup.array[index] : null;
		BaseItemRender item = go.GetComponent<BaseItemRender>();
		if(item != null) {
			item.updateData(data);
		}
	}

	/// <summary>
	/// The range runs from -(count-1) to 0. For example, 10 elements give minIndex -9 and maxIndex
	/// 0, which covers data 9 down to 0.
	/// </summary>
	public void updateInfo() {
		// index是负数进行的设定
		wrapContent.minIndex = -((dataGroup.array != null ? dataGroup.array.Count : 0) - 1);
		wrapContent.maxIndex = 0;
		wrapContent.enabled = true;
    }
}
