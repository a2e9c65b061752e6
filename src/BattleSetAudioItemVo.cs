/*
 * Display values for one audio row, read from the battle settings model for a channel; a closed
 * channel shows volume 0 and the second sprite.
 */
using UnityEngine;

public class BattleSetAudioItemVo
{

	public string labName;
	public string volumeUp;

	public bool isOpen;
	public float volume;


	public BattleAudioVo battleAudioVo;

	public BattleSetAudioItemVo (BattleAudioEnum battleAudioEnum)
	{
		battleAudioVo = Model.battleSetVo.getBattleAudioVo (battleAudioEnum);

		labName = battleAudioVo.audioName;
		isOpen = battleAudioVo.customIsOpen;
		volume = isOpen ? battleAudioVo.customVolume : 0;
		volumeUp = isOpen ? "set_volume_1" : "set_volume_2";


	}
}
