/*
 * Pool of ObjectLife objects. CreateLife reuses a dead entry of the requested type, or else
 * instantiates the given path and keeps the result only if it has an ObjectLife. Deleting marks an
 * object dead and inactive for later reuse, and AllDelete does this for every entry. Clear
 * destroys the GameObjects and empties the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectLifeMgr
{
	private List< ObjectLife > m_objectList = new List< ObjectLife>();
	public ObjectLifeMgr()
	{
	}
	public ObjectLife CreateLife( int _type, string _strpath, Transform _parent){
		
		// An entry is reusable only when it is dead and its type matches. The path is not
		// compared, so a reused object comes from whichever path first created that type.
		ObjectLife findData = m_objectList.Find(delegate(ObjectLife _objLife) {
			if (ObjectLife.IsLife(_objLife)) {
				return false;				
			}
			return _objLife.getType == _type;
		});		
		if (null != findData) {
			findData.SetLife(true);
			return findData;
		}
		
		GameObject retObj = null;
		if (null != _parent) {
			retObj =ResUtil.CreateGameObject( _strpath, _parent);			
		} else {
			retObj =ResUtil.CreateGameObject( _strpath );
		}		
		if (null == retObj) {
			return null;
		}
		ObjectLife retData = retObj.GetComponent< ObjectLife>();
		// Objects without the component are destroyed and null is returned, so they never enter
		// the pool.
		if (null == retData) {
			GameObject.Destroy(retObj);
			return null;
		}
		retData.SetType( _type);		
		m_objectList.Add (retData);
		return retData;
	}
	public void Clear()
	{
		for (int n = 0; n < m_objectList.Count; n++) {
			if( null != m_objectList[n])
			{
				GameObject.Destroy (m_objectList[n].gameObject);
			}
		}
		m_objectList.Clear ();		
	}
	public void AllDelete()
	{
		for (int n = 0; n < m_objectList.Count; n++) {
			if (null != m_objectList[n]) {
				m_objectList[n].SetLife(false);
			}			
		}
	}
	public void DeleteObject( int _InstanceID){
		ObjectLife findData = m_objectList.Find(delegate(ObjectLife _objLife) {
			// Only live entries match, so deleting an already dead object does nothing.
			if (!ObjectLife.IsLife(_objLife)) {
				return false;				
			}
			return _objLife.gameObject.GetInstanceID() == _InstanceID;
		});		
		if (null != findData) {
			findData.SetLife(false);
		}
		
	}
	public void DeleteObject(ObjectLife _objLife){
		if (null == _objLife) {
			return ;
		}
		DeleteObject (_objLife.gameObject.GetInstanceID ());
	}
}
