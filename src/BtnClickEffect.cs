/*
 * Gives a button a pressed look. On Awake, every sprite and label under it, inactive ones
 * included, gets a TweenColor that darkens it, and the button gets a TweenScale that shrinks it.
 * All of these tweeners are disabled until used. Pressing plays every UITweener under the button
 * forward and dispatches a ButtonClick event; releasing plays them in reverse. Disabling the
 * object snaps the colour and scale tweeners back to their start values.
 */
using UnityEngine;

// 用于控制按钮被按下时，呈下沉状态，出现灰色遮罩效果

public class BtnClickEffect : MonoBehaviour
{
	private TweenScale tweenScale;
	private UITweener[] tws;
	private UISprite[] sprites;
	private UILabel[] labels;
    private const float duration = 0.04f;

	void Awake ()
	{
		sprites = GetComponentsInChildren<UISprite> (true);
		labels = GetComponentsInChildren<UILabel> (true);
		updateColor();
		updateTweenScale();
		
		if (tws == null) {
			// Collected after updateColor and updateTweenScale have run, so the tweeners those
			// methods add are included; any other tweener under the button also plays on press.
			tws = GetComponentsInChildren<UITweener> (true);
		}
		// The handler is assigned, not added, so it replaces any other onPress handler on this
		// GameObject.
		UIEventListener.Get(gameObject).onPress = onPressItem;
	}
	
	/// <summary>
	/// Jumps straight to the start values, so a button hidden while held does not come back
	/// darkened or shrunken.
	/// </summary>
	void OnDisable() {
        foreach (UITweener tw in tws) {
            if (tw is TweenColor) {
                TweenColor twTemp = tw as TweenColor;
                twTemp.value = twTemp.from;
                twTemp.enabled = false;
            }

            if (tw is TweenScale) {
                TweenScale twTemp = tw as TweenScale;
                twTemp.value = twTemp.from;
                twTemp.enabled = false;
            }
        }
	}

    /// <summary>
    /// 初始化按钮状态 
    /// </summary>
    /// <param name="go"></param>
    /// <param name="fromColor"></param>
	private void updateTweenColor(GameObject go, Color fromColor) {
		TweenColor tweenColor = go.GetComponent<TweenColor>();
		if (tweenColor == null) {
			tweenColor = go.AddComponent<TweenColor>();
		}
		tweenColor.from = fromColor;
		// Multiplying a Color by a float scales every channel, alpha included. For example, white
		// (1,1,1,1) becomes (0.74,0.74,0.74,0.74).
		tweenColor.to = fromColor * 0.74f;
		tweenColor.duration = duration;
		tweenColor.enabled = false;
	}
	private void updateTweenScale() {
		tweenScale = this.GetComponent<TweenScale>();
		if (tweenScale == null) {
			tweenScale = this.gameObject.AddComponent<TweenScale>();
		}
		// The current local scale becomes the rest size. Calling this again while the button is
		// shrunk would store the smaller size.
		tweenScale.from = this.transform.localScale;
		tweenScale.to = this.transform.localScale * 0.9f;
		tweenScale.duration = duration;
		tweenScale.enabled = false;
	}

	private void onPressItem(GameObject go, bool isPress)
	{
		if(isPress)
		{
			Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.ButtonClick, null));
			foreach (UITweener tw in tws){
				tw.PlayForward();
				tw.enabled = true;
            }
        }
		else
		{
			foreach (UITweener tw in tws){
				tw.PlayReverse();
				tw.enabled = true;
            }
        }
	}
	
	/// <summary>
	/// Takes each element's current colour as the new start value. Call it again after recolouring
	/// sprites or labels so that a release returns to the new colour.
	/// </summary>
	public void updateColor() {
        if (sprites != null) {
            foreach (UISprite sprite in sprites) {
                updateTweenColor(sprite.gameObject, sprite.color);
            }
        }
        if (labels != null) {
            foreach (UILabel label in labels) {
                updateTweenColor(label.gameObject, label.color);
            }
        }
	}
}
