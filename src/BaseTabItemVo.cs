/// <summary>
/// Data for BaseTabItem, whose labName and selected fields decide the tab's text and highlighted
/// state.
/// </summary>
public class BaseTabItemVo
{
    public string bgSelected;
    public string labName;
    public string bg;
    public bool selected;

    public BaseTabItemVo()
    { }
    public BaseTabItemVo(string labName, bool selected)
    {
        this.labName = labName;
        this.selected = selected;
    }
}
