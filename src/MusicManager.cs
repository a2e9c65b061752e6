/*
 * Drives two AudioSource components on the same GameObject: index 0 plays the background track
 * chosen by the open module, index 1 replays a one-shot sound on each button click. The isInit
 * guard lets Awake and resetMusic both call init.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    private bool isInit = false;
    AudioSource[] music = new AudioSource[2];

    void Awake()
    {
        init();
    }

    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Model.eventManager.addEventListener(BaseEvent.ButtonClick, onButtonClick);

        // Expects at least two AudioSource components here; the returned array replaces the
        // preallocated one.
        music = GetComponents<AudioSource>();
        music[1].playOnAwake = false; 
        music [1].loop = false;
    }

    void onButtonClick(GameEventArgs e)
    {
        if (music[1] == null)
        {
            return;
        }
        music [1].Play ();
    }

    public void resetMusic()
    {
        init();
        if (music[0] == null)
        {
            return;
        }

        if (BaseUIProxy.currentOpeningModule == Proxy.battlePrepareProxy)
        {
            music[0].clip = View.ui.getAudioClip("ready.mp3");
        }
        else
        {
            music[0].clip = View.ui.getAudioClip("main_1.mp3");
        }

        BattleAudioVo battleAudioVo = Model.battleSetVo.getBattleAudioVo(BattleAudioEnum.music);
        // Both sources follow the single music setting and drop to volume 0 when custom music is
        // switched off.
        music[0].volume = battleAudioVo.customIsOpen ? battleAudioVo.customVolume : 0; 
        music[1].volume = battleAudioVo.customIsOpen ? battleAudioVo.customVolume : 0; 
        if (!music[0].isPlaying) {
            music[0].Play();
        }
    }
}
