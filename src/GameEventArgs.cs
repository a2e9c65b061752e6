/// <summary>
/// Carries an event's type name and an optional payload, null by default.
/// </summary>
public class GameEventArgs
{
	public string type;
    public object data;
	
	public GameEventArgs(string type, object data = null)
	{
		this.type = type;
		this.data = data;
	}
}
