/*
 * Mirrors the saved gold and cash totals into two labels every frame, so the display follows any
 * change without explicit refresh calls. A label that is not assigned is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIShowMoney : MonoBehaviour
{

    public Button btnGold;
    public Text textGold;
    public Button btnCash;
    public Text textCash;

    public void SetGold(string _str)
    {
        if (null == textGold)
            return;

        
        textGold.text = _str;
    }

    public void SetCash(string _str)
    {
        if (null == textCash)
            return;

        textCash.text = _str;
    }

    // Use this for initialization
    void Awake ()
    {
		// Listeners are wired only for assigned buttons, and in Awake, so they exist before the
		// first click.
		if(null != btnGold ){
			btnGold.onClick.AddListener( OnClickGold );
		}

        if (null != btnCash)
        {
            btnCash.onClick.AddListener(OnClickCash);
        }
        
        
    }
	
	// Update is called once per frame
	void Update () {
	    SetGold(GameInfoMgr.Instance.gameData.getGold.ToString());
        SetCash(GameInfoMgr.Instance.gameData.getCash.ToString());
        
	}

    public void OnClickGold()
    {
        
    }

    public void OnClickCash()
    {
        
    }
}
