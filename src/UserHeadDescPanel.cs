/*
 * Hover popup that shows a text description near a given world position; the head and frame items
 * call show on hover and hide when the pointer leaves.
 */
using UnityEngine;

public class UserHeadDescPanel : MonoBehaviour
{
    public UISprite bg;
    public UILabel labDesc;
    private bool isInit;
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labDesc",
            "bg"
        });
    }
    // Use this for initialization
    void Awake()
    {
        init();
    }
    public void show(string strDesc, Vector3 position, Vector3 offset)
    {
        init();
        gameObject.SetActive(true);
        labDesc.text = strDesc;
        // The background is 40 wider than the text: a label 200 wide gives 240.
        bg.width = labDesc.width + 40;
        transform.position = position;
        // The offset is added in local space after placing at the world position, so (0, 80, 0)
        // moves the popup up in the parent's units.
        transform.localPosition += offset;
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
