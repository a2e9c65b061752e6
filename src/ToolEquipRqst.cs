/// <summary>
/// Pairs a tool bar slot index with the tool id in a ToolEquipRequest on a request tagged
/// MSG.ToolEquip.
/// </summary>
public class ToolEquipRqst : BaseRqst
{
    public ToolEquipRqst(int toolBarIndex, int toolId) : base(protocol.MSG.ToolEquip)
    {
        request = new protocol.Request();
        protocol.ToolEquipRequest toolEquipRequest = new protocol.ToolEquipRequest();
        toolEquipRequest.toolBarIndex = toolBarIndex;
        toolEquipRequest.toolId = toolId;

        request.toolEquipRequest = toolEquipRequest;
    }
}
