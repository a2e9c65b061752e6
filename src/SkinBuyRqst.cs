/// <summary>
/// Combines the skin id with the item type used to pay into a SkinBuyRequest under MSG.SkinBuy.
/// </summary>
public class SkinBuyRqst : BaseRqst
{
    public SkinBuyRqst(int skinId, protocol.ITEM_TYPE costItemType) : base(protocol.MSG.SkinBuy)
    {
        request = new protocol.Request();
        protocol.SkinBuyRequest skinBuyRequest = new protocol.SkinBuyRequest();
        skinBuyRequest.skinId = skinId;
        skinBuyRequest.costItemType = costItemType;

        request.skinBuyRequest = skinBuyRequest;
    }
}
