/// <summary>
/// An empty list renderer that adds nothing to BaseItemRender.
/// </summary>
public class ArmyChatTipItem : BaseItemRender
{
}
