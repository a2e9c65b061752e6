/*
 * Tab button data and view for the frame picker: each Vo records, when built, whether its tab is
 * the proxy's current tab, and a click asks the frame panel to switch to that tab.
 */
using UnityEngine;
using protocol;

public class UserHeadBgTabItemVo : BaseTabItemVo
{
    public UserHeadBgTabEnum userHeadBgTabEnum;
    public UserHeadBgTabItemVo(string labName, UserHeadBgTabEnum userHeadBgTabEnum)
        : base(labName, userHeadBgTabEnum == Proxy.userProxy.selectedHeadBgTab)
    {
        this.userHeadBgTabEnum = userHeadBgTabEnum;
    }
}

public class UserHeadBgTabItem : BaseTabItem
{
    private UserHeadBgTabItemVo userHeadBgTabItemVo;

    protected override void onClickItem(GameObject go)
    {
        // The panel ignores a click on the tab that is already current.
        View.userView.userDataPanel.userHeadBgPanel.selectTab(userHeadBgTabItemVo.userHeadBgTabEnum);
    }
    public override void updateData(object data)
    {
        base.updateData(data);
        userHeadBgTabItemVo = data as UserHeadBgTabItemVo;
        if (userHeadBgTabItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
    }
}
