/// <summary>
/// Binds the shared confirm dialog to the UI proxy system.
/// </summary>
public class CommonTipProxy : UIProxy<CommonTipView>
{

}
