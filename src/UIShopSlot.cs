/*
 * UISlot subclass whose Open and Close defer entirely to UISlot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIShopSlot : UISlot
{

	public override void Open ()
	{
	    base.Open();
	}

    public override void Close()
    {
        base.Close();
    }
}
