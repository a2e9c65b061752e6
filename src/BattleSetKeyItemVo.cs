/*
 * Display values for one key-binding row, built from the key's settings record and the settings
 * proxy's current selection.
 */
using UnityEngine;

public class BattleSetKeyItemVo
{

	public string labCustomKey;
	public string labDefaultKey;

	public string labName;

	public bool isSelected;


	public BattleKeyVo battleKeyVo;
	public BaseSetPanel baseSetPanel;

	public BattleSetKeyItemVo (BattleKeyEnum battleKeyEnum, BaseSetPanel baseSetPanel)
	{
		this.baseSetPanel = baseSetPanel;


		battleKeyVo = Model.battleSetVo.getBattleKeyVo (battleKeyEnum);

		// When the model reports the default key as already used by a custom binding, the default
		// label is left empty; an unset custom key shows 未设置.
		KeyCode defaultKeyCode = Model.battleSetVo.isCustomKeyExist (battleKeyVo.defaultKeyCode) ? KeyCode.None : battleKeyVo.defaultKeyCode;

		labName = battleKeyVo.keyName;
		labDefaultKey = defaultKeyCode != KeyCode.None ? Proxy.battleSetProxy.getKeyCodeDescribe (defaultKeyCode) : string.Empty;
		labCustomKey = battleKeyVo.customKeyCode != KeyCode.None ? Proxy.battleSetProxy.getKeyCodeDescribe (battleKeyVo.customKeyCode) : "未设置";

		isSelected = battleKeyEnum == Proxy.battleSetProxy.selectedKeyEnum;

	}
}
