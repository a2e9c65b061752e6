/// <summary>
/// Shared tip state: the achievement Type shown, a progress count, and the title text.
/// </summary>
public class Achievement2TipProxy : UIProxy<Achievement2TipView> {
    public int type;
    public int goalNum;
    public string titlename;
}
