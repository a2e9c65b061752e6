/*
 * Lets a click on an input's label select that input by sending it OnSelect messages, after first
 * deselecting any other selected input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WebGLNativeInputField: MonoBehaviour
{
	UIInput uiInput;
	UILabel uiLabel;
	List<UIWidget.Pivot> centerPivots= new List<UIWidget.Pivot>{UIWidget.Pivot.Left, UIWidget.Pivot.Center, UIWidget.Pivot.Right};
	List<UIWidget.Pivot> bottomPivots = new List<UIWidget.Pivot>{UIWidget.Pivot.BottomLeft, UIWidget.Pivot.Bottom, UIWidget.Pivot.BottomRight};
	
	void Awake()
	{
		uiInput = GetComponent<UIInput> ();
		// uiInput.label must be set, or registering the click listener below fails.
		uiLabel = uiInput.label;
		UIEventListener.Get (uiLabel.gameObject).onClick = OnClickInput;
	}
	
	void OnDisable()
	{
		
	}
	
	void OnClickInput(GameObject go)
	{
		// Sending OnSelect(false) to another selected input first keeps only one input selected;
		// DontRequireReceiver stops either send from logging an error when no component handles
		// it.
		if (UIInput.selection != null && UIInput.selection != uiInput) 
		{
			UIInput.selection.SendMessage ("OnSelect", false, SendMessageOptions.DontRequireReceiver);
		}
		uiInput.SendMessage ("OnSelect", true, SendMessageOptions.DontRequireReceiver);
	}
	
	IEnumerator OverlayHtmlCoroutine()
	{
		yield return new WaitForEndOfFrame ();
	}
}
