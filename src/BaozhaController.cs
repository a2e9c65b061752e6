using UnityEngine;

/// <summary>
/// 爆炸特效控制
/// Put on pooled effect objects (explosion animators, warning markers) and on the start-countdown
/// effect. The pools in resLoad hand out objects that are inactive, so hiding an object is what
/// gives it back.
/// </summary>
public class BaozhaController : MonoBehaviour
{
	/// <summary>
	/// How long a one-shot effect stays up, as for MapController's one-shot skeleton effect.
	/// </summary>
	float showTime = 0.5f;

	/// <summary>
	/// 播放完回收
	/// Called right after an explosion effect is set up: it plays, then goes back to its pool.
	/// </summary>
	public void destory()
	{
		CancelInvoke("hide");
		Invoke("hide", showTime);
	}

	/// <summary>
	/// 销毁
	/// For the start-countdown effect, which is not pooled. Once it is destroyed the owner's
	/// reference compares equal to null, so later frames stop calling this.
	/// </summary>
	public void destory2()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// 立即回收
	/// For a warning marker whose cell is no longer in danger.
	/// </summary>
	public void destory3()
	{
		CancelInvoke("hide");
		hide();
	}

	void hide()
	{
		gameObject.SetActive(false);
	}
}
