/// <summary>
/// Builds a MSG.TaskDailyReward request whose TaskDailyRewardRequest holds only the task id given.
/// </summary>
public class TaskDailyRewardRqst : BaseRqst
{
    public TaskDailyRewardRqst(int id) : base(protocol.MSG.TaskDailyReward)
    {
        request = new protocol.Request();
        protocol.TaskDailyRewardRequest taskDailyRewardRequest = new protocol.TaskDailyRewardRequest();
        taskDailyRewardRequest.id = id;

        request.taskDailyRewardRequest = taskDailyRewardRequest;
    }
}
