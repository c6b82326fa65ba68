using UnityEngine;

/// <summary>
/// Slot list used for selling; it adds nothing to the base list.
/// </summary>
public class UISellSlotListDlg : UISlotListDlg {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
