/// <summary>
/// Wraps the single skin id in a SkinEquipRequest on a new request tagged MSG.SkinEquip.
/// </summary>
public class SkinEquipRqst : BaseRqst
{
    public SkinEquipRqst(int skinId) : base(protocol.MSG.SkinEquip)
    {
        request = new protocol.Request();
        protocol.SkinEquipRequest skinEquipRequest = new protocol.SkinEquipRequest();
        skinEquipRequest.skinId = skinId;

        request.skinEquipRequest = skinEquipRequest;
    }
}
