/*
 * Holds the pending team invite that TeamTipView displays and answers: team, applicant and inviter
 * details.
 */
using UnityEngine;

public class TeamTipProxy : UIProxy<TeamTipView>
{

	public long teamId;
	public string applyUid;


    public string playerInviteName ;
    public long headImage;
    public int rankId;
    public int headBoxId;
    public int vipLevel;
	public TeamTipProxy()
	{
	}
}
