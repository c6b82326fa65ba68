/*
 * Character selection shop driven by a SelectorManager. Each frame it looks up the selected
 * character, shows the start button for an owned character or the purchase button that matches the
 * record's buy category, and refreshes the gold label. Buying with gold deducts the record's
 * rew_qua, marks the character owned, saves both data files and reports to cloud and analytics.
 * Starting resets the game logic, stores the selection and switches to play. Escape or the back
 * button returns to the main state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using uTools;

public class UIUserShopDlg : MonoSingletonBase<UIUserShopDlg>  
{
    public Button btnStart;
    public Button btnBack;
    public Transform centerpos;
    public GameObject selectParent;
    public SelectorManager selectorMgr;
    public Button btnBuy;
    public Text textBuy;
    public Text textGold;

    public Button btnInapp;

    public int index = 0;


    public Material nobuyMat;

    public uTweenAlpha tweenAlpha;

	public void Reset () {
	}

    void OnClick_Buy()
    {
        // The selector index is zero-based while GetUserIdx is given index + 1, so the first slot
        // asks for position 1; OnClick_start, OnClick_Inapp and Update use the same offset.
        int userIdx = GameInfoMgr.Instance.userData.GetUserIdx(selectorMgr.getSelectIndex + 1);
        UserRecord userRecord = XcSingleton<TableMgr>.Instance.userTable.GetRecord(userIdx);


        if (userRecord ==null)
            return;

        int needGold = userRecord.rew_qua;

        // Not enough gold leaves both ownership and gold untouched.
        if (GameInfoMgr.Instance.gameData.getGold < needGold)
            return;

        GameInfoMgr.Instance.userData.SetUser(userIdx);
        GameInfoMgr.Instance.gameData.AddGold(-needGold);
        
        // Both files are saved so that ownership and the reduced gold persist together.
        GameInfoMgr.Instance.gameData.SaveFile();
        GameInfoMgr.Instance.userData.SaveFile();
        
        
        CloudMgr.Instance.GameResult();
        
        
        AnalyticsMgr.Instance.SendEvent("characterBuy", string.Format("useridx : "+ userIdx), userRecord.GetName());

    }


    void OnClick_start()
    {
        int userIdx = GameInfoMgr.Instance.userData.GetUserIdx(selectorMgr.getSelectIndex + 1);
        

        GameLogicMgr.Instance.SetGameInit();
        GameInfoMgr.Instance.userData.SetSelectUserIdx(userIdx);
        GameInfoMgr.Instance.userData.SaveFile();
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.play);
    }


    void OnClick_Back()
    {
        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
    }

    void OnClick_Inapp()
    {
        int userIdx = GameInfoMgr.Instance.userData.GetUserIdx(selectorMgr.getSelectIndex + 1);

        if (InappMgr.Instance.IsHaveInven(userIdx))
            return;

        
        InappMgr.Instance.SuccsesPurchase(userIdx);
    }
    

    public void Open()
    {
        gameObject.SetActive(true);
        selectParent.SetActive(true);


        if (null != tweenAlpha)
	    {
            tweenAlpha.ResetPosition();
	    }
    }


    public void Close()
    {
        selectParent.SetActive(false);
        gameObject.SetActive(false);
    }
	
	public override void Awake ()
    {

        base.Awake();
		if( null != btnStart){
			// The click sound listener is added before the action, so UnityEvent plays it first on
			// each press.
			btnStart.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnStart.onClick.AddListener( OnClick_start );
		}
		
		if( null != btnBack){
			btnBack.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnBack.onClick.AddListener( OnClick_Back );
		}

		if(null != btnBuy)
		{
			btnBuy.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnBuy.onClick.AddListener(OnClick_Buy);
		}

		if( null != btnInapp ){
			btnInapp.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnInapp.onClick.AddListener( OnClick_Inapp );
		}
        
        

    }

    void Start()
    {

    }

	void Update () {
        index = selectorMgr.getSelectIndex;

        int userIdx = GameInfoMgr.Instance.userData.GetUserIdx(selectorMgr.getSelectIndex + 1);

        if (null != textGold )
        {
            textGold.text = GameInfoMgr.Instance.gameData.getGold.ToString();
        }

	    //이미 구입하였는지 체크 
        if (GameInfoMgr.Instance.userData.IsHaveUser(userIdx))
	    {
	        // Owned characters show only the start button, whatever their buy category.
	        btnBuy.gameObject.SetActive(false);
            btnStart.gameObject.SetActive(true);
            btnInapp.gameObject.SetActive(false);

	        
	    }
	    else
	    {
	        btnStart.gameObject.SetActive(false);

            UserRecord userRecord = XcSingleton<TableMgr>.Instance.userTable.GetRecord(userIdx);

	        // If the record is missing, Buy and Inapp keep whatever visibility the previous frame
	        // set.
	        if (userRecord != null)
	        {
	            // Gold-priced characters show their rew_qua price on the buy button; any other
	            // category switches to the in-app button.
	            if (userRecord.charew_cat == eBUY_CAT.gold)
	            {
	                btnBuy.gameObject.SetActive(true);
                    btnInapp.gameObject .SetActive(false);

	                textBuy.text = userRecord.rew_qua.ToString();

	            } else
	            {
	                btnInapp.gameObject.SetActive(true);

	                btnBuy.gameObject.SetActive(false);
	            }
	        }
        }

        ExitUpdate();
        

	}

    public void ExitUpdate()
    {
        if (!Input.GetKeyDown(KeyCode.Escape))
            return;

        XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.main);
    }
}
