/*
 * Each time the object is enabled, restarts every UISpriteAnimation and UI2DSpriteAnimation on it
 * from the beginning and enables the 2D ones; the components are looked up once and then cached.
 */
using UnityEngine;

public class AutoAnimation : MonoBehaviour {
	private UISpriteAnimation[] tws;
	private UI2DSpriteAnimation[] dtws;
	
	void OnEnable () {
		if (tws == null) {
			tws = this.GetComponents<UISpriteAnimation>();
		}

		if (tws != null) {
			foreach (UISpriteAnimation tw in tws) {
				tw.ResetToBeginning();
			}
		}
		
		if (dtws == null) {
			dtws = this.GetComponents<UI2DSpriteAnimation>();
		}
		
		if (dtws != null) {
			foreach (UI2DSpriteAnimation tw in dtws) {
				tw.ResetToBeginning();
				tw.enabled = true;
			}
		}
	}
	
}
