/// <summary>
/// Holds one integer id, set by the constructor and read or replaced through id.
/// </summary>
public class ArmyMemberInfo
{
    private int _id;
    public ArmyMemberInfo(int id)
    {
        this._id = id;
    }
    public int id
    {
        get
        {
            return _id;
        }
        set
        {
            this._id = value;
        }
    }
}
