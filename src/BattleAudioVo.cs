/// <summary>
/// Settings record for one battle audio channel: its enum and name, a default on/off flag and
/// volume from the constructor, and custom values assigned later.
/// </summary>
public class BattleAudioVo
{
	public BattleAudioEnum audioEnum;
	public string audioName;
	public bool customIsOpen;
	public float customVolume;

	public bool defeaultIsOpen;
	public float defeaultVolume;

	public BattleAudioVo (BattleAudioEnum audioEnum, string audioName, bool defeaultIsOpen,float defeaultVolume)
	{
		this.audioEnum = audioEnum;
		this.audioName = audioName;
		this.defeaultIsOpen = defeaultIsOpen;
		this.defeaultVolume = defeaultVolume;	

	}
}
