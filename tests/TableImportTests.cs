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

			// The binary load scales the attack distance by 1.5; the rest comes back as the sheet had it.
			foreach (KeyValuePair<int, UserRecord> pair in sheets.userTable.getRecordList)
				Unscale(pair.Value, loaded.userTable.GetRecord(pair.Key));
			foreach (KeyValuePair<int, MonsterRecord> pair in sheets.monsterTable.getRecordList)
				Unscale(pair.Value, loaded.monsterTable.GetRecord(pair.Key));
			foreach (KeyValuePair<int, ObjectRecord> pair in sheets.objectTable.getRecordList)
				Unscale(pair.Value, loaded.objectTable.GetRecord(pair.Key));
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

	private static void Unscale(EntityRecord _sheet, EntityRecord _loaded)
	{
		Assert.Equal(_sheet.attackDistance * 1.5f, _loaded.attackDistance);
		_loaded.attackDistance = _sheet.attackDistance;
	}

	private static byte[] Bytes(GarderioUtil.WriteDataDelegate _write)
	{
		MemoryStream ms = new MemoryStream();
		_write(new BinaryWriter(ms));
		return ms.ToArray();
	}
}
