/// <summary>
/// Plain data for a collision shape: box or circle size, offsets, mask and category bits, and
/// trigger and crossing flags.
/// </summary>
public class ShapeInfo {
    public ShapeType type; //形状类型,箱形或球形
    public float width,height,radius; //宽,高,半径
    public float offsetX,offsetY; //箱形偏移X,Y
    public int maskBit; //掩码
    public int categoryBit; //集合
	public bool isTrigger;
    public bool canCross;
    public bool canCross2;
    public bool canCross3;
    public float offsetXp1, offsetXp2, offsetYp1, offsetYp2; //箱形偏移X,Y
}
