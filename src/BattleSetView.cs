/*
 * View that gets or adds a BattleSetPanel on its own GameObject in Awake and forwards show and
 * hide to it after the base view.
 */
using UnityEngine;

public class BattleSetView : UIBaseView
{


	private BattleSetPanel battleSetPanel;
	public BattleSetView ()
	{
	}


	private void Awake ()
	{
		battleSetPanel = gameObject.GetComponent<BattleSetPanel> ();
		if (battleSetPanel == null) {
			battleSetPanel = gameObject.AddComponent<BattleSetPanel> ();
		}


	}




	public override void show ()
	{
		base.show ();
		battleSetPanel.show ();
	}

	public override void hide ()
	{
		base.hide ();
		battleSetPanel.hide ();
	}
}
