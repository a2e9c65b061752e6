/*
 * Row data for the first achievement screen: static fields copied from AchievementBaseMap by id,
 * plus the server progress and claim flag. isGet is true once progress reaches GoalNum, whatever
 * rewardState holds. AchievementView sorts on it, and AchievementItem overwrites it.
 */
using System;

public class AchievementItemVo
{
    public int id;
    public int type;
    public int GoalNum;
    public int Mtype;
    public int Num;
    public int currentGoalNum;
    public string Name;
    public string Dec;
    public bool rewardState;
    public bool isGet;

    public AchievementItemVo(int id, int goalNum, bool rewardState)
    {
        this.id = id;
        Name = BaseData.AchievementBaseMap[id].Name;
        Dec = BaseData.AchievementBaseMap[id].Dec;
        Mtype = BaseData.AchievementBaseMap[id].MType;
        Num = BaseData.AchievementBaseMap[id].Num;
        GoalNum = BaseData.AchievementBaseMap[id].GoalNum;
        type = BaseData.AchievementBaseMap[id].Type;

        currentGoalNum = goalNum;
        this.rewardState = rewardState;

        if (currentGoalNum >= GoalNum)
        {
            isGet = true;
        }
        else if (currentGoalNum < GoalNum)
        {
            isGet = false;
        }
    }

}
