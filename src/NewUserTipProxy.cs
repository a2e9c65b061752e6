/// <summary>
/// Binds the first-battle help to the UI proxy system.
/// </summary>
public class NewUserTipProxy : UIProxy<NewUserTipView>
{

}
