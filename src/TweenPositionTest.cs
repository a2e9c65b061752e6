using UnityEngine;

/// <summary>
/// Scrolls this label horizontally from +x to −x and plays the tween three times in all.
/// </summary>
public class TweenPositionTest : MonoBehaviour
{
    public TweenPosition tweenPosition;
    public UILabel labContent;
    private int count = 1;

    private void Awake()
    {
        tweenPosition = GetComponent<TweenPosition>();
        labContent = GetComponent<UILabel>();
        // Half the label width plus 183, so a label 400 wide gives x = ±383.
        float to = labContent.width / 2f + 183;
        tweenPosition.from = new Vector3(to, 0, 0);
        tweenPosition.to = new Vector3(-to, 0, 0);

        // Keeps speed constant: 383 units take 8 seconds.
        tweenPosition.duration = to / 383 * 8;
            
        EventDelegate.Add(tweenPosition.onFinished, onFinish);
    }

    private void onFinish()
    {
        Debug.LogError(count);
        count++;
        // `count` starts at 1, so finishes log 1, 2 and 3, and only the first two restart the
        // tween.
        if (count <= 3)
        {
            tweenPosition.ResetToBeginning();
            tweenPosition.enabled = true;
        }
    }
}
