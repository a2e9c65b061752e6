/*
 * Phone battle settings panel with a control-mode grid and an audio grid, each backed by a list it
 * refills on every redraw. Closing saves the custom settings, shows a tip, resets music, redraws
 * the model and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class BattleSetPhonePanel : MonoBehaviour
{

	public GameObject btnClose;
	public DataGroup audioGrid;
	public DataGroup controllGrid;


	public List<BattleSetControllItemVo> controllList = new List<BattleSetControllItemVo> ();
	public List<BattleSetAudioItemVo> audioList = new List<BattleSetAudioItemVo> ();


	private bool isInit = false;

	public BattleSetPhonePanel ()
	{
	}

	private void init ()
	{
		if (isInit)
			return;
		isInit = true;
		Utils.setUiItemWithSameName (this, new string[]{"controllGrid"}, "controll");
		Utils.setUiItemWithSameName (this, new string[]{"audioGrid", "btnClose"});

		controllGrid.init (controllList, typeof(BattleSetControllItem));
		audioGrid.init (audioList, typeof(BattleSetAudioItem));

		//uievent
		UIEventListener.Get (btnClose).onClick = onClickClose;


	}


	private void onClickClose (GameObject go)
	{
			
		Model.battleSetVo.saveCustom ();

		Proxy.textTipProxy.addText ("设置成功！");
		View.scene.resetMusic ();

		BattleUIController.Instance._uiController2.redrawModel ();
		hide ();
	}


	private void Awake ()
	{
		init ();
	}



	public void show ()
	{

		// Called here as well as in Awake so the grids are initialised before redraw, since Awake
		// does not run while the object is inactive; the flag stops a second init.
		init ();
		gameObject.SetActive (true);
		redraw ();

	}

	public void hide ()
	{

		gameObject.SetActive (false);
	}

	public void redraw ()
	{
		redrawControllGrid ();
		redrawAudioGrid ();
	}

	private void redrawControllGrid ()
	{
		controllList.Clear ();

		// Joystick row first, then the four-direction row.
		controllList.Add (new BattleSetControllItemVo (true));
		controllList.Add (new BattleSetControllItemVo (false));
		controllGrid.flushData ();
	}


	private void redrawAudioGrid ()
	{

		audioList.Clear ();

		// Sound row first, then music.
		audioList.Add (new BattleSetAudioItemVo (BattleAudioEnum.sound));
		audioList.Add (new BattleSetAudioItemVo (BattleAudioEnum.music));
		audioGrid.flushData ();

	}


}
