/*
 * Hover description panel for a tool. show fills the label with the tool's name and description
 * from ToolBaseMap in two color-tagged lines, and grows the background to the label height plus
 * 15. It then places itself at the given world position plus a local offset.
 */
using UnityEngine;
public class HeroDescPanel : MonoBehaviour
{
    public UISprite bg;
    public UILabel labDesc;
    bool isInit;

    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "labDesc", "bg" });
    }

    void Awake()
    {
        init();
    }

    public void show(int itemId, Vector3 position, Vector3 offset)
    {
        init();
        gameObject.SetActive(true);

        ToolBaseVo toolVo = BaseData.ToolBaseMap[itemId];
        labDesc.text = string.Format("[e900d0]{0}[-]\n[0063e9]   {1}[-]", toolVo.Name, toolVo.Des);

        bg.height = labDesc.height + 15;

        transform.position = position;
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
