/*
 * Pairs a guide step id with the object and the handler name that GuidePropItem later notifies on
 * click.
 */
using UnityEngine;

public class GuideGameObjectVo
{
    public int id;

    public GameObject go;

    public string functionName;
    public GuideGameObjectVo(int id, GameObject go, string functionName)
    {
        this.id = id;
        this.go = go;
        this.functionName = functionName;
    }
}
