/*
 * Draws a test button that calls ScreenManager.setFull, and shows in the label on the same object
 * which key-input check passed.
 */
using UnityEngine;

public class KeyTest : MonoBehaviour {
    private UILabel label;

    private void Awake()
    {
      label = GetComponent<UILabel>();  
    }

    private void OnGUI()
    {
        GUI.FocusWindow(1);
        if (GUI.Button(new Rect(100, 100, 100, 50), "test"))
        {
            ScreenManager.setFull();
        }

        if (Input.GetKey(KeyCode.A))
        {
            label.text = "getkey";
        }

        // This check runs after the A check, so on a frame with a fresh key press it overwrites
        // "getkey".
        if (Input.anyKeyDown)
        {
            label.text = "anykeydown";
        }
    }
}
