/*
 * ArmyItemVo copies one protocol.CommonArmy into display strings plus its id. ArmyItem draws that
 * value as a grid row with colour-tagged labels and sends ArmyJoinRqst for the row's army when its
 * join button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmyItemVo
{
    public string armyName;
    public string armyMenberNum;
    public string armyMenberRequire;
    public int armyId;
    public ArmyItemVo(protocol.CommonArmy commonArmy)
    {
        this.armyId = commonArmy.id;
        this.armyName = commonArmy.name;
        this.armyMenberNum = commonArmy.num.ToString();
        // The requirement text is a fixed prefix plus limitRankId, e.g. limitRankId 5 gives the
        // prefix followed by 5.
        this.armyMenberRequire ="等级" + commonArmy.limitRankId;
    }
}

public class ArmyItem : BaseItemRender
{

    public GameObject joinBtn;
    public UILabel armyName;
    public UILabel armyMenberNum;
    public UILabel armyMenberRequire;
    private ArmyItemVo vo;
    private bool isInit;
    protected void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] {
            "joinBtn","armyName","armyMenberNum","armyMenberRequire"
        }, string.Empty);
        UIEventListener.Get(this.joinBtn).onClick = OnClick;
    }
    private void OnClick(GameObject go)
    {
        // Uses the value object last given to updateData.
        new ArmyJoinRqst(vo.armyId).send();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as ArmyItemVo;
        if (vo == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        base.gameObject.SetActive(true);
        this.armyName.text = "[ab6900]家族名称：[-]" + string.Format("[ff6000]{0}[-]", vo.armyName);
        // The member count is shown against a fixed 50, e.g. "12" gives 12/50 inside the colour
        // tags.
        this.armyMenberNum.text = "[ab6900]成员：[-]" + string.Format("[ff6000]{0}/50[-]", vo.armyMenberNum);
        this.armyMenberRequire.text = "[ab6900]加入要求：[-]" + string.Format("[ff6000]{0}", vo.armyMenberRequire);
    }
}
