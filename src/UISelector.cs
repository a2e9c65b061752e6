using UnityEngine;

/// <summary>
/// Sits on a button grid: a click on any of the grid's children is sent to the view above it as
/// OnSelected(child), so the view handles all its buttons in one place by name.
/// </summary>
public class UISelector : MonoBehaviour
{
    private UIBaseView view;

    private void Awake()
    {
        view = GetComponentInParent<UIBaseView>();
        foreach (Transform child in transform)
        {
            UIEventListener.Get(child.gameObject).onClick = onClickItem;
        }
    }

    private void onClickItem(GameObject go)
    {
        view.gameObject.SendMessage("OnSelected", go);
    }
}
