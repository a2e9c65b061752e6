using UnityEngine;

/// <summary>
/// One named look of an object. An object carries one UIState per look; ChangeToState on any of
/// them shows the objects of the named look and hides the objects that only the other looks show.
/// </summary>
public class UIState : MonoBehaviour
{
    public string stateName;

    /// <summary>
    /// Objects that are active in this look (set in the prefab); a look may show none.
    /// </summary>
    public GameObject[] showObjects = new GameObject[0];

    public void ChangeToState(string stateName)
    {
        UIState[] states = GetComponents<UIState>();
        UIState target = null;
        // Everything any look shows is hidden first, then the target's objects are shown, so an
        // object shared by two looks stays visible in both.
        foreach (UIState state in states)
        {
            if (state.stateName == stateName)
            {
                target = state;
            }
            foreach (GameObject go in state.showObjects)
            {
                go.SetActive(false);
            }
        }
        foreach (GameObject go in target.showObjects)
        {
            go.SetActive(true);
        }
    }
}
