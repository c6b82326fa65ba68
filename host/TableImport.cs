// The sheet import (`--import DIR`): the missing caller of TableMgr.Load(sheetName, rows) and TableMgr.Save().
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Each sheet is a tab-separated file named after its sheet (data/MapTable.tsv is the sheet
/// "MapTable"); its first line holds the column names. The tables are written to
/// dataPath/Resources/Table.
/// </summary>
public static class TableImport
{
	// The spawn points' monster group that holds the boss.
	private const int bossGroup = 2;

	public static void Run(string _dir)
	{
		if (string.IsNullOrEmpty(Application.dataPath))
			Application.dataPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_dir)), "Assets");
		Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources/Table"));

		foreach (string file in Directory.GetFiles(_dir, "*.tsv"))
		{
			string[] lines = File.ReadAllLines(file);
			string[] names = lines[0].Split('\t');
			List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
			for (int i = 1; i < lines.Length; ++i)
			{
				string[] cells = lines[i].Split('\t');
				Dictionary<string, string> row = new Dictionary<string, string>();
				for (int c = 0; c < names.Length; ++c)
					row.Add(names[c], cells[c]);
				rows.Add(row);
			}
			XcSingleton<TableMgr>.Instance.Load(Path.GetFileNameWithoutExtension(file), rows);
		}
		XcSingleton<TableMgr>.Instance.Save();

		// No sheet holds these two: the skills' hit actions, and the spawn layouts of the normal
		// maps (1) and the boss map (100), as group, x, z of each point.
		ActionTable actionTable = new ActionTable(string.Empty);
		actionTable.AddRecord(Action(1, 0.3f, "attack"));
		actionTable.AddRecord(Action(2, 0.5f, "skill"));
		actionTable.WriteTable("Table/ActionTable");

		SpawnTable spawnTable = new SpawnTable(string.Empty);
		spawnTable.SetRecord(Spawn(1, Vector3.zero, 1, 7, 0, 1, -7, 0, 1, 0, 7, 1, 0, -7, 1, 14, 14, 1, -14, -14,
			3, 3, -3, 4, -3, 3, 5, -3, -3, 6, 3, 3, 10, 6, -2, 7, 20, 0, 8, -20, 0, 9, 0, 20));
		spawnTable.SetRecord(Spawn(100, new Vector3(0, 0, -8), bossGroup, 0, 8, 1, 8, 0, 1, -8, 0));
		spawnTable.WriteTable("Table/SpawnTable");
	}

	private static ActionRecord Action(int _index, float _attackTime, string _clip)
	{
		ActionRecord record = new ActionRecord(_index);
		record.attackTime = _attackTime;
		record.animationData.strPath = _clip;
		return record;
	}

	/// <summary>
	/// Every point appears 1 s after it is free and in range.
	/// </summary>
	private static SpawnRecord Spawn(int _index, Vector3 _playerPos, params int[] _points)
	{
		SpawnRecord record = new SpawnRecord();
		record.index = _index;
		record.playerPos = _playerPos;
		for (int i = 0; i < _points.Length; i += 3)
		{
			SpawnData data = new SpawnData();
			data.entityType = eENTITY_TYPE.MONSTER;
			data.entityIdx = _points[i];
			data.pos = new Vector3(_points[i + 1], 0, _points[i + 2]);
			data.appearTime = 1f;
			data.isAppearTime = true;
			data.isBoss = _points[i] == bossGroup;
			record.spawnList.Add(data);
		}
		return record;
	}
}
