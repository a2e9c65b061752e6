/*
 * Render for one audio row in the phone settings panel: a name, open and close buttons, and a
 * volume slider. User changes are written straight into the row's BattleAudioVo, and open or close
 * rebuilds the row from the model so the buttons, slider and sprite follow the new state.
 */
using UnityEngine;

public class BattleSetAudioItem : BaseItemRender
{

	//local
	public UILabel labName;

	public UISprite volumeUp;
	public UISprite volumeYuan;


	public GameObject btnClose;
	public GameObject btnOpen;
	public UISlider volume;



	private bool isInit = false;

	private BattleSetAudioItemVo battleSetAudioItemVo;

	public BattleSetAudioItem ()
	{

	}

	private void init ()
	{
		// Awake and updateData both call this; whichever runs first binds the children and hooks
		// the events, and the flag keeps that to once.
		if (isInit)
			return;
		isInit = true;

		Utils.setUiItemWithSameName (this, new string[]{
			"btnClose", "btnOpen","labName",
			"volume"});

		Utils.setUiItemWithSameName (this, new string[]{
			"volumeUp","volumeYuan"}, "volume");

		//uievent
		UIEventListener.Get (btnClose).onClick = onClickClose;
		UIEventListener.Get (btnOpen).onClick = onClickOpen;
		volume.onDragFinished += onDragFinished;
	}

	private void onDragFinished ()
	{

		// Volume is stored only when a drag ends, not while the slider moves.
		battleSetAudioItemVo.battleAudioVo.customVolume = volume.value;


	}

	private void onClickOpen (GameObject go)
	{
		battleSetAudioItemVo.battleAudioVo.customIsOpen = true;
		updateData (new BattleSetAudioItemVo (battleSetAudioItemVo.battleAudioVo.audioEnum));
	}

	private void onClickClose (GameObject go)
	{
		battleSetAudioItemVo.battleAudioVo.customIsOpen = false;
		updateData (new BattleSetAudioItemVo (battleSetAudioItemVo.battleAudioVo.audioEnum));

	}


	private void Awake ()
	{
		init ();
	}


	public override void updateData (object data)
	{
		base.updateData (data);
		init ();

		battleSetAudioItemVo = data as BattleSetAudioItemVo;

		if (battleSetAudioItemVo == null) {
			gameObject.SetActive (false);
			return;
		}


		gameObject.SetActive (true);
		// Close shows while the channel is open and open shows while it is closed, so one button
		// is visible at a time.
		btnClose.SetActive (battleSetAudioItemVo.isOpen);
		btnOpen.SetActive (!battleSetAudioItemVo.isOpen);
		labName.text = battleSetAudioItemVo.labName;

		volume.value = battleSetAudioItemVo.volume;

		volumeUp.spriteName = battleSetAudioItemVo.volumeUp;

	}
}
