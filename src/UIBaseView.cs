using UnityEngine;

/// <summary>
/// Base of every view a UIProxy builds; show and hide only switch the view's object on and off,
/// subclasses draw around them.
/// </summary>
public class UIBaseView : MonoBehaviour
{
    /// <summary>
    /// The proxy that built this view, set once the view has been instantiated.
    /// </summary>
    public BaseUIProxy proxy;

    public virtual void show()
    {
        gameObject.SetActive(true);
    }

    public virtual void hide()
    {
        gameObject.SetActive(false);
    }
}
