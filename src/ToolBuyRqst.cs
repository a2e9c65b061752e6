/// <summary>
/// Sets the tool id and quantity on a ToolBuyRequest under MSG.ToolBuy.
/// </summary>
public class ToolBuyRqst : BaseRqst
{
    public ToolBuyRqst(int toolId, int toolNum) : base(protocol.MSG.ToolBuy)
    {
        request = new protocol.Request();
        protocol.ToolBuyRequest toolBuyRequest = new protocol.ToolBuyRequest();
        toolBuyRequest.toolId = toolId;
        toolBuyRequest.toolNum = toolNum;

        request.toolBuyRequest = toolBuyRequest;
    }
}
