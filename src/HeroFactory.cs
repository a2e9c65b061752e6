/*
 * Builds a hero by taking a "heroObj" object from the pool, placing it from a fixed grid cell,
 * then giving its HeroController the user data and key before its body is created.
 */
using System.Net.NetworkInformation;
using protocol;
using UnityEngine;

public class HeroFactory
{
    public HeroFactory()
    {
    }

    public HeroController createHero(TeamBattleUser _list, int key)
	{
        // Column and row stay zero, so the position is always 0 times Constant.MapScale on both
        // axes, which is the world origin.
        int _col = 0 ;
        int _row = 0 ;
        Debug.Log("HeroController - createHero"+ _col + " ," + _row + " uid "+ _list.uid + " dsfsdfs"+AppDelegate.curFrame);

        GameObject hero = PoolManager.Instance.GetObj("heroObj","prefabs",null);
        hero.name = "hero";
        hero.transform.position = new Vector2( _col * Constant.MapScale,_row * Constant.MapScale);  
        HeroController _hc = hero.GetComponent<HeroController>();

        _hc.initData(_list,key);
        _hc.createBody(_col * Constant.MapScale, _row * Constant.MapScale);
        return _hc;
	}

}
