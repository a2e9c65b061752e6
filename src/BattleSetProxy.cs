/*
 * Turns KeyCode values into display text by substring replacement, and holds the key row currently
 * selected for rebinding.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleSetProxy : UIProxy<BattleSetView>
{

	/// <summary>
	/// Read by key rows to decide which one is selected and captures the next key press.
	/// </summary>
	public BattleKeyEnum selectedKeyEnum;
	public Dictionary<string, string> keyCodeReplaces;


	public BattleSetProxy ()
	{
		keyCodeReplaces = new Dictionary<string, string> ();
		keyCodeReplaces.Add ("Alpha", string.Empty);
		keyCodeReplaces.Add ("Keypad", "小键盘");
		keyCodeReplaces.Add ("Period", ".");
		keyCodeReplaces.Add ("Divide", "%");
		keyCodeReplaces.Add ("Multiply", "*");
		keyCodeReplaces.Add ("Minus", "-");
		keyCodeReplaces.Add ("Plus", "+");
		keyCodeReplaces.Add ("Return", "回车");
		keyCodeReplaces.Add ("Enter", "回车");
		keyCodeReplaces.Add ("UpArrow", "↑");
		keyCodeReplaces.Add ("DownArrow", "↓");
		keyCodeReplaces.Add ("RightArrow", "→");
		keyCodeReplaces.Add ("LeftArrow", "←");
		keyCodeReplaces.Add ("Space", "空格");
		keyCodeReplaces.Add ("LeftControl", "Ctrl");
		keyCodeReplaces.Add ("RightControl", "Ctrl");

	}


	public string getKeyCodeDescribe (KeyCode keyCode)
	{
		string describe = keyCode.ToString ();

		// Every matching pair is applied in turn, so replacements combine: Alpha1 gives 1,
		// KeypadPlus gives 小键盘+, LeftControl gives Ctrl, and A stays A.
		foreach (KeyValuePair<string, string> pair in keyCodeReplaces) {
			if (describe.Contains (pair.Key)) {
				describe = describe.Replace (pair.Key, pair.Value);
			}
		}

		return describe;
	}

	public string getKeyCodeDescribe (BattleKeyEnum battleKeyEnum)
	{
		// Resolves the action's key through the settings model first.
		KeyCode keyCode = Model.battleSetVo.getKeyCode (battleKeyEnum);

		return getKeyCodeDescribe (keyCode);
	}
}
