/// <summary>
/// Draws the cup header shared by the achievement items. init runs initItem once, from Awake or
/// from the first updateData, and subclasses override initItem to bind more widgets. updateData
/// hides the object for data that is not a BaseAchievement2ItemVo. Otherwise it sets the sprites
/// cup{bg} and cuptip{bg}, keeps the tip sprite hidden, and uses the icon number as a sprite name.
/// </summary>
public class BaseAchievement2Item : BaseItemRender {
    public UISprite cupBg;
    public UISprite cupIcon;
    public UISprite cupIconTip;
    public UILabel cupTitle;
    private BaseAchievement2ItemVo vo;
    private bool isInit;

    protected void init() {
        if (isInit) {
            return;
        }
        isInit = true;
        initItem();
    }

    protected virtual void initItem() {
        Utils.setUiItemWithSameName(this, new string[] { "cupBg", "cupIcon", "cupIconTip", "cupTitle" });
    }

    private void Awake() {
        init();
    }

    public override void updateData(object data) {
        base.updateData(data);
        init();
        vo = data as BaseAchievement2ItemVo;
        if (vo == null) {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
        cupTitle.text = vo.cupTitle;
        cupBg.spriteName = string.Format("cup{0}", vo.bg);
        cupIconTip.spriteName = string.Format("cuptip{0}", vo.bg);
        cupIconTip.gameObject.SetActive(false);
        cupIcon.spriteName = string.Format("{0}", vo.icon);
    }
}
