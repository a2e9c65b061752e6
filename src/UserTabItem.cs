/*
 * UserTabItemVo marks itself selected when its tab equals Proxy.userProxy.selectedTab at
 * construction time. Clicking a UserTabItem asks UserView to switch to its tab.
 */
using UnityEngine;
using protocol;

public class UserTabItemVo : BaseTabItemVo
{
	public UserTabEnum userTabEnum;
	
	public UserTabItemVo(string labName, UserTabEnum userTabEnum):base(labName,userTabEnum == Proxy.userProxy.selectedTab){
		this.userTabEnum = userTabEnum;
	}
	
}

public class UserTabItem : BaseTabItem {

	UserTabItemVo userTabItemVo;
	
	protected override void onClickItem (GameObject go)
	{
		View.userView.selectTab(userTabItemVo.userTabEnum);
	}
	
	public override void updateData (object data)
	{
		base.updateData (data);
		userTabItemVo = data as UserTabItemVo;
		if(userTabItemVo == null){
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
	}
	
}
