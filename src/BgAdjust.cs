/*
 * Scales the attached UITexture's width and height once on Awake by ScreenManager.adjustMultiple,
 * rounding down.
 */
using UnityEngine;

public class BgAdjust : MonoBehaviour
{
    private void Awake()
    {
        UITexture component = base.GetComponent<UITexture>();
        if (component != null)
        {
            // For example, a width of 101 with a multiple of 1.5 gives 151.5, which is floored to
            // 151.
            component.width = Mathf.FloorToInt((float)component.width * ScreenManager.adjustMultiple);
            component.height = Mathf.FloorToInt((float)component.height * ScreenManager.adjustMultiple);
        }
    }
}
