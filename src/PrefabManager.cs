/*
 * Lazily created singleton cache of prefab assets keyed by name. getPrefabObj loads through
 * View.ui.getMapAsset on the first request and returns the cached object afterwards. clear unloads
 * one or all cached assets with Resources.UnloadAsset and forgets them.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabManager
{
    private Dictionary<string, GameObject> prefabDic;
    private static PrefabManager _instance;
    public static PrefabManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PrefabManager();
                _instance.init();
            }
            return _instance;
        }
    }
   public GameObject getPrefabsObj(string _name,string path=null)
    {
        GameObject go;
        go = View.ui.getMapAsset(_name, path);
        return go;
    }
    public void init()
    {
        prefabDic = new Dictionary<string, GameObject>();
    }
    public GameObject getPrefabObj(string name_,string path=null)
    {
        // The key is the name alone, so a later call with a different path returns the asset
        // loaded first. A null result is cached too and returned on every later call.
        if (!prefabDic.ContainsKey(name_))
        {
            prefabDic.Add(name_, getPrefabsObj(name_, path));  
        }

        return prefabDic[name_];  
    }
    /// <summary>
    /// 根据连表池子，清空对应池子，或者全部池子
    /// </summary>
    /// <param name="name_"></param>
    public void clear(string name_ = null)
    {
        if (name_ != null)
        {
            if (prefabDic.ContainsKey(name_))
            {
                Resources.UnloadAsset(prefabDic[name_]);
                prefabDic.Remove(name_);
            }
        }
        else
        {
            foreach (string strKey in prefabDic.Keys)
            {
                Resources.UnloadAsset(prefabDic[strKey]);
            }
            prefabDic.Clear();
        }
    }
}
