/*
 * Writes the local x and y of each direct child of this object as "x|y" lines, each repeated five
 * times, to AutoPosition.cs under AutoCs.defaultPath when Awake runs.
 */
using UnityEngine;

public class AutoPosition : MonoBehaviour {
    
	// Use this for initialization
    private void Awake()
    {
        getMapTransform();
    }
    //地图用来添加根结点的脚本
    private void getMapTransform()
    {
        string content = string.Empty;
        foreach (Transform tran in transform)
        {
            string str = string.Format("{0}|{1}\n", tran.localPosition.x, tran.localPosition.y);
            for (int i = 0; i < 5; i++)
            {
                content += str;
            }
        }
        AutoUtils.writeFile(AutoCs.defaultPath, "AutoPosition", content);
    }
}
