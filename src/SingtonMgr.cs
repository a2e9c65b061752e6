/*
 * Holds the static game-wide factories and manager; reset replaces all five with fresh instances
 * and drops the old state.
 */
using UnityEngine;

public class SingtonMgr
{
	public static GameManager gameManager;
	public static MapFactory mapFactory;
	public static PropFactory propFactory;
	public static BombFactory bombFactory;
	public static HeroFactory heroFactory;

	public static void reset() {

		///重开
		propFactory = new PropFactory();
		bombFactory = new BombFactory();
		heroFactory = new HeroFactory();
		mapFactory = new MapFactory();
		gameManager = new GameManager();
	}
}
