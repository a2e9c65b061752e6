using UnityEngine;

/// <summary>
/// Steps through every `UIState` component on the same object as `state`, one per button press, and
/// switches to each `stateName` in turn.
/// </summary>
public class StateTest : MonoBehaviour {

    public UIState state;
    private int current;
    private UIState[] stateList;
    private bool isInit;

    private void Awake()
    {
        init();
    }

    private void init()
    {
        if (!state)
        {
            state = GetComponent<UIState>();    
        }
        stateList = state.GetComponents<UIState>();
    }
    
    public void change()
    {
        // Re-reading the components on each call picks up states added after `Awake`.
        init();
        Debug.LogError("change to state : " + stateList[current].stateName);
        state.ChangeToState(stateList[current].stateName);
        current++;
        // Wraps the index, so with three states the order is 0, 1, 2, 0, …
        if (current >= stateList.Length)
        {
            current = 0;
        }
    }

    private void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 50), "test"))
        {
            change();
        }
    }
}
