/*
 * Holds the battle settings (key bindings, audio on/off and volume, fullscreen and joystick flags)
 * and persists them through PlayerPrefs. The constructor first builds fixed default tables, then
 * overlays stored values with initCustom; saveCustom writes every setting back and clearCustom
 * resets the custom values in memory only. Input queries combine each action's default key with
 * its custom key, and the default key counts only while no action has claimed it as a custom key.
 * setBattleCustomKey keeps every custom key assigned to at most one action.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleSetVo
{
    /// <summary>
    /// PlayerPrefs key names; the two flags are stored as int 1 or 0.
    /// </summary>
    public const string keyFullscreen = "isFullscreen";
    public const string keyJoystick = "keyJoystick";
    /// <summary>
    /// Format templates filled with the audio enum's name, so BattleAudioEnum.music gives
    /// "music_isOpen" and "music_volume".
    /// </summary>
    public const string keyIsOpen = "{0}_isOpen";
    public const string keyVolume = "{0}_volume";

    public const bool defaultFullscreen = false;
    public const bool defaultJoystick = true;

    /// <summary>
    /// Built once from the default table; later loads, edits and clears change these same entries
    /// in place.
    /// </summary>
    public Dictionary<BattleKeyEnum, BattleKeyVo> keyEunm2BattleKeyVo;
    public Dictionary<BattleAudioEnum, BattleAudioVo> audioEnum2BattleAudioVo;

    public bool isFullscreen;
    public bool isJoystick;

    public BattleSetVo()
    {
        // Order matters: initCustom iterates the dictionaries that initDefault creates.
        initDefault();
        initCustom();
    }

    private void initDefault()
    {
        initDefaultKey();
        initDefaultAudio();
    }

    private void initDefaultKey()
    {
        // Each BattleKeyEnum may appear only once, because the loop below uses Dictionary.Add,
        // which throws on a duplicate key.
        List<BattleKeyVo> BattleKeyVoList = new List<BattleKeyVo>()
        {
            new BattleKeyVo(BattleKeyEnum.moveRight,    "右移",     KeyCode.RightArrow),
            new BattleKeyVo(BattleKeyEnum.moveLeft,     "左移",     KeyCode.LeftArrow),
            new BattleKeyVo(BattleKeyEnum.moveUp,       "上移",     KeyCode.UpArrow),
            new BattleKeyVo(BattleKeyEnum.moveDown,     "下移",     KeyCode.DownArrow),
            new BattleKeyVo(BattleKeyEnum.bomb,         "炸弹",     KeyCode.Space),
            new BattleKeyVo(BattleKeyEnum.prop,         "道具",     KeyCode.Q),
            new BattleKeyVo(BattleKeyEnum.prop1,        "道具栏1",  KeyCode.Alpha1),
            new BattleKeyVo(BattleKeyEnum.prop2,        "道具栏2",  KeyCode.Alpha2),
            new BattleKeyVo(BattleKeyEnum.prop3,        "道具栏3",  KeyCode.Alpha3),
            new BattleKeyVo(BattleKeyEnum.prop4,        "道具栏4",  KeyCode.Alpha4)
        };

        keyEunm2BattleKeyVo = new Dictionary<BattleKeyEnum, BattleKeyVo>();
        for (int i = 0; i < BattleKeyVoList.Count; i++)
        {
            BattleKeyVo battleKeyVo = BattleKeyVoList[i];

            keyEunm2BattleKeyVo.Add(battleKeyVo.keyEnum, battleKeyVo);
        }
    }

    private void initDefaultAudio()
    {
        // Each BattleAudioEnum may appear only once, for the same Dictionary.Add reason as the key
        // table.
        List<BattleAudioVo> BattleSetVoList = new List<BattleAudioVo>()
        {
            new BattleAudioVo(BattleAudioEnum.sound,    "音效",     true,   1),
            new BattleAudioVo(BattleAudioEnum.music,    "音乐",     true,   0.5f)
        };

        audioEnum2BattleAudioVo = new Dictionary<BattleAudioEnum, BattleAudioVo>();
        for (int i = 0; i < BattleSetVoList.Count; i++)
        {
            BattleAudioVo battleAudioVo = BattleSetVoList[i];

            audioEnum2BattleAudioVo.Add(battleAudioVo.audioEnum, battleAudioVo);
        }
    }

    /// <summary>
    /// Public so stored values can be reloaded, which discards unsaved in-memory edits.
    /// </summary>
    public void initCustom()
    {
        initCustomKey();
        initCustomAudio();
        initFullscreen();
        initJoystick();
    }

    private void initCustomKey()
    {
        foreach (BattleKeyVo battleKeyVo in keyEunm2BattleKeyVo.Values)
        {
            // The PlayerPrefs key is the enum name, such as "moveRight". A missing key reads as 0,
            // which is KeyCode.None, so the action keeps only its default key.
            battleKeyVo.customKeyCode = (KeyCode)PlayerPrefs.GetInt(battleKeyVo.keyEnum.ToString());
        }
    }

    private void initCustomAudio()
    {
        foreach (BattleAudioVo battleAudioVo in audioEnum2BattleAudioVo.Values)
        {
            string isOpenKey = string.Format(keyIsOpen, battleAudioVo.audioEnum);
            string volumeKey = string.Format(keyVolume, battleAudioVo.audioEnum);
            // A missing key falls back to the default, so a saved "off" (0) is kept apart from
            // "never saved".
            battleAudioVo.customIsOpen = PlayerPrefs.HasKey(isOpenKey) ? PlayerPrefs.GetInt(isOpenKey) == 1 : battleAudioVo.defeaultIsOpen;
            battleAudioVo.customVolume = PlayerPrefs.HasKey(volumeKey) ? PlayerPrefs.GetFloat(volumeKey) : battleAudioVo.defeaultVolume;
        }
    }

    private void initFullscreen()
    {
        // Stored as 1 or 0; a missing key gives defaultFullscreen.
        isFullscreen = PlayerPrefs.HasKey(keyFullscreen) ? PlayerPrefs.GetInt(keyFullscreen) == 1 : defaultFullscreen;
    }

    private void initJoystick()
    {
        isJoystick = PlayerPrefs.HasKey(keyJoystick) ? PlayerPrefs.GetInt(keyJoystick) == 1 : defaultJoystick;
    }

    /// <summary>
    /// Writes every setting; there is no PlayerPrefs.Save call here.
    /// </summary>
    public void saveCustom()
    {
        saveCustomKey();
        saveCustomAudio();
        saveFullscreen();
        saveJoystick();
    }

    private void saveCustomKey()
    {
        foreach (BattleKeyVo battleKeyVo in keyEunm2BattleKeyVo.Values)
        {
            // KeyCode.None is written as 0 and reloads as None.
            PlayerPrefs.SetInt(battleKeyVo.keyEnum.ToString(), (int)battleKeyVo.customKeyCode);
        }
    }

    private void saveCustomAudio()
    {
        foreach (BattleAudioVo battleAudioVo in audioEnum2BattleAudioVo.Values)
        {
            string isOpenKey = string.Format(keyIsOpen, battleAudioVo.audioEnum);
            string volumeKey = string.Format(keyVolume, battleAudioVo.audioEnum);
            PlayerPrefs.SetInt(isOpenKey, battleAudioVo.customIsOpen ? 1 : 0);
            PlayerPrefs.SetFloat(volumeKey, battleAudioVo.customVolume);
        }
    }

    private void saveFullscreen()
    {
        PlayerPrefs.SetInt(keyFullscreen, isFullscreen ? 1 : 0);
    }

    private void saveJoystick()
    {
        PlayerPrefs.SetInt(keyJoystick, isJoystick ? 1 : 0);
    }

    public BattleAudioVo getBattleAudioVo(BattleAudioEnum battleAudioEnum)
    {
        // Returns null for an enum that is not in the default table.
        return audioEnum2BattleAudioVo.ContainsKey(battleAudioEnum) ? audioEnum2BattleAudioVo[battleAudioEnum] : null;
    }

    public KeyCode getKeyCode(BattleKeyEnum battleKeyEnum)
    {
        // Relies on getBattleKeyVo finding an entry; an enum absent from the table gives null
        // here.
        BattleKeyVo battleKeyVo = getBattleKeyVo(battleKeyEnum);

        return battleKeyVo.getKeyCode();
    }

    /// <summary>
    /// 判断是按下了输入按键
    /// </summary>
    /// <param name="battleKeyEnum"></param>
    /// <returns></returns>
    public bool isInputKey(BattleKeyEnum battleKeyEnum)
    {
        BattleKeyVo battleKeyVo = getBattleKeyVo(battleKeyEnum);

        // True on every frame the key is held. Example: if moveUp's custom key is Space, bomb's
        // default Space is ignored because isCustomKeyExist(Space) is true, so Space drives only
        // moveUp. A custom key counts whenever it is not None.
        if ((battleKeyVo.defaultKeyCode != KeyCode.None && !isCustomKeyExist(battleKeyVo.defaultKeyCode) && Input.GetKey(battleKeyVo.defaultKeyCode)) || (battleKeyVo.customKeyCode != KeyCode.None && Input.GetKey(battleKeyVo.customKeyCode)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 判断是按下了输入按键
    /// </summary>
    /// <param name="battleKeyEnum"></param>
    /// <returns></returns>
    public bool isInputKeyDown(BattleKeyEnum battleKeyEnum)
    {
        BattleKeyVo battleKeyVo = getBattleKeyVo(battleKeyEnum);

        // Same rule as isInputKey, but Input.GetKeyDown is true only on the frame the key goes
        // down.
        if ((battleKeyVo.defaultKeyCode != KeyCode.None && !isCustomKeyExist(battleKeyVo.defaultKeyCode) && Input.GetKeyDown(battleKeyVo.defaultKeyCode)) || (battleKeyVo.customKeyCode != KeyCode.None && Input.GetKeyDown(battleKeyVo.customKeyCode)))
        {
            return true;
        }

        return false;
    }

    public BattleKeyVo getBattleKeyVo(BattleKeyEnum battleKeyEnum)
    {
        return keyEunm2BattleKeyVo.ContainsKey(battleKeyEnum) ? keyEunm2BattleKeyVo[battleKeyEnum] : null;
    }

    /// <summary>
    /// 设置自定义的按键
    /// </summary>
    /// <param name="battleKeyEnum"></param>
    /// <param name="customKeyCode"></param>
    public void setBattleCustomKey(BattleKeyEnum battleKeyEnum, KeyCode customKeyCode)
    {
        // Binds the key and unbinds any other action that held the same custom key. Example:
        // binding bomb to Q while prop has custom Q sets prop to None; prop's default Q is now
        // also blocked by isCustomKeyExist, so prop has no key, which hasKeyNotSet reports.
        foreach (BattleKeyVo battleKeyVo in keyEunm2BattleKeyVo.Values)
        {
            if (battleKeyVo.keyEnum == battleKeyEnum)
            {
                battleKeyVo.customKeyCode = customKeyCode;
            }
            else if (battleKeyVo.customKeyCode == customKeyCode)
            {
                battleKeyVo.customKeyCode = KeyCode.None;
            }
        }
    }

    /// <summary>
    /// 判断默认的按键是否已经存在自定义的按键中
    /// </summary>
    /// <param name="keyCode"></param>
    /// <returns></returns>
    public bool isCustomKeyExist(KeyCode keyCode)
    {
        // Scans the custom keys of all actions, including the action that owns this default key.
        foreach (BattleKeyVo battleKeyVo in keyEunm2BattleKeyVo.Values)
        {
            if (battleKeyVo.customKeyCode == keyCode)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断是否有按键未被设置
    /// </summary>
    /// <returns></returns>
    public bool hasKeyNotSet()
    {
        foreach (BattleKeyVo battleKeyVo in keyEunm2BattleKeyVo.Values)
        {
            // An action is unreachable when some action has taken its default key as a custom key
            // and it has no custom key of its own.
            if (isCustomKeyExist(battleKeyVo.defaultKeyCode) && battleKeyVo.customKeyCode == KeyCode.None)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Resets keys, audio and fullscreen in memory only; isJoystick is left as it is, and nothing
    /// is written until saveCustom.
    /// </summary>
    public void clearCustom()
    {
        clearCustomKey();
        clearCustomAduio();
        clearCustomFullscreen();
    }

    private void clearCustomKey()
    {
        foreach (BattleKeyVo battleKeyVo in keyEunm2BattleKeyVo.Values)
        {
            // None makes each action fall back to its default key.
            battleKeyVo.customKeyCode = KeyCode.None;
        }
    }

    private void clearCustomAduio()
    {
        foreach (BattleAudioVo battleAudioVo in audioEnum2BattleAudioVo.Values)
        {
            battleAudioVo.customIsOpen = battleAudioVo.defeaultIsOpen;
            battleAudioVo.customVolume = battleAudioVo.defeaultVolume;
        }
    }

    private void clearCustomFullscreen()
    {
        isFullscreen = false;
    }
}
