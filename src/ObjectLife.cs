/*
 * Component marking a pooled object as alive or dead, with a type tag that the pool matches on for
 * reuse. SetLife keeps the GameObject's active flag in step with the life flag, and IsLife treats
 * null as dead.
 */
using UnityEngine;

public class ObjectLife : MonoBehaviour
{
	private int m_type;
	private bool m_isLife = true;
	public ObjectLife()
	{
	}
	public static bool IsLife(ObjectLife _object)
	{
		if (null == _object) {
			return false;
		}
		return _object.isLife;		
	}
	public bool isLife
	{
		get{ return m_isLife;}
	}
	public void SetLife( bool _islife)
	{
		m_isLife = _islife;
		if (this.gameObject.activeSelf != _islife) {
			
			this.gameObject.SetActive (_islife);
		}
	}	
	public void SetType( int _type)
	{
		m_type = _type;
	}
	public int getType
	{
		get{ 
			return m_type;
		}
	}	
	public virtual void OnLifeEvent()
	{
		
	}
	public virtual void OnDeathEvent()
	{		
	}
}
