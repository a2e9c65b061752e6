/// <summary>
/// Puts the item type and item id into a new ItemNumRequest, attached to a fresh protocol.Request
/// tagged MSG.ItemNum.
/// </summary>
public class ItemNumRqst : BaseRqst
{
    public ItemNumRqst(protocol.ITEM_TYPE ItemType, int ItemId) : base(protocol.MSG.ItemNum)
    {
        request = new protocol.Request();
        protocol.ItemNumRequest itemNumRequest = new protocol.ItemNumRequest();
        itemNumRequest.ItemType = ItemType;
        itemNumRequest.ItemId = ItemId;

        request.itemNumRequest = itemNumRequest;
    }
}
