/*
 * Set of completed guide mark keys. The list overload keeps the caller's list itself as the new
 * set, while the int overload appends a key only once.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 引导vo
/// </summary>
public class GuideVo
{
    List<int> commonMarkList;
    public GuideVo()
    {
        commonMarkList = new List<int>();

    }
    public void update(List<int> commonMarkList)
    {
        this.commonMarkList = commonMarkList;
    }
    public void update(int markKey)
    {
        if (!commonMarkList.Contains(markKey))
        {
            commonMarkList.Add(markKey);
        }
    }

    public bool isGuideComplete(int key)
    {
        return commonMarkList.Contains(key);
    }
}
