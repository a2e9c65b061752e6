/*
 * RankTabItemVo is marked selected when its enum equals Proxy.rankProxy.selectedTab at
 * construction time. RankTabItem hides itself when its data is not a RankTabItemVo.
 */
using UnityEngine;

public class RankTabItemVo : BaseTabItemVo
{
	public RankTabEnum rankTabEnum;

	public RankTabItemVo (string labName, RankTabEnum rankTabEnum) : base (labName, rankTabEnum == Proxy.rankProxy.selectedTab)
	{
		this.rankTabEnum = rankTabEnum;
	}
}

public class RankTabItem : BaseTabItem {
	private RankTabItemVo rankTabItemVo;

	protected override void onClickItem (GameObject go)
	{
	}

	public override void updateData (object data)
	{
		base.updateData (data);

		//解析数据
		this.rankTabItemVo = data as RankTabItemVo;
		if (this.rankTabItemVo == null) {
			this.gameObject.SetActive (false);
			return;
		}
		this.gameObject.SetActive (true);
	}
}
