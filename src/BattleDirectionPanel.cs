/*
 * Each button is bound once, on whichever of Awake or show runs first; after that, every press or
 * release goes out as a numbered face through Model.eventManager.
 */
using UnityEngine;

/// <summary>
/// 四向按键
/// The four direction keys shown instead of the joystick. Pressing a key dispatches
/// BaseEvent.PressDirection with its face; releasing it dispatches face 0.
/// </summary>
public class BattleDirectionPanel : MonoBehaviour
{

	public GameObject btnRight;
	public GameObject btnLeft;
	public GameObject btnUp;
	public GameObject btnDown;


	private bool isInit = false;

	private void init ()
	{
		if (isInit)
			return;
		isInit = true;
		Utils.setUiItemWithSameName (this, new string[]{"btnRight", "btnLeft", "btnUp", "btnDown"});

		//uievent
		UIEventListener.Get (btnRight).onPress = (GameObject go, bool isPress) => {
			onPressDirection (1, isPress);
		};
		UIEventListener.Get (btnLeft).onPress = (GameObject go, bool isPress) => {
			onPressDirection (2, isPress);
		};
		UIEventListener.Get (btnUp).onPress = (GameObject go, bool isPress) => {
			onPressDirection (3, isPress);
		};
		UIEventListener.Get (btnDown).onPress = (GameObject go, bool isPress) => {
			onPressDirection (4, isPress);
		};
	}


	private void Awake ()
	{
		init ();
	}


	private void onPressDirection (int face, bool isPress)
	{
		// A release always sends 0, whichever key was let go. So releasing one key while another
		// is still held reports that nothing is held.
		Model.eventManager.dispatchEvent (new GameEventArgs (BaseEvent.PressDirection, new BattleDirectionVo (isPress ? face : 0)));
	}


	public void show ()
	{
		// Calling init here binds the buttons even when show runs before Awake has.
		init ();
		gameObject.SetActive (true);
	}

	public void hide ()
	{
		gameObject.SetActive (false);
	}
}
