/*
 * ArmyHeroItemVo passes a skin id on to HeroItemVo. ArmyHeroItem binds its sprites and labels once
 * by name, and show only toggles its visibility depending on whether a value object was given.
 */
using UnityEngine;

public class ArmyHeroItemVo : HeroItemVo
{
    public ArmyHeroItemVo(int skinId) : base(skinId)
    {

    }
}

public class ArmyHeroItem : MonoBehaviour 
{
    private UIState uiState;

    public GameObject frame;
	public UISprite  clickLight;
	public UISprite  experience;
	public UILabel 	testTimeLabel;

    public UISprite quality;
    public UISprite icon;
    public UILabel labHeroName;


    private bool isInit;

    /// <summary>
    /// Also fetches the UIState on the same GameObject; it is called only through init, whose flag
    /// limits it to one run.
    /// </summary>
    protected void initItem()
    {
        this.uiState = this.GetComponent<UIState>();

        Utils.setUiItemWithSameName(this, new string[] {
			"frame", "clickLight", "experience","testTimeLabel"
        }, string.Empty);

        Utils.setUiItemWithSameName(this, new string[] {
            "labHeroName","quality","icon"
        }, string.Empty);

    }

    void Awake()
    {
        this.init();
    }
    protected void init()
    {
        if (isInit) { return; }
        isInit = true;

        this.initItem();
    }

    public void show(ArmyHeroItemVo data)
    {
        this.init();
       
        ArmyHeroItemVo vo = data;
        // A null value hides the item instead of drawing it.
        if (vo == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }
}
