// Stand-in for NGUI's UIProgressBar: keeps a value clamped to 0..1. onDragFinished is run when a
// drag on it ends (see UISlider).
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public delegate void OnDragFinished();

    [System.NonSerialized] public OnDragFinished onDragFinished;

    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
