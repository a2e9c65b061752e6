/*
 * On Awake, creates the item prefab as a child, keeping the prefab's name.
 */
using UnityEngine;

public class UIItemLoader : MonoBehaviour {
	public GameObject item;
	// Use this for initialization
	void Awake () {
		GameObject go = NGUITools.AddChild (gameObject, item);
        go.name = item.name;
	}
}
