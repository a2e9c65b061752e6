/*
 * Slides this object's local position toward a target after a delay. `show` activates the object
 * first, and a finished hide deactivates it. `show` and `hide` start coroutines that wait `time`
 * seconds and then arm one of two flags. Neither flag is armed while the other is set, so a show
 * and a hide never run at once. `Update` moves the object from the position captured when the flag
 * was armed, using `Lerp` with t = elapsed × 6. For example, after 0.1 s the object is 60% of the
 * way, and it arrives after about 1/6 s.
 */
using UnityEngine;
using System.Collections;

public class IconTest : MonoBehaviour
{
    public Vector3 to;
    public Vector3 from;
    private Vector3 _curPos;
    private Transform _tf;
    private float _time = 0;
    private bool _isShowing;
    private bool _isHiding;
    
    void Start()
    {
        _tf = transform;
        _curPos = _tf.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (_isShowing)
        {
            // Once within 0.1 units, or once `Lerp` clamps t at 1, the position snaps to `to` and
            // the flag clears.
            if (Vector3.Distance(_tf.localPosition, to) < 0.1f)
            {
                Debug.Log("_isShowing over");
                _isShowing = false;
                _time = 0;
                _tf.localPosition = to;
            }
            else
            {
                _time += Time.deltaTime;
                Vector3 v3 = Vector3.Lerp(_curPos, to, _time * 6);
                _tf.localPosition = v3;
            }
        }
        
        if (_isHiding)
        {
            if (Vector3.Distance(_tf.localPosition, to) < 0.1f)
            {
                Debug.Log("hiding over");
                _isHiding = false;
                _time = 0;
                _tf.localPosition = to;
                // The hide ends with the object disabled; `show` re-enables it.
                gameObject.SetActive(false);
            }
            else
            {
                _time += Time.deltaTime;
                Vector3 v3 = Vector3.Lerp(_curPos, to, _time * 6);
                _tf.localPosition = v3;
            }
        }
    }

    public void show(Vector3 value, float time)
    {
        gameObject.SetActive(true);
        StartCoroutine(beginShow(value, time));
    }

    IEnumerator beginShow(Vector3 value, float time) {
        yield return new WaitForSeconds(time);
        if (!_isHiding)
        {
            _isShowing = true;
            _curPos = transform.localPosition;
            from = _curPos;
            to = value;
            _time = 0;
        }
    }
    
    public void hide(Vector3 value, float time)
    {
        StartCoroutine(beginHide(value, time));
    }
    
    public IEnumerator beginHide(Vector3 value, float time) {
        yield return new WaitForSeconds(time);
        if (!_isShowing)
        {
            _isHiding = true;
            _curPos = transform.localPosition;
            from = _curPos;
            to = value;
            _time = 0;
        }
    }
}
