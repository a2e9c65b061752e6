/*
 * Holds the single HY hero object and creates it from the pool. createHY returns early unless
 * Constant.getStatus() is 3. Otherwise it takes "hero_hy" from the pool, places it at the origin
 * at half scale, adds a HeroHYController, applies both skin ids and then calls init.
 */
using System.Collections.Generic;
using UnityEngine;


public static class HeroConfig
{
    
    //当前英雄的信息
    public static HeroHYController heroHYObj;  //英雄
    

    //地图信息 与server 对应
    public static Dictionary<int, MapController> objFloors;

    static HeroConfig()
    {
    }

    public static void createHY(int _heroSkinid = 1,int _hyid = 28) //1,28
    {
        Debug.Log("createHY");
        //遇到糟糕的状态就不创建了  测试用的
        if (Constant.getStatus() != 3)
        {
            return;
        }

        GameObject go = PoolManager.Instance.GetObj("hero_hy", "prefabs");

        go.name = "hero_hy";
        go.transform.position = new Vector2(0, 0);
        go.transform.localScale = new Vector3(0.5f, 0.5f,0.5f);

        // Assigned before the two setters below, because they do nothing while heroHYObj is null.
        heroHYObj = go.AddComponent<HeroHYController>();

        setHYHeroSkinId(_heroSkinid);
        setHYSkinId(_hyid);
        heroHYObj.init();
    }

    public static void setHYHeroSkinId(int _id = 1)
    {
        // Does nothing before createHY has built the controller.
        if (heroHYObj != null)
        {
            heroHYObj.setHeroSkinId(_id);
        }
    }

    public static void setHYSkinId(int _id = 28)
    {
        if (heroHYObj != null)
        {
            heroHYObj.setHySkinId(_id);
        }
    }
}
