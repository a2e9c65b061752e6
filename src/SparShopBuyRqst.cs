/// <summary>
/// Sets an id and a quantity num on a SparShopBuyRequest, attached to a request tagged
/// MSG.SparShopBuy.
/// </summary>
public class SparShopBuyRqst : BaseRqst
{
    public SparShopBuyRqst(int id, int num) : base(protocol.MSG.SparShopBuy)
    {
        request = new protocol.Request();
        protocol.SparShopBuyRequest sparShopBuyRequest = new protocol.SparShopBuyRequest();
        sparShopBuyRequest.id = id;
        sparShopBuyRequest.num = num;

        request.sparShopBuyRequest = sparShopBuyRequest;
    }
}
