using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TableImportTests
{
	// Job 26: the import of data/ writes tables that TableMgr.Load() reads back to the records the
	// sheets made, and those tables hold what the play jobs look up.
	[Fact]
	public void ImportedTablesLoadBackToTheSheetRecords()
	{
		string repo = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(repo, "data")))
			repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));

		// The test works on its own table manager and folder and gives the game's back at the end.
		FieldInfo instance = typeof(XcSingleton<TableMgr>).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
		object game = instance.GetValue(null);
		string dataPath = Application.dataPath;
		Application.dataPath = Path.Combine(Path.GetTempPath(), "tableimport-" + Guid.NewGuid().ToString("N"));
		try
		{
			instance.SetValue(null, null);
			TableImport.Run(Path.Combine(repo, "data"));
			TableMgr sheets = XcSingleton<TableMgr>.Instance;
			instance.SetValue(null, null);
			XcSingleton<TableMgr>.Instance.Load();
			TableMgr loaded = XcSingleton<TableMgr>.Instance;

			Assert.Equal(Bytes(sheets.stringTable.WriteDataDelegate), Bytes(loaded.stringTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.mapTable.WriteDataDelegate), Bytes(loaded.mapTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.levelTable.WriteDataDelegate), Bytes(loaded.levelTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.skillTable.WriteDataDelegate), Bytes(loaded.skillTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.pontencyTable.WriteDataDelegate), Bytes(loaded.pontencyTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.itemTable.WriteDataDelegate), Bytes(loaded.itemTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.globalEtcTable.WriteDataDelegate), Bytes(loaded.globalEtcTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.monsterGroupTable.WriteDataDelegate), Bytes(loaded.monsterGroupTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.gatcahTable.WriteDataDelegate), Bytes(loaded.gatcahTable.WriteDataDelegate));

			Assert.Equal(Bytes(sheets.userTable.WriteDataDelegate), Bytes(loaded.userTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.monsterTable.WriteDataDelegate), Bytes(loaded.monsterTable.WriteDataDelegate));
			Assert.Equal(Bytes(sheets.objectTable.WriteDataDelegate), Bytes(loaded.objectTable.WriteDataDelegate));

			// The two tables built in code: each map's spawn record with groups for its points, each
			// skill's hit action.
			foreach (MapRecord map in loaded.mapTable.getRecordList.Values)
				foreach (SpawnData point in loaded.spawnTable.GetRecord(map.spawnIdx).spawnList)
					Assert.NotNull(loaded.monsterGroupTable.GetRecord(point.entityIdx));
			Assert.True(loaded.spawnTable.GetRecord(loaded.mapTable.GetRecord(100).spawnIdx).spawnList.Exists(_point => _point.isBoss));
			List<SkillRecordData> skills = new List<SkillRecordData>();
			foreach (UserRecord user in loaded.userTable.getRecordList.Values)
				skills.AddRange(user.skillList);
			foreach (MonsterRecord mob in loaded.monsterTable.getRecordList.Values)
				skills.AddRange(mob.skillList);
			foreach (SkillRecordData skill in skills)
				Assert.NotNull(loaded.actionTable.GetRecord(loaded.skillTable.GetRecord(skill.skillIdx, skill.skillLevel).hitActionIdx));
		}
		finally
		{
			instance.SetValue(null, game);
			Directory.Delete(Application.dataPath, true);
			Application.dataPath = dataPath;
		}
	}

	// The level table's largest size is the largest size of its levels, not their number.
	[Fact]
	public void LevelTableMaxSizeIsTheLargestLevelSize()
	{
		List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
		rows.Add(new Dictionary<string, string> { { "level", "1" }, { "size", "1" } });
		rows.Add(new Dictionary<string, string> { { "level", "2" }, { "size", "3" } });
		Assert.Equal(3f, new LevelTable(rows).getMaxSize);
	}

	// A scene record written and read back keeps its index and its begin, update and end actions.
	[Fact]
	public void SceneTableLoadsBackWhatItWrote()
	{
		SceneRecord record = new SceneRecord();
		record.index = "Stage_1";
		record.m_beginActionList.Add(new UIDlgState_ActionFsm(eACTION_FSM.ui_dlg_state));
		SceneStateChange_ActionFsm change = new SceneStateChange_ActionFsm(eACTION_FSM.scene_state_change);
		change.changeFsmState = "play";
		record.m_endActionList.Add(change);
		SceneTable table = new SceneTable(string.Empty);
		table.SetRecord(record);

		SceneTable loaded = new SceneTable(string.Empty);
		loaded.ReadDataDelegate(new BinaryReader(new MemoryStream(Bytes(table.WriteDataDelegate))));
		SceneRecord back = loaded.GetRecord("Stage_1");
		Assert.Single(back.m_beginActionList);
		Assert.Empty(back.m_updateActionList);
		Assert.Equal("play", Assert.IsType<SceneStateChange_ActionFsm>(Assert.Single(back.m_endActionList)).changeFsmState);
		Assert.Single(record.m_beginActionList);
	}

	private static byte[] Bytes(GarderioUtil.WriteDataDelegate _write)
	{
		MemoryStream ms = new MemoryStream();
		_write(new BinaryWriter(ms));
		return ms.ToArray();
	}
}
