/*
 * Holds the texts and colors shown by one BaseAttrItem row. The constructors turn an int into its
 * decimal text, and either default both colors to white or convert two hex strings with
 * Utils.hexToColor.
 */
using UnityEngine;

public class BaseAttrItemVo
{
    public string labValue;

    public string labName;

    public Color nameColor;

    public Color valueColor;

    public BaseAttrItemVo(string labName, int value)
    {
        this.labName = labName;
        // For example, the value 150 becomes the label "150".
        this.labValue = value.ToString();
        this.nameColor = Color.white;
        this.valueColor = Color.white;
    }

    public BaseAttrItemVo(string labName, int value, string strNameColor, string strValueColor)
    {
        this.labName = labName;
        this.labValue = value.ToString();
        this.nameColor = Utils.hexToColor(strNameColor);
        this.valueColor = Utils.hexToColor(strValueColor);
    }

    public BaseAttrItemVo(string labName, string labValue, string strNameColor, string strValueColor)
    {
        this.labName = labName;
        this.labValue = labValue;
        this.nameColor = Utils.hexToColor(strNameColor);
        this.valueColor = Utils.hexToColor(strValueColor);
    }
}
