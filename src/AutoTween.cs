/*
 * Each time the object is enabled, rewinds and enables every UITweener on it, found on first
 * enable.
 */
using UnityEngine;

public class AutoTween : MonoBehaviour {
	private UITweener[] tws;
	
	void OnEnable () {
		if (tws == null) {
			tws = this.GetComponents<UITweener>();
		}
		foreach (UITweener tw in tws) {
			tw.ResetToBeginning();
			tw.enabled = true;
		}
	}

}
