/*
 * Splash panel that is shown and hidden by toggling its GameObject, and that listens for the
 * Timing event only while enabled.
 */
using UnityEngine;

public class LoadingSplashPanel : MonoBehaviour
{
    private bool isInit=false;
    #region init
    private void init()
    {
        if (isInit) { return;}
        isInit = true;
    }
    #endregion
    private void Awake()
    {
        init();
    }
    private int count = 0;
    private void OnEnable()
    {
        Model.eventManager.addEventListener(BaseEvent.Timing, onTiming);
    }


    /// <summary>
    /// Removing the listener on disable stops the event manager from calling into a hidden panel.
    /// </summary>
    private void OnDisable()
    {
        Model.eventManager.removeEventListener(BaseEvent.Timing, onTiming);
    }


    private void onTiming(GameEventArgs e)
    {
    }

    public void show()
    {
        init();
        gameObject.SetActive(true);
        redraw();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void redraw()
    {
    }
}
