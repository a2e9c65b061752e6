/*
 * Static class with an empty static constructor and no members.
 */
using UnityEngine;
using protocol;

//技能的消耗等数值就不需要了

public static class SkillConfig
{



    static SkillConfig()
    {

    }

}
