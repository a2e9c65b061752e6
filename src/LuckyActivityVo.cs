/*
 * Model for the activity window that holds the lists from server replies, and callers pick an
 * update overload by the list's element type.
 */
using System.Collections.Generic;
using protocol;

public class LuckyActivityVo
{
	public List<CommonLimitAction> commonLimitActions;
	public List<CommonActionCondition> commonActionConditions;
	public List<CommonExclusiveAwardTab> commonQQAwardTabs;
	public List<CommonWeAwardCondition> commonWeAwardConditions;

	public void update(List<CommonLimitAction> commonLimitActions)
	{
		this.commonLimitActions=new List<CommonLimitAction>();
		this.commonLimitActions=commonLimitActions;
	}
	
	public void update(List<CommonActionCondition> commonActionConditions)
	{
		this.commonActionConditions=new List<CommonActionCondition>();
		this.commonActionConditions=commonActionConditions;
		// Sorts the passed list in place, putting conditions not yet fully taken first and then
		// ordering by ascending subId. The boolean term is doubled so it outweighs the subId term.
		// For example, x taken out and y not gives 1*2 + (-1) = 1, so x goes after y.
		this.commonActionConditions.Sort((x, y) =>
		        (x.takeLimit == x.curTakeNum).CompareTo((y.takeLimit == y.curTakeNum))*2+
		        (x.subId).CompareTo(y.subId)
		);
		
	}
	
	public void update(List<CommonExclusiveAwardTab> commonLimitActions)
	{
		// These two overloads copy into new lists instead of keeping the caller's list.
		commonQQAwardTabs=new List<CommonExclusiveAwardTab>(commonLimitActions);
	}
	
	public void update(List<CommonWeAwardCondition> commonActionConditions)
	{
		commonWeAwardConditions=new List<CommonWeAwardCondition>(commonActionConditions);
	}
}
