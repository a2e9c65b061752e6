/*
 * Pairs two rank ids, rankId and rankId2, given to the constructor.
 */
using UnityEngine;

public class RankTitleItemVo  {
	public int rankId;
	public int rankId2;

	public RankTitleItemVo (int rankId,int rankId2) {
		this.rankId = rankId;
		this.rankId2 = rankId2;
	}
}
