/*
 * Static dialog calls that, as written here, return the given default string, report no active or
 * canceled overlay, give an empty value and do nothing when the overlay is set up or hidden.
 */
using UnityEngine;

public class WebNativeDialog
{
	public static string OpenNativeStringDialog (string title, string defaultValue)
	{
		return defaultValue;
	}

	public static void SetUpOverlayDialog(string title, float x,float y, float w, float h,float yOffsetMultiple)
	{
		
	}

	public static void HideOverlayDialog ()
	{
	}
	
	public static bool IsOverlayDialogActive ()
	{
		return false;
	}
	public static bool IsOverlayDialogCanceled ()
	{
		return false;
	}
	public static string GetOverlayDialogValue ()
	{
		return string.Empty;
	}
}
