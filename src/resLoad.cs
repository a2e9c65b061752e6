/*
 * Keeps four pools of GameObjects from PoolManager, each in a dictionary keyed by creation order.
 * initList fills them inactive. Each get method reuses the first inactive entry and otherwise
 * creates a new one. initEffect requests effect and sprite assets ahead of play.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class resLoad  {

    /// <summary>
    /// Keys are Count at insertion, so they run 0..Count-1 and the get loops can index by position.
    /// This pool holds "map2" objects used for props; mapPrefabsList2 holds "map" objects with a
    /// BaozhaController.
    /// </summary>
    public Dictionary<int, UnityEngine.GameObject> mapPrefabsList = new Dictionary<int, UnityEngine.GameObject>();
    public Dictionary<int, UnityEngine.GameObject> mapPrefabsList2 = new Dictionary<int, UnityEngine.GameObject>();
    public Dictionary<int, UnityEngine.GameObject> animatorPrefabsList1 = new Dictionary<int, UnityEngine.GameObject>();
    public Dictionary<int, UnityEngine.GameObject> animatorPrefabsList2 = new Dictionary<int, UnityEngine.GameObject>();

    //地图中的物体 ctrl
    public UnityEngine.GameObject createMapPrefabs2()
    {
        GameObject mapObj = PoolManager.Instance.GetObj("map", null, null);
        mapObj.AddComponent<BaozhaController>();
        mapObj.name = "map_" + mapPrefabsList2.Count;
        mapPrefabsList2.Add(mapPrefabsList2.Count, mapObj);
        return mapObj;
    }

    //地图中的物体 ctrl
    public UnityEngine.GameObject createMapPrefabs()
    {
        GameObject mapObj = PoolManager.Instance.GetObj("map2", null, null);
        mapObj.name = "map_" + mapPrefabsList.Count;
        mapPrefabsList.Add(mapPrefabsList.Count, mapObj);

        return mapObj;
    }

    //地图中的物体 ctrl
    public UnityEngine.GameObject createAniPrefabs1()
    {
        GameObject aniObj = PoolManager.Instance.GetObj("animatorObj1", "prefabs", null);
        aniObj.name = "animatorObj1_" + animatorPrefabsList1.Count;
        aniObj.AddComponent<BaozhaController>();
        animatorPrefabsList1.Add(animatorPrefabsList1.Count, aniObj);
        return aniObj;
    }
    //地图中的物体 ctrl
    public UnityEngine.GameObject createAniPrefabs2()
    {
        GameObject aniObj = PoolManager.Instance.GetObj("animatorObj2", "prefabs", null);
        aniObj.name = "animatorObj2_" + animatorPrefabsList2.Count;
        aniObj.AddComponent<BaozhaController>();
        animatorPrefabsList2.Add(animatorPrefabsList2.Count, aniObj);
        return aniObj;
    }

    /// <summary>
    /// Preloads 150 "map2", 50 "map", 90 first-animator and 30 second-animator objects, all
    /// inactive.
    /// </summary>
    public void initList()
    {
        for (int i = 0; i < 150; i++)
        {
            GameObject mapObj = createMapPrefabs();
            mapObj.SetActive(false);
            //预载舞台
            if (i < 50)
            {
                GameObject mapObj2 = createMapPrefabs2();
                mapObj2.SetActive(false);
            }
            //动画对象
            if (i < 90)
            {
                GameObject aniObj1 = createAniPrefabs1();
                aniObj1.SetActive(false);
            }
            if (i < 30)
            {
                GameObject aniObj2 = createAniPrefabs2();
                aniObj2.SetActive(false);
                
            }

        }
    }

    /// <summary>
    /// Results are discarded. The skin number comes from heroOtherSkinList[5]; number 3 would
    /// request "bomb3" and "baozha3_1_1" through "baozha3_3_3".
    /// </summary>
    public void initEffect()
    { //特效
        Dictionary<int,string> heroBombImageInit = new Dictionary<int, string>();
        for (int x = 0; x < HeroManger.Instance.heroMapsKey.Count; x++)
        {
            string _heroid = HeroManger.Instance.heroMapsKey[x];
            HeroController _heroObj = HeroManger.Instance.heroMaps[_heroid];
            int _number = _heroObj.heroOtherSkinList[5];
            //炸弹闪烁
            View.ui.getEffectAsset("bomb" + _number);
            //炸弹特效
            View.ui.getEffectAsset("baozha" + _number + "_1_1");
            View.ui.getEffectAsset("baozha" + _number + "_1_2");
            View.ui.getEffectAsset("baozha" + _number + "_2");
            View.ui.getEffectAsset("baozha" + _number + "_3_1");
            View.ui.getEffectAsset("baozha" + _number + "_3_2");
            View.ui.getEffectAsset("baozha" + _number + "_3_3");
        }

        //通知特效
        View.ui.getEffectAsset("notice1");

        //道具1
        View.ui.getMapSpriteAsset("p_-1", string.Empty);
        //道具
        for (int i = 1; i <= BaseData.MapToolBaseMap.Count; i++)
        {
            View.ui.getEffectAsset("prop_effect" + i);
            View.ui.getMapSpriteAsset("p_" + i, string.Empty);
        }

        //无敌闪烁
        View.ui.getEffectAsset("wudi1");
        View.ui.getEffectAsset("xuanyun");
        View.ui.getEffectAsset("jiasubaokai"); //加速闪烁
        View.ui.getEffectAsset("jiasubuff"); //加速闪烁

        //获得超级靴子
        for(int _x = 8;_x <= 10;_x ++) {
            for(int i = 1 ; i < 3 ; i ++) {
                for(int z = 2 ; z < 5 ; z ++) {
                    string pathName = "p" + _x + "_" + i + "_move" + z;
                    if(_x == 10 && i == 2) {
                        pathName = "p" + _x + "_1_move" + z;
                    }
                    View.ui.getRoleEffectAsset(pathName,"map");
                }
            }
        }
    }

    /// <summary>
    /// Skips objects that still carry a PropController. A reused object gets sorting, position,
    /// scale, rotation and full-opacity white reset before createProp sets its sprite and position.
    /// </summary>
    public GameObject getMapPreFabs()
    {
        for (int i = 0; i < mapPrefabsList.Count; i++)
        {
            if (mapPrefabsList[i] != null && mapPrefabsList[i].active == false && mapPrefabsList[i].GetComponent<PropController>() == null)//必须得是没有道具组件的
            {	
                mapPrefabsList[i].SetActive(true);
                mapPrefabsList[i].GetComponent<SpriteRenderer>().sortingOrder = 0;
                mapPrefabsList[i].transform.localPosition = new Vector3(6.49f, 4.5f, -10f);
                mapPrefabsList[i].transform.localScale = new Vector3(1f, 1f, 1f);
                mapPrefabsList[i].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                mapPrefabsList[i].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
                return mapPrefabsList[i];
            }
        }
        return createMapPrefabs();
    }

    /// <summary>
    /// Reactivates without resetting the transform or renderer.
    /// </summary>
    public GameObject getMapPreFabs2()
    {
        for (int i = 0; i < mapPrefabsList2.Count; i++)
        {
            if (mapPrefabsList2[i] != null && mapPrefabsList2[i].active == false)
            {	
                mapPrefabsList2[i].SetActive(true);
                return mapPrefabsList2[i];
            }
        }
        return createMapPrefabs2();
    }

    /// <summary>
    /// Resets a reused object to the local origin, unit scale, no rotation, opaque white and
    /// sortingOrder 3000.
    /// </summary>
    public GameObject getAniPreFabs1()
    {
        for (int i = 0; i < animatorPrefabsList1.Count; i++)
        {
            if (animatorPrefabsList1[i] != null && animatorPrefabsList1[i].active == false)
            {	
                animatorPrefabsList1[i].SetActive(true);
                animatorPrefabsList1[i].GetComponent<SpriteRenderer>().sortingOrder = 3000;
                animatorPrefabsList1[i].transform.localPosition = new Vector3(0f, 0f, 0f);
                animatorPrefabsList1[i].transform.localScale = new Vector3(1f, 1f, 1f);
                animatorPrefabsList1[i].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                animatorPrefabsList1[i].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
                 
                return animatorPrefabsList1[i];
            }
        }
        return createAniPrefabs1();
    }
    /// <summary>
    /// Same reuse and reset as getAniPreFabs1, over the second animator pool.
    /// </summary>
    public GameObject getAniPreFabs2()
    {
        for (int i = 0; i < animatorPrefabsList2.Count; i++)
        {
            if (animatorPrefabsList2[i] != null && animatorPrefabsList2[i].active == false)
            {	
                animatorPrefabsList2[i].SetActive(true);
                animatorPrefabsList2[i].GetComponent<SpriteRenderer>().sortingOrder = 3000;
                animatorPrefabsList2[i].transform.localPosition = new Vector3(0f, 0f, 0f);
                animatorPrefabsList2[i].transform.localScale = new Vector3(1f, 1f, 1f);
                animatorPrefabsList2[i].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                animatorPrefabsList2[i].GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
                
                return animatorPrefabsList2[i];
            }
        }
        return createAniPrefabs2();
    }
}
