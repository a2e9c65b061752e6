/*
 * Keeps one notification marker per notice key; initSet registers it in RedTipManager.allRedTips,
 * and the needShow flag is mirrored onto the attached view GameObject.
 */
using UnityEngine;
using protocol;

public class BaseRedTip
{

    private GameObject _view;
    public GameObject view
    {
        get
        {
            return _view;
        }
        set
        {
            _view = value;
            if (_view != null)
            {
                _view.SetActive(needShow);
            }
        }
    }

    private bool _needShow;
    public bool needShow
    {
        get
        {
            return _needShow;
        }
        set
        {
            if (_needShow == value)
            {
                return;
            }
            _needShow = value;
            // Reassigning through the view setter applies the new flag with SetActive; with no
            // view attached yet, the flag is only stored until one is attached.
            view = _view;
        }
    }

    protected NOTICE_KEY noticeKey;
    public void initSet(NOTICE_KEY noticeKey)
    {
        this.noticeKey = noticeKey;
        RedTipManager.allRedTips[noticeKey] = this;
    }

    public virtual void init()
    {

    }
}
