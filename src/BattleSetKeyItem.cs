/*
 * Render for one key-binding row: the action name, default and custom key labels, and a selected
 * mark. A click on the custom area makes this row the selected one in the settings proxy. While
 * selected, OnGUI captures the next key press as the custom key and redraws the panel's key grid.
 */
using UnityEngine;

public class BattleSetKeyItem : BaseItemRender
{
	//local

	public UILabel labCustomKey;
	public UILabel labDefaultKey;

	public UILabel labName;

	public UISprite bgDefault;
	public UISprite bgCustom;
	public GameObject custom;


	public GameObject bgSelected;



	private bool isInit = false;
	private BattleSetKeyItemVo battleSetKeyItemVo;

	public BattleSetKeyItem ()
	{

	}

	private void init ()
	{
		if (isInit)
			return;
		isInit = true;

		Utils.setUiItemWithSameName (this, new string[]{
			"labDefaultKey", "bgDefault"
		}, "default");
		Utils.setUiItemWithSameName (this, new string[]{
			"labCustomKey", "bgSelected", "bgCustom"
		}, "custom");

		Utils.setUiItemWithSameName (this, new string[]{
			"custom", "labName"});

		//uievent
		UIEventListener.Get (custom).onClick = onClickCustom;
	}

	private void onClickCustom (GameObject go)
	{

		// Redrawing the grid rebuilds each row's vo from the proxy selection, so the mark moves to
		// this row and only it captures keys.
		Proxy.battleSetProxy.selectedKeyEnum = battleSetKeyItemVo.battleKeyVo.keyEnum;

		battleSetKeyItemVo.baseSetPanel.redrawKeyGrid ();
	}


	private void Awake ()
	{
		init ();
	}

	private void OnGUI ()
	{
		if (battleSetKeyItemVo == null || !battleSetKeyItemVo.isSelected) {


			return;
		}
	
		if (Input.anyKeyDown) {
			Event e = Event.current;

			// Non-key events, KeyCode.None, Return and the key already bound are skipped, so
			// pressing the same key again does not rewrite it.
			if (e.isKey
			    && e.keyCode != KeyCode.None
			    && e.keyCode != KeyCode.Return
			    && e.keyCode != battleSetKeyItemVo.battleKeyVo.customKeyCode) {

				Model.battleSetVo.setBattleCustomKey (battleSetKeyItemVo.battleKeyVo.keyEnum, e.keyCode);

				battleSetKeyItemVo.baseSetPanel.redrawKeyGrid ();

			}
		}
	}

	public override void updateData (object data)
	{
		base.updateData (data);
		init ();

		battleSetKeyItemVo = data as BattleSetKeyItemVo;


		if (battleSetKeyItemVo == null) {
			gameObject.SetActive (false);
			return;
		}


		gameObject.SetActive (true);


		labDefaultKey.text = battleSetKeyItemVo.labDefaultKey;
		labCustomKey.text = battleSetKeyItemVo.labCustomKey;
		labName.text = battleSetKeyItemVo.labName;


		bgSelected.SetActive (battleSetKeyItemVo.isSelected);
	}
}
