using UnityEngine;

/// <summary>
/// Shows the matching currency icon, peach or gold, for the purchase in progress.
/// </summary>
public class UICatShowMoney : MonoBehaviour {

	// Public Member Variables
	public GameObject imgPeach;

	public GameObject imgGold;


	public void Open( eBUY_CAT _cat )
	{
		this.gameObject.SetActive( true );

		if( null != imgPeach )
		{
			imgPeach.SetActive( _cat == eBUY_CAT.peach );
		}

		if( null != imgGold )
		{
			imgGold.SetActive( _cat == eBUY_CAT.gold );
		}
	}


	public void Close()
	{
		this.gameObject.SetActive( false );
	}


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
