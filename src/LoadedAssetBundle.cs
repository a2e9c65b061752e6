/*
 * Holds a loaded AssetBundle with its path and GameObject; unload(false) keeps already-loaded
 * assets and clears all fields.
 */
using UnityEngine;

public class LoadedAssetBundle
{
    public AssetBundle   ab;
    public string        path;
    public GameObject    tempGo;

    public void unload()
    {
        if (ab != null)
        {
            ab.Unload(false);
        }
        path    = null;
        ab      = null;
        tempGo  = null;
    }
}
