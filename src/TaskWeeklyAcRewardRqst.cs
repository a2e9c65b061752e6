/// <summary>
/// Places the given id into a TaskWeeklyAcRewardRequest on a fresh protocol.Request tagged
/// MSG.TaskWeeklyAcReward.
/// </summary>
public class TaskWeeklyAcRewardRqst : BaseRqst
{
    public TaskWeeklyAcRewardRqst(int id) : base(protocol.MSG.TaskWeeklyAcReward)
    {
        request = new protocol.Request();
        protocol.TaskWeeklyAcRewardRequest taskWeeklyAcRewardRequest = new protocol.TaskWeeklyAcRewardRequest();
        taskWeeklyAcRewardRequest.id = id;

        request.taskWeeklyAcRewardRequest = taskWeeklyAcRewardRequest;
    }
}
