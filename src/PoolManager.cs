/*
 * Lazily created singleton that hands out scene objects by prefab name. GetObj makes sure a queue
 * exists for the name and returns an object stored for that name if there is one. Otherwise it
 * instantiates the prefab cached by PrefabManager at the origin under the given parent, and it
 * always activates the result. name_ must be non-null despite its default, since Dictionary keys
 * cannot be null. clear destroys the objects held in one name's queue, or in every queue before
 * dropping all names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 对象池管理器
/// </summary>
public class PoolManager
{
    private Dictionary<string, Queue<GameObject>> poolDic;//所有池子的容器
    private Dictionary<string,GameObject> poolDics;//预制体容器


    private static PoolManager _instance;
    public static PoolManager Instance
    {
        get
        {
            if (_instance == null)
            {
                 _instance = new PoolManager();
                 _instance.init();
              
            }
            return _instance;
        }
    }
    public void init()
    {
         poolDic = new Dictionary<string, Queue<GameObject>>();
         poolDics = new Dictionary<string, GameObject>();
    }
    public void RecoveryObj(GameObject obj_,string name_ = null)
    {
    }
    /// <summary>
    /// 获取东西
    /// </summary>
    /// <returns></returns>
    public GameObject GetPrefabByName(string name_ = null)
    {
        // Reads Resources/Prefabs/<name> with no caching; Resources.Load returns null when nothing
        // is there.
        return (GameObject)Resources.Load("Prefabs/" + name_);

    }
    /// <summary>
    /// 获取东西
    /// </summary>
    /// <returns></returns>
    public GameObject GetObj(string name_=null,string path = null,Transform parent=null)
    {
        //没有这个池子
        if (!poolDic.ContainsKey(name_))
        {
            poolDic.Add(name_, new Queue<GameObject>());
        }
        GameObject current_;
        if (poolDics.ContainsKey(name_))
        {
            current_ = poolDics[name_];
        }
        else
        {
            // A new instance is created on every call unless poolDics holds the name, while the
            // prefab itself is loaded once and reused by PrefabManager.
            current_ = GameObject.Instantiate(PrefabManager.Instance.getPrefabObj(name_,path), new Vector3(0, 0), Quaternion.identity, parent);
        }
        //显示物体
        current_.SetActive(true);
        return current_;

    }
    /// <summary>
    /// 根据连表池子，清空对应池子，或者全部池子
    /// </summary>
    /// <param name="name_"></param>
    public void clear(string name_=null)
    {
        //指定清空
        if (name_ != null)
        {
            if (poolDic.ContainsKey(name_))
            {
                foreach (GameObject obj_ in poolDic[name_])
                {
                    GameObject.Destroy(obj_);
                }
                poolDic[name_].Clear();
            }
        }
        else
        {
            foreach (string strKey in poolDic.Keys)
            {
                foreach (GameObject obj_ in poolDic[strKey])
                {
                    GameObject.Destroy(obj_);
                }
                poolDic[strKey].Clear();
            }
            poolDic.Clear();
        }

    }
}
