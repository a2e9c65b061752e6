/*
 * Runs a pool of child objects as list items. init puts an item component on every existing child
 * and hides it. addData reuses the first inactive child, or clones child 0 when every child is
 * active, and hands it the data. clearData and clearAll null out the data, found by reference,
 * without removing children. Every child must carry a BaseItemRender, so init has to run before
 * the other methods.
 */
using UnityEngine;
using System;

/// <summary>
/// 根据计算动态生成item
/// </summary>
public class DataDynamic : MonoBehaviour
{
    public void init(Type itemType)
    {
        if(itemType == null)
        {
            // A null type falls back to the abstract base class, and AddComponent cannot create an
            // abstract type.
            itemType = typeof(BaseItemRender);
        }
        for(int i = 0; i < this.transform.childCount; i++)
		{
            GameObject go = this.transform.GetChild(i).gameObject;
			go.AddComponent(itemType);
			go.SetActive(false);
		}
	}

    /// <summary>
    /// 所有item为active状态，则添加新的item，否则选择inactive的item
    /// </summary>
    /// <param name="data">赋值的数据</param>
    /// <returns></returns>
    public BaseItemRender addData(object data)
    {
        // The chosen child's active state is not changed here. Activating or hiding it is left to
        // whatever updateData does.
        GameObject go = null;
        for (int i = 0; i < this.transform.childCount; ++i)
        {
            GameObject childGo = this.transform.GetChild(i).gameObject;
            if (!childGo.activeSelf)       // 如果active为false
            {
                go = childGo;
                break;
            }
        }
        if (go == null)
        {
            // Needs at least one child. The clone copies child 0 along with its item component and
            // its current active state.
            go = NGUITools.AddChild(this.gameObject, this.transform.GetChild(0).gameObject);
        }
        BaseItemRender item = go.GetComponent<BaseItemRender>();
        item.updateData(data);
        return item;
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    /// <param name="data"></param>
    public void clearData(object data) {
        for (int i = 0; i < this.transform.childCount; ++i) {
            GameObject childGo = this.transform.GetChild(i).gameObject;
            BaseItemRender childItem = childGo.GetComponent<BaseItemRender>();
            // Matching is by reference, so every child bound to the same instance is cleared, and
            // an equal but distinct object is not.
            if(childItem.data == data) {
                childItem.updateData(null);
            }
        }


    }
    /// <summary>
    /// 清除所有数据
    /// </summary>
    public void clearAll() {
        for (int i = 0; i < this.transform.childCount; ++i) {
            GameObject childGo = this.transform.GetChild(i).gameObject;
            BaseItemRender childItem = childGo.GetComponent<BaseItemRender>();
            childItem.updateData(null);

        }
    }
}
