/*
 * Builds resource file paths from a location kind, loads the first asset in an asset bundle, and
 * applies packed int settings or a layer to transforms. The notTrunk location depends on
 * configUrl, which the login handlers in Main and OperateLogin fill from the login JSON before
 * such paths are built.
 */
using System;
using UnityEngine;

public class LoadUtils
{
  

    /// <summary>
    /// Base for notTrunk paths. It is empty until login data sets it from configurl.
    /// </summary>
    public static string configUrl = string.Empty;

    public static string getTempPath(string fileName, bool forWWW = false)
    {
        ResPathEnum respath = ResPathEnum.temp;
        return getFullPath(respath, fileName, forWWW);
    }


    // 更具 ResPathEnum 获取 路径
    public static string getFullPath(ResPathEnum resPath, string fileName, bool forWWW = false)
    {
        string url = string.Empty;
   
        switch (resPath)
        {
            case ResPathEnum.temp:
                if (Application.isEditor)
                {
                    url += "file:///";
                    url += Application.dataPath + "/../webgl/res";
                }
                else
                {
                    url += Application.dataPath + "/res";
                }
                break;
            case ResPathEnum.notTrunk:
				url += configUrl+"../../resh5";
                break;
        }
        url = string.Format("{0}/{1}", url, fileName);
        return url;
    }

    public static GameObject getMainAssetGameObject(AssetBundle assetBundle)
    {
        return UnityEngine.Object.Instantiate(getMainAsset(assetBundle)) as GameObject;
    }

    public static UnityEngine.Object getMainAsset(AssetBundle assetBundle)
    {
        // The bundle must hold at least one asset. The first name from GetAllAssetNames is taken
        // as the main asset, and an empty bundle makes the index throw.
        return assetBundle.LoadAsset(assetBundle.GetAllAssetNames()[0]);
    }

    public static AssetBundleRequest getMainAssetAsync(AssetBundle assetBundle)
    {
        return assetBundle.LoadAssetAsync(assetBundle.GetAllAssetNames()[0]);
    }

    /// 改变 transform localPosition localRotation localScale
    public static void setTransform(Transform t, int[] param)
    {
        // param needs at least five ints: x, y and z position, yaw in degrees, then one uniform
        // scale. For example, {0,1,2,90,2} places the object at (0,1,2), turns it 90 degrees about
        // Y and doubles its size.
        if (param == null) return;
        t.localPosition = new Vector3(param[0], param[1], param[2]);
        t.localRotation = Quaternion.Euler(0, param[3], 0);
        float scale = param[4];
        t.localScale = new Vector3(scale, scale, scale);
    }

    public static void setChildrenLayer(Transform t, int layer)
    {
        // Recurses depth first, so every descendant under t gets the same layer.
        if (t == null) return;
        t.gameObject.layer = layer;
        foreach (Transform child in t)
        {
            setChildrenLayer(child, layer);
        }
    }
}
