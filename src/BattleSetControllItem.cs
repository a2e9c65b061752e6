/*
 * Render for one control-mode row: it shows its name and a selected mark, and a click stores its
 * mode in the battle settings model and redraws the phone panel.
 */
using UnityEngine;

public class BattleSetControllItem : BaseItemRender
{
	//local

	public GameObject controllSelect;
	public UILabel labName;

	private bool isInit = false;
	private BattleSetControllItemVo battleSetControllItemVo;

	public BattleSetControllItem ()
	{

	}

	private void init ()
	{
		if (isInit)
			return;
		isInit = true;

		Utils.setUiItemWithSameName (this, new string[]{
			"controllSelect", "labName"});

		UIEventListener.Get (gameObject).onClick = onClickItem;

	}


	private void onClickItem (GameObject go)
	{

		Model.battleSetVo.isJoystick = battleSetControllItemVo.isJoyStick;
		// Redrawing the phone panel rebuilds both rows, which moves the selected mark to the
		// clicked one.
		BattleUIController.Instance._uiController2.battleSetPhonePanel.redraw ();

	}

	private void Awake ()
	{
		init ();
	}

	public override void updateData (object data)
	{
		base.updateData (data);
		init ();

		battleSetControllItemVo = data as BattleSetControllItemVo;

		if (battleSetControllItemVo == null) {
			gameObject.SetActive (false);
			return;
		}


		gameObject.SetActive (true);

		controllSelect.SetActive (battleSetControllItemVo.controllSelect);
		labName.text = battleSetControllItemVo.labName;


	}
}
