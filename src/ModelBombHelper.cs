/*
 * Drives one hero's share of the bomb battle mode from per-frame mUpdate calls. A protection timer
 * in bombModelSafe counts down in seconds and blinks the carried bomb sprite. For the hero whose
 * Uid matches HeroManger.Instance.BombStartHero, a schedule counted in frames from BombStartFrame
 * shows the arrow, the countdown digits and the warning colours, passes the bomb on contact with
 * another hero, and finally triggers the blast through SingtonMgr.bombFactory and moves the start
 * frame on. isBombWarn picks the red or blue sprite, and sprite changes are mirrored to the
 * owner's _heroHYHelper.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ModelBombHelper
{
    public HeroController owner;
    public HeroPropHelper propHelper;
    public GameObject bombImage;
    public SpriteRenderer bombImageSprite;
    GameObject bombjtImage;
    GameObject downTimeImage;
    /// <summary>
    /// Makes resetPeopleImagePath choose the "r" sprite family over "b"; set at the warning step of
    /// the countdown and cleared when the bomb reappears.
    /// </summary>
    private bool isBombWarn = false;
    /// <summary>
    /// Remaining protection time in seconds, reduced by mUpdate in bomb battles; the bomb cannot be
    /// passed while it is above 0.
    /// </summary>
    public float bombModelSafe = 0;

    public ModelBombHelper(HeroController _owner)
    {
        this.owner = _owner;
        // The countdown sprite is looked up on the shared battle UI rather than on the hero, so
        // helpers of different heroes find the same object, and constructing a helper hides it.
        this.downTimeImage = BattleUIController.Instance.battleUiObj.transform.Find("Sprite_downTime").gameObject;
        this.downTimeImage.SetActive(false);
        this.bombImage = this.owner.transform.Find("bombSprite").gameObject;
        this.bombImage.SetActive(false);
        this.bombImageSprite = this.bombImage.GetComponent<SpriteRenderer>();
        this.bombjtImage = this.owner.transform.Find("bombjtSprite").gameObject;
        this.bombjtImage.SetActive(false);
    }

    public void init()
    {
    }

    public void setDownTimeImage(int num, bool _bool = true)
    {
        // The sprite name is set even when hiding; callers pass 0 in that case.
        this.downTimeImage.SetActive(_bool);
        this.downTimeImage.GetComponent<UISprite>().spriteName = "battleResult/result3_duanwei" + num;
    }

    public void setJTImageShow2(bool _bool)
    {
        this.bombjtImage.SetActive(_bool);
    }

    public void ChangePeopleImage(bool _bool)
    {

        // Hiding is always allowed, but showing is refused while the owner is dead, so scheduled
        // show calls do nothing for a dead carrier.
        if (_bool && !this.owner.alive)
        {
            return;
        }
        UnityEngine.Debug.Log("ChangePeopleImage " + _bool);
        this.bombImage.SetActive(_bool);
        this.owner._heroHYHelper.setBombSpriteShow(_bool);
        if (_bool)
        {
            this.resetPeopleImagePath();
        }
    }

    public void changePeopleImagePath(bool _rr)
    {

        string _str = string.Empty;
        if (_rr)
        {
            _str = "icon_bm_r";
        }
        else
        {
            _str = "icon_bm_b";
        }
        // Maps faceDir to a frame suffix: 1 gives 2, 2 gives 3, -2 gives 4 and any other value 2.
        // Unlike resetPeopleImagePath, this leaves flipX as it was.
        _str += this.owner.faceDir == 1 ? 2 : (this.owner.faceDir == 2 ? 3 : (this.owner.faceDir == -2 ? 4 : 2));
        this.setBombSpiteByPath(_str);
    }

    public void resetPeopleImagePath()
    {
        // Returns while the bomb sprite is hidden, so the path is only refreshed for a visible
        // bomb.
        if (!this.bombImage.active)
        {
            return;
        }
        string _str = "icon_bm_" + (isBombWarn ? "r" : "b")
            + (this.owner.faceDir == 1 ? 2 : (this.owner.faceDir == 2 ? 3 : (this.owner.faceDir == -2 ? 4 : 2)));
        this.setBombSpiteByPath(_str);
        // faceDir 1 reuses frame 2 mirrored; faceDir -1, for example, also gets frame 2 but
        // unflipped.
        if (this.owner.faceDir == 1)
        {
            this.bombImageSprite.flipX = true;
        }
        else
        {
            this.bombImageSprite.flipX = false;
        }
    }

    public void setBombSpiteByPath(string path)
    {
        this.bombImageSprite.sprite = View.ui.getMapSpriteAsset(path, "map");
        this.owner._heroHYHelper.setBombSprite(path);
    }

    public void resetPeopleImageHeight(float nx, float ny)
    {
        // Only z is kept from the owner's local position; x and y come from the arguments, with y
        // raised by 0.2.
        Vector3 _pos = this.owner.transform.localPosition;
        _pos.x = nx;
        _pos.y = ny + 0.2f;
        this.bombImage.transform.localPosition = _pos;
        this.owner._heroHYHelper.setBombSpitePos(_pos);
    }

    public void setbombModelSafe(float time)
    {
        this.bombModelSafe = time;
        // Speed is recalculated when protection starts and again when mUpdate runs it down to 0.
        this.owner.reReceiveSpeed();
    }

    public void playBombAudio(int ctrl, bool _bool = false)
    {
        // ctrl 0 to 3 select a clip name; any other value passes an empty name.
        string _url = string.Empty;
        if (ctrl == 0)
        {
            _url = "BombTips";
        }
        else if (ctrl == 1)
        {
            _url = "after1";
        }
        else if (ctrl == 2)
        {
            _url = "after2";
        }
        else if (ctrl == 3)
        {
            _url = "turn";
        }
        BattleUIController.Instance.playAudioSource(_url, _bool);
    }

    public void stopBombAudio()
    {
        Constant.stopAudio(BattleUIController.Instance.DraAudioSource, 2);
    }

    public void mUpdate(float _deltatime)
    {
        if (Constant.battleType == protocol.BATTLE_TYPE.BOMB)
        {
            if (this.bombModelSafe > 0)
            {
                // Clamping to 0 lets the exact == 0 check below fire once, on the frame the timer
                // runs out. Above 1.5 seconds the bomb sprite blinks every 4 frames, hidden on
                // multiples of 8 and shown on other multiples of 4; below that it stays as last
                // set.
                this.bombModelSafe = System.Math.Max(this.bombModelSafe - _deltatime, 0); 
                if (this.bombModelSafe > 1.5)
                {
                    if (AppDelegate.curFrame % 8 == 0)
                    {
                        this.ChangePeopleImage(false);
                    }
                    else if (AppDelegate.curFrame % 4 == 0)
                    {
                        this.ChangePeopleImage(true);
                    }
                }
                if (this.bombModelSafe == 0)
                {
                    this.owner.reReceiveSpeed();
                    this.ChangePeopleImage(true);
                }
            }

            // The schedule below runs only in the carrier's own helper.
            if (HeroManger.Instance.BombStartHero == this.owner.Uid)
            {
                if (!this.owner.alive)
                {
                    this.setJTImageShow2(false);
                    this.ChangePeopleImage(false);
                }
                // A carrier awaiting revive stops the countdown and restarts it from the current
                // frame. A dead carrier not awaiting revive still runs the schedule, but
                // ChangePeopleImage refuses to show the bomb.
                if (!this.owner.alive && this.owner.ifReviveDownTime)
                {
                    this.stopBombAudio();
                    HeroManger.Instance.setBombReStartFrame(AppDelegate.curFrame);
                    this.setDownTimeImage(0, false);
                }
                else
                {
                    // With _t 3 and 60 frames per step, offsets from BombStartFrame are: 0 and 175
                    // arrow with tip sound, 240 bomb shown with digit 5, 300 digit 4, 360 digit 3,
                    // 420 warning colour with digit 2, 480 digit 1, 540 blast. After 240 a hidden
                    // bomb is shown again on every frame.
                    int _t = 3;
                    if (AppDelegate.curFrame > HeroManger.Instance.BombStartFrame + (_t + 1) * 60 && !this.bombImage.active)
                    {
                          this.ChangePeopleImage(true);
                    }
                    // A pass needs a live carrier, a visible bomb, a touched hero and no
                    // protection time. It takes the place of the else-if chain, so no scheduled
                    // step in that chain runs on that frame.
                    string touchingUid = HeroManger.Instance.checkHeroToHero(this.owner.Uid, false);
                    if (this.owner.alive && this.bombImage.active && touchingUid != string.Empty && this.bombModelSafe == 0)
                    {
                        UnityEngine.Debug.Log("kuidkuidkuidkuid " + touchingUid + " dfsdfsdfds" + AppDelegate.curFrame);
                        HeroManger.Instance.changeHeroByBomb(touchingUid);
                        this.setJTImageShow2(false);
                        this.ChangePeopleImage(false);
                        this.setDownTimeImage(0, false);
                        this.stopBombAudio();
                        this.playBombAudio(3, false);
                    }
                    else if (HeroManger.Instance.BombStartFrame > 0)
                    {
                        
                        if (AppDelegate.curFrame == HeroManger.Instance.BombStartFrame
                             || AppDelegate.curFrame == HeroManger.Instance.BombStartFrame + (_t) * 60 - 5)
                        {
                            this.setJTImageShow2(true);
                            this.playBombAudio(0, true);
                        }
                        else if (AppDelegate.curFrame == HeroManger.Instance.BombStartFrame + (_t + 1) * 60)
                        {
                            this.isBombWarn = false; 
                            this.setJTImageShow2(false);
                            this.ChangePeopleImage(true);
                            this.setDownTimeImage(5, true);
                            this.stopBombAudio();
                            this.playBombAudio(1, true);
                        }
                        else if (AppDelegate.curFrame == HeroManger.Instance.BombStartFrame + (_t + 2) * 60)
                        {
                            this.setDownTimeImage(4, true);
                        }
                        else if (AppDelegate.curFrame == HeroManger.Instance.BombStartFrame + (_t + 3) * 60)
                        {
                            this.setDownTimeImage(3, true);
                        }
                        else if (AppDelegate.curFrame == HeroManger.Instance.BombStartFrame + (_t + 4) * 60)
                        {
                            this.isBombWarn = true; 
                            this.resetPeopleImagePath();
                            this.setDownTimeImage(2, true);
                            this.stopBombAudio();
                            this.playBombAudio(2, true);
                        }
                        else if (AppDelegate.curFrame == HeroManger.Instance.BombStartFrame + (_t + 5) * 60)
                        {
                            this.setDownTimeImage(1, true);
                        }
                        else if (AppDelegate.curFrame == HeroManger.Instance.BombStartFrame + (_t + 6) * 60)
                        {
                            this.stopBombAudio();
                            this.ChangePeopleImage(false);
                            Vector2 _createP =  this.owner.getCreateBombPos();
                            SingtonMgr.bombFactory.setBombModelBaozha(Constant.getTyId(System.Convert.ToInt32(_createP.x), System.Convert.ToInt32(_createP.y)),
                             this.owner);
                            // setBombReStartFrame receives the old start plus 300 frames.
                            HeroManger.Instance.setBombReStartFrame(HeroManger.Instance.BombStartFrame + (_t + 2) * 60);
                            this.owner.playMusic(2);
                        }
                        // Between frames 420 and 540 the sprite alternates every 4 frames, blue on
                        // multiples of 8 and red on other multiples of 4.
                        if (AppDelegate.curFrame > HeroManger.Instance.BombStartFrame + (_t + 4) * 60 &&
                            AppDelegate.curFrame < HeroManger.Instance.BombStartFrame + (_t + 6) * 60)
                        {
                            if (AppDelegate.curFrame % 8 == 0)
                            {
                                this.changePeopleImagePath(false);
                            }
                            else if (AppDelegate.curFrame % 4 == 0)
                            {
                                this.changePeopleImagePath(true);
                            }
                        }
                    }
                }
            }
            // Any hero's helper hides the shared countdown once no carrier is set.
            if (HeroManger.Instance.BombStartHero == string.Empty && this.downTimeImage.active)
            {
                this.setDownTimeImage(0, false);
            }
        }
        if (!this.owner.alive)
        {
            return;
        }
    }
}
