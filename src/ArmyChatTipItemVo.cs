/// <summary>
/// An empty data class with no members.
/// </summary>
public class ArmyChatTipItemVo
{
}
