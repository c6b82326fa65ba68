/*
 * Debug dialog whose buttons toggle the system-info dialog and knock every living monster to zero
 * health. Each handler closes this dialog first, and numbered buttons 1 to 4 are only made
 * non-interactive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DebugDlg : UIDlgActiveBase
{
	public SystemInfoDlg m_SystemInfoDlg;

	public Button m_FpsBtn;
	public Button m_Btn1;
	public Button m_Btn2;
	public Button m_Btn3;
	public Button m_Btn4;
	public Button m_Btn5;

	public bool m_ShowSystemInfo = true;

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	// Use this for initialization
	void Start ()
	{
		m_FpsBtn.onClick.AddListener( ()=>{ OnClickFpsBtn(); } );

		m_Btn1.interactable = false;
		m_Btn2.interactable = false;
		m_Btn3.interactable = false;
		m_Btn4.interactable = false;
		// Button 5 is the only numbered button that gets a handler.
		m_Btn5.onClick.AddListener( ()=>{ OnClickEnemyVergeOfDeath(); }  );
	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnClickFpsBtn()
	{
		Close();

		// The flag starts true, so the first click hides the system-info dialog and the second
		// shows it again.
		m_ShowSystemInfo = !m_ShowSystemInfo;

		if( m_ShowSystemInfo )
		{
			m_SystemInfoDlg.Open();
		}
		else
		{
			m_SystemInfoDlg.Close();
		}
	}

	void OnClickEnemyVergeOfDeath()
	{
		Close();

		foreach( KeyValuePair<int, MonsterEntity> data in XcSingleton<EntityMgr>.Instance.getMonsterList )
		{
			// Entities that IsLife rejects are skipped; the rest get hp 0 and then the BE_HIT
			// state, in that order.
			if( false == EntityBase.IsLife( data.Value ) )
			{
				continue;
			}

			data.Value.getEntityInfo.getHp.SetValue( 0 );
			data.Value.SetState( eENTITY_FSM.BE_HIT, null );
		}
	}
}
