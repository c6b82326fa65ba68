/*
 * Stores, per scene index, three ordered lists of actions (begin, update, end) and round-trips
 * them through a binary stream. SceneTable hands its read and write callbacks to GarderioUtil, and
 * the stream carries a version number, a record count and then each SceneRecord. SceneRecord reads
 * each action by its leading type code and builds the matching ActionFsmBase subclass. Reading and
 * writing must stay field-for-field in the same order, because nothing in the stream marks where a
 * field ends.
 */
using UnityEngine; 
using System.Collections.Generic;
using System.IO;

public class UIDlgState_ActionFsm : ActionFsmBase
{
	/// <summary>
	/// 이벤트 동작 구분자
	/// </summary>
	public enum eACTION_EVENT
	{
		OPEN = 0,	// UIDLG_OPEN()
		CLOSE,		// UIDLG_CLOSE()
	}

	public eUIDLG				uidlgType		= eUIDLG.NONE;					// 동작될 UI 다이얼로그 타입
	public eACTION_EVENT		actionEvent		= eACTION_EVENT.OPEN;			// 실행될 동작 타입

	public UIDlgState_ActionFsm(eACTION_FSM _actionFsm)
	:base(_actionFsm)
	{
	}

	/// <summary>
	/// After the base fields, the stream holds the dialog type and then the event, each as an
	/// Int32; Write emits them in that same order.
	/// </summary>
	public UIDlgState_ActionFsm(eACTION_FSM _actionFsm, BinaryReader br)
	:base(_actionFsm, br)
	{
		uidlgType		= (eUIDLG)br.ReadInt32();
		actionEvent		= (eACTION_EVENT)br.ReadInt32();
	}

	public override void Write(BinaryWriter bw)
	{
		base.Write(bw);
		bw.Write((int)uidlgType);
		bw.Write((int)actionEvent);
	}

	public override void ActionStart()
	{
		base.ActionStart();
	}
}

public class SceneRecord
{
	public string index; // 씬을 구분하기 위한 인덱스

	public List<ActionFsmBase> m_beginActionList = new List<ActionFsmBase> ();
	public List<ActionFsmBase> m_updateActionList = new List<ActionFsmBase> ();
	public List<ActionFsmBase> m_endActionList = new List<ActionFsmBase> ();

	public SceneRecord()
	{

	}

	/// <summary>
	/// The stream holds the index, then three blocks, begin then update then end. Each block is an
	/// Int32 count followed by that many actions.
	/// </summary>
	public SceneRecord(BinaryReader br)
	{
		index = br.ReadString();

		int _Size = br.ReadInt32();
		for (int _Index = 0; _Index < _Size; ++_Index) {

			ReadActionFsmBase(br,m_beginActionList);
		}

		_Size = br.ReadInt32();
		for (int _Index = 0; _Index < _Size; ++_Index) {
			ReadActionFsmBase(br,m_updateActionList);
		}

		_Size = br.ReadInt32();
		for (int _Index = 0; _Index < _Size; ++_Index) {
			ReadActionFsmBase(br,m_endActionList);
		}
	}
	
	protected void ReadActionFsmBase(BinaryReader br , List<ActionFsmBase> _list)
	{
		// Each action starts with its type code as an Int32, and the subclass constructor reads
		// the rest. Only scene_state_change and ui_dlg_state are matched, so for any other code
		// action stays null and that null is still added to the list.
		eACTION_FSM actionType = (eACTION_FSM)br.ReadInt32 ();
		ActionFsmBase action = null;
		switch (actionType) {
		case eACTION_FSM.scene_state_change:
			action = new SceneStateChange_ActionFsm(actionType,br);
			break;
		case eACTION_FSM.ui_dlg_state:
			action = new UIDlgState_ActionFsm(actionType,br);
			break;
		}
		
		_list.Add (action);
	}

	public void Write(BinaryWriter bw)
	{
		bw.Write (index);

		bw.Write (m_beginActionList.Count);
		foreach (ActionFsmBase act in m_beginActionList) {
			act.Write(bw);
		}

		bw.Write (m_updateActionList.Count);
		foreach (ActionFsmBase act in m_updateActionList) {
			act.Write(bw);
		}

		bw.Write (m_endActionList.Count);
		foreach (ActionFsmBase act in m_endActionList) {
			act.Write(bw);
		}
	}	
}

// 씬 내부에서 호출되는 상태별 동작들을 관리
public class SceneTable
{
	/// <summary>
	/// Defaults to 1 and is overwritten by the first Int32 of a loaded file.
	/// </summary>
	private int m_version				= 1;
	private SortedDictionary<string, SceneRecord> m_recordList	= new SortedDictionary<string, SceneRecord>();	

	public SceneTable(string _filename)
	{
		GarderioUtil.ReadResFile(_filename, new GarderioUtil.ReadDataDelegate(ReadDataDelegate));
	}

	public SortedDictionary<string, SceneRecord>	getRecordList				{ get { return m_recordList; } }
	public int												getVersion				{ get{ return m_version; } }	
	
	public void SetVersion(int _version)
	{
		m_version			= _version;
	}
	
	public void 		WriteTable(string _filename)
	{
		GarderioUtil.WriteResFile(_filename, new GarderioUtil.WriteDataDelegate(WriteDataDelegate));
	}	
	
	public void 		ReadDataDelegate (BinaryReader br)
	{
		// Layout: version, record count, then each record. A record whose index is already present
		// is still read in full, which keeps the stream position in step, but the first one kept
		// wins.
		m_version		= br.ReadInt32();
		int	 _size		= br.ReadInt32();
		
		for(int _index = 0; _index < _size; ++_index) {
			SceneRecord _record = new SceneRecord(br);
			if (m_recordList.ContainsKey(_record.index) == true)
				continue;			
			
			m_recordList.Add(_record.index, _record);
		}
	}	
	
	public void WriteDataDelegate (BinaryWriter bw)
	{
		bw.Write (m_version);
		bw.Write (m_recordList.Count);
		
		// Records go out in the dictionary's sorted key order, not in the order they were read or
		// set.
		foreach (KeyValuePair<string, SceneRecord> _pair in m_recordList) {
			_pair.Value.Write(bw);
		}
	}
	
	public SceneRecord	GetRecord(string _index)
	{
		if (m_recordList.ContainsKey(_index) == false)
			return null;
		
		return m_recordList[_index];
	}	
	/// <summary>
	/// Unlike loading, which keeps the first duplicate, this replaces any record with the same
	/// index; null is ignored.
	/// </summary>
	public void		SetRecord(SceneRecord _record)
	{
		if (_record == null)
			return;
		
		if (m_recordList.ContainsKey(_record.index)) {
			m_recordList[_record.index] = _record;		
		} else {
			m_recordList.Add(_record.index, _record);
		}
	}	
}
