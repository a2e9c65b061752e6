// Stand-in for NGUITools: AddChild clones a prefab (or template object) under a parent.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// The clone keeps Instantiate's name ("X(Clone)") and sits at the parent's origin with unit
    /// scale, on the parent's layer, as the parent's last child.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = new Vector3(1f, 1f, 1f);
            go.layer = parent.layer;
        }
        return go;
    }
}
