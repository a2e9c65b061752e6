/*
 * Shows one pooled "hero_hy" object that every HeroPhantom shares through static fields. show
 * creates the object on first use, sets its controller's skin ids and starts it, then stores the
 * caller's callback. When the controller finishes, onFinish runs that callback and hides the
 * object. destory tears down the shared object.
 */
using UnityEngine;
public class HeroPhantom : MonoBehaviour
{
    /// <summary>
    /// This flag only lets init run its body once per instance.
    /// </summary>
    bool isInit;

    static HeroHYController heroHYController;

    EventDelegate.Callback onPhantomFinish;

    static GameObject goPhantom;

    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
    }

    void onFinish()
    {
        if (onPhantomFinish != null)
        {
            onPhantomFinish();
        }
        hide();
    }

    public void show(int hySkinId, int aniId, EventDelegate.Callback onPhantomFinish)
    {
        init();

        if (goPhantom == null)
        {
            // The object is created only when none exists yet, so later show calls reuse it and
            // its controller.
            goPhantom = PoolManager.Instance.GetObj("hero_hy", "prefabs");
            goPhantom.name = "hero_hy";
            goPhantom.transform.position = new Vector3(-3, -1);
            goPhantom.SetActive(false);

            heroHYController = goPhantom.AddComponent<HeroHYController>();
        }
        // The shared object's finish is bound to the instance that shows it last.
        heroHYController.onFinish = onFinish;

        heroHYController.gameObject.SetActive(true);

        heroHYController.setHeroSkinId(aniId);
        heroHYController.setHySkinId(hySkinId);
        heroHYController.init();
        heroHYController.reset();

        // onFinish reads this field when the controller finishes, so each show call replaces the
        // previous callback.
        this.onPhantomFinish = onPhantomFinish;

        redraw();
    }
    public void hide()
    {
        // The controller is static, so hiding any instance hides whatever phantom is showing.
        if (heroHYController != null)
        {
            heroHYController.hide();
        }
    }
    public static void destory()
    {
        if (goPhantom != null)
        {
            heroHYController.destory();
            Destroy(goPhantom);
        }
    }

    public void redraw()
    {
    }
}
