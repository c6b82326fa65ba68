/*
 * Base ad component whose virtual members do nothing, except IsShow, which defaults to true.
 */
using UnityEngine;


public class AdMobBase : MonoBehaviour 
{
	public virtual void Init(){}

	public virtual bool IsShow(){ return true; }

	public virtual void Open(){}

	public virtual void OpenPopup(){}

	public virtual void Close(){}


	void Start () 
	{}

	void Update () 
	{}
}
