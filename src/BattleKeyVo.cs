/*
 * Maps one battle action to a name, a default key and an optional custom key that overrides it.
 */
using UnityEngine;


public class BattleKeyVo
{
	public BattleKeyEnum keyEnum;
	public string keyName;


	public  KeyCode  defaultKeyCode;
	public KeyCode customKeyCode;

	public BattleKeyVo (BattleKeyEnum keyEnum, string keyName, KeyCode defaultKeyCode)
	{
		this.keyEnum = keyEnum;
		this.keyName = keyName;
		this.defaultKeyCode = defaultKeyCode;
	}

	public KeyCode getKeyCode ()
	{
		// An unset custom key is KeyCode.None, the enum's zero value, so the default applies.
		return customKeyCode != KeyCode.None ? customKeyCode : defaultKeyCode;
	}
}
