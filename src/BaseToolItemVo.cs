/// <summary>
/// Resolves a tool id into its TOOL item icon name at construction, for BaseToolItem.
/// </summary>
public class BaseToolItemVo
{
    public string bg;
    public int toolId;

    public BaseToolItemVo(int toolId)
    {
        this.toolId = toolId;
        bg = Proxy.userProxy.getItemIcon(protocol.ITEM_TYPE.TOOL, toolId);
    }
}
