/// <summary>
/// Carries only the tool bar slot index in a ToolUnEquipRequest under MSG.ToolUnEquip.
/// </summary>
public class ToolUnEquipRqst : BaseRqst
{
    public ToolUnEquipRqst(int toolBarIndex) : base(protocol.MSG.ToolUnEquip)
    {
        request = new protocol.Request();
        protocol.ToolUnEquipRequest toolUnEquipRequest = new protocol.ToolUnEquipRequest();
        toolUnEquipRequest.toolBarIndex = toolBarIndex;

        request.toolUnEquipRequest = toolUnEquipRequest;
    }
}
