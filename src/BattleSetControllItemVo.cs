/*
 * Display values for one control-mode row; it is selected when its mode matches the model's
 * isJoystick.
 */
using UnityEngine;

public class BattleSetControllItemVo
{

	public bool controllSelect;

	public bool isJoyStick;

	public string labName;


	public BattleSetControllItemVo (bool isJoystick)
	{
		this.isJoyStick = isJoystick;
		labName = isJoystick ? "固定摇杆" : "四向按键";
		controllSelect = isJoystick == Model.battleSetVo.isJoystick;

	}
}
