/*
 * Holds a member grid and a list of ArmyMemberVo, a class with no fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArmyMemberListPanel : MonoBehaviour 
{
    public DataGroup memberGrid;
    public List<ArmyMemberVo> memberList = new List<ArmyMemberVo>();
}

public class ArmyMemberVo
{
    public ArmyMemberVo()
    {

    }
}
