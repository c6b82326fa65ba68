/*
 * Draws a minimap: each tracked entity gets a marker created from the "ui/miniMob" resource, and
 * UpdateLogic moves each marker to its entity's world x and z scaled by ratio, removing markers
 * whose entity is gone. A separate imgPlayer marker points from the player toward the boss in
 * camera space and is hidden when the two are close; while it is hidden the entity markers are not
 * updated. Open and Close both destroy all markers and empty the list.
 */
using System.Collections.Generic;
using UnityEngine;



public class UIMiniMapEntity 
{
	public EntityBase 	m_entity;
	public GameObject 	m_img;


	/// <summary>
	/// True once the entity reference compares equal to null; the dialog then removes this entry.
	/// </summary>
	public bool isNeedDelete
	{
		get{
			return null == m_entity;
		}
	}

	public UIMiniMapEntity(string _strPath,EntityBase _entity,Transform _parent)
	{
		m_entity 	= _entity;
		// The marker is parented under _parent; if creation fails, m_img stays null and Update
		// skips moving it.
		m_img 		= ResUtil.CreateGameObject(_strPath,_parent);

		if(null == m_img)
		{
			return;
		}
		ResetTexColor();

		
	}

	public void ResetTexColor()
	{
	}



	public void Update(Vector2 ratio)
	{
		if(null == m_entity)
		{
			DeleteImg();
		}
		else
		{
			if(null == m_img)
				return;

			// World x and z become marker x and y; for example, an entity at x 30, z -20 with
			// ratio 0.1 lands at (3, -2).
			Vector3 pos = new Vector3(m_entity.getMover.getPos.x * ratio.x,m_entity.getMover.getPos.z * ratio.y,0);

			m_img.transform.localPosition = pos;


		}


	}


	public void DeleteImg()
	{
		if(null == m_img)
			return;


		GameObject.Destroy(m_img.gameObject);

	}


}

public class UIMiniMapDlg : UIDlgActiveBase {

	public GameObject 	imgPlayer = null;
	public Vector2		ratio = new Vector2(0.1f,0.1f);

	List<UIMiniMapEntity> m_MiniMapEntityList = new List<UIMiniMapEntity>();


	public override void Open()
	{
		base.Open();
		DeleteMiniMapEntityList();
	}
	public override void Close()
	{
		base.Close();
		DeleteMiniMapEntityList();
	}

	public void DeleteMiniMapEntityList()
	{
		foreach(UIMiniMapEntity entity in m_MiniMapEntityList)
		{
			entity.DeleteImg();
		}


		m_MiniMapEntityList.Clear();
	}

	public void AddMiniMapEntity(EntityBase _entity)
	{
		if(null == _entity)
		{
			return;
		}

		// Each marker is parented to this dialog's transform, so its position is relative to the
		// dialog.
		UIMiniMapEntity entity = new UIMiniMapEntity("ui/miniMob",_entity,transform);

		m_MiniMapEntityList.Add(entity);

	}

	public void ResetPlayerLevelUp()
	{
		foreach(UIMiniMapEntity entity in m_MiniMapEntityList)
		{
			entity.ResetTexColor();
		}
	}

	protected override void UpdateLogic()
	{
		base.UpdateLogic();


		// A missing boss, player or main camera skips the whole update, including the entity
		// markers.
		if(null == XcSingleton<GameLogicMgr>.Instance.getBossEntity)
		{
			return;
		}

		if(null == XcSingleton<GameLogicMgr>.Instance.getPlayer)
		{
			return;
		}
		if(null == Camera.main)
		{
			return;
		}

		// Within five times the player's model size of the boss, the arrow is hidden and the
		// method returns before the entity markers are updated.
		if(Vector3.Distance(XcSingleton<GameLogicMgr>.Instance.getBossEntity.getMover.getPos,XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos) < (XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getSize *5f))
		{
			if(null != imgPlayer && imgPlayer.activeSelf)
			{
				imgPlayer.SetActive(false);
			}
			return;
		}
		else if(null != imgPlayer && false == imgPlayer.activeSelf)
		{
			imgPlayer.SetActive(true);
		}

		if(null != imgPlayer)
		{

			// Rotating the player-to-boss offset by the inverse camera rotation expresses it in
			// camera space. Its x and z are then normalized and scaled by ratio.x; for example,
			// view (3, y, 4) becomes (0.6, 0.8) × 0.1 = (0.06, 0.08).
			Vector3	view = Quaternion.Inverse( Camera.main.transform.rotation ) * (XcSingleton<GameLogicMgr>.Instance.getBossEntity.getMover.getPos - XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos);

			Vector3 pos = new Vector3(view.x,view.z,0);
			imgPlayer.transform.localPosition = pos.normalized * ratio.x;

		}



		// The index advances only when nothing was removed, since RemoveAt shifts the next entry
		// into slot i.
		for(int i = 0;i < m_MiniMapEntityList.Count;)
		{
			m_MiniMapEntityList[i].Update(ratio);
			if(true == m_MiniMapEntityList[i].isNeedDelete)
			{
				m_MiniMapEntityList[i].DeleteImg();
				m_MiniMapEntityList.RemoveAt(i);
			}


			else
			{
				i++;
			}
		}




	}
}
