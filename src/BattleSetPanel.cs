/*
 * Battle-side settings panel that adds a close button which hides it and hides after confirm.
 * After a successful set it also reloads the battle set layer and resets fullscreen.
 */
using UnityEngine;

public class BattleSetPanel : BaseSetPanel
{
	//local

	public GameObject btnClose;

	public BattleSetPanel ()
	{
	}


	//init
	protected override void initItem ()
	{
		base.initItem ();

		Utils.setUiItemWithSameName (this, new string[]{"btnClose"});


		//uievent
		UIEventListener.Get (btnClose).onClick = onClickClose;

	}


	private void onClickClose (GameObject go)
	{
		hide ();
	}


	protected override void onSetSuccess ()
	{
		base.onSetSuccess ();

		BattleUIController.Instance.reloadSetLayer ();
		ScreenManager.resetFullscreen ();

	}

	protected override void onClickSure (GameObject go)
	{
		base.onClickSure (go);
		hide ();
	}



}
