/*
 * Shows the game logic's gold and cash amounts as text, refreshed every frame by Update; each
 * setter does nothing when its Text is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPlayShowMoney : MonoBehaviour {

	public Text textGold = null;

	public Text textCash = null;



	public void SetGold(string _str)
	{
		if(null == textGold)
			return;

		textGold.text = _str;

	}
	public void SetCash(string _str)
	{
		if(null == textCash)
			return;

		textCash.text = _str;

	}


	
	// Update is called once per frame
	void Update () 
	{
		// Values are formatted with plain ToString on each frame, with no change check.
		SetGold(XcSingleton<GameLogicMgr>.Instance.getGold.ToString());
		SetCash( XcSingleton<GameLogicMgr>.Instance.getCash.ToString());
	}
}
