using UnityEngine;

/// <summary>
/// Sample script showing how easy it is to implement a drop-down list showing the available languages.
/// </summary>
[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;
	bool mStarted = false;

	void Awake ()
	{
		mList = GetComponent<UIPopupList>();
	}

	void Start ()
	{
		// OnEnable runs before Start on the first enable; the flag skips that call and lets Start
		// fill the list.
		mStarted = true;
		Refresh();
		EventDelegate.Add(mList.onChange, delegate ()
		{
			// UIPopupList.current is the list that fired the event.
			Localization.language = UIPopupList.current.value;
		});
	}
	void OnEnable () { if (mStarted) Refresh(); }
	/// <summary>
	/// Refresh the drop-down list items.
	/// </summary>
	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			mList.Clear();

			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);

			mList.value = Localization.language;
		}
	}

	/// <summary>
	/// Runs when the language changes, so the selection follows changes made elsewhere.
	/// </summary>
	void OnLocalize () { Refresh(); }
}
