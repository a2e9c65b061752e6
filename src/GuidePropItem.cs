/*
 * One clickable prop guide step, identified by its id field. A click is forwarded to the object
 * registered under the same id in GuideProxy, then this step hides and asks GuideProxy to show the
 * next step or finish the prop guide.
 */
using UnityEngine;
public class GuidePropItem : MonoBehaviour
{
    public GameObject btn;
    public int id;
    bool isInit;

    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "btn" });

        UIEventListener.Get(btn).onClick = onClickbtn;
    }
    void onClickbtn(GameObject go)
    {
        GuideGameObjectVo guideGameObjectVo = Proxy.guideProxy.getGuideGameObjectVo(id);
        UICamera.Notify(guideGameObjectVo.go, guideGameObjectVo.functionName, guideGameObjectVo.go);

        hide();

        Proxy.guideProxy.tryFinishPropGuide(id);
    }
    void Awake()
    {
        init();
    }
    public void show()
    {
        gameObject.SetActive(true);
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
}
