/*
 * Owns every game data table as a singleton and fills them in two ways: Load() reads each table
 * from its binary resource file once, while Load(sheetName, data) builds one table from
 * spreadsheet rows. Save writes tables out as binary files under Table/. Other code reaches tables
 * through XcSingleton<TableMgr>.Instance, so a table stays null until one of the load paths has
 * created it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TableMgr : XcSingleton<TableMgr>
{
	public const string	dataPath = "/../data.xls";

	private bool m_isInit;
	public StringTable		stringTable;
	public UserTable		userTable;
	public MonsterTable		monsterTable;
	public ObjectTable		objectTable;
	public LevelTable		levelTable;
	public ActionTable		actionTable;
	public MapTable			mapTable;
	public SpawnTable		spawnTable;
	public SkillTable		skillTable;
	public PontencyTable	pontencyTable;
	public ItemTable		itemTable;
	public GlobalEtcTable	globalEtcTable;
	public MonsterGroupTable monsterGroupTable;
	public GatchaTable 		gatcahTable;
	public void Load(string _sheetName,  List<Dictionary<string, string>> _data)
	{		
		// Sheet names match without regard to case, and an unmatched sheet name changes nothing.
		// Some sheet names differ from their fields: mob_gen_group builds monsterGroupTable,
		// GlobalTable builds globalEtcTable and gatcha builds gatcahTable.
		if (string.Compare(_sheetName, "StringTable", true) == 0)
			XcSingleton<TableMgr>.Instance.stringTable 		= new StringTable (_data);
		else if (string.Compare(_sheetName, "UserTable", true) == 0)
			XcSingleton<TableMgr>.Instance.userTable		= new UserTable(_data);
		else if (string.Compare(_sheetName, "MonsterTable", true) == 0)
			XcSingleton<TableMgr>.Instance.monsterTable		= new MonsterTable(_data);				
		else if (string.Compare(_sheetName, "mob_gen_group", true) == 0)
			XcSingleton<TableMgr>.Instance.monsterGroupTable		= new MonsterGroupTable(_data);				
		else if (string.Compare(_sheetName, "LevelTable", true) == 0)
			XcSingleton<TableMgr>.Instance.levelTable		= new LevelTable(_data);				
		else if (string.Compare(_sheetName, "MapTable", true) == 0)
			XcSingleton<TableMgr>.Instance.mapTable			= new MapTable(_data);
		else if (string.Compare(_sheetName, "SkillTable", true) == 0)
			XcSingleton<TableMgr>.Instance.skillTable		= new SkillTable(_data);		
		else if (string.Compare(_sheetName, "PontencyTable", true) == 0)
			XcSingleton<TableMgr>.Instance.pontencyTable	= new PontencyTable(_data);
		else if (string.Compare(_sheetName, "ItemTable", true) == 0)
			XcSingleton<TableMgr>.Instance.itemTable		= new ItemTable(_data);
		else if (string.Compare(_sheetName, "GlobalTable", true) == 0)
			XcSingleton<TableMgr>.Instance.globalEtcTable	= new GlobalEtcTable(_data);
		else if (string.Compare(_sheetName, "gatcha", true) == 0)
			XcSingleton<TableMgr>.Instance.gatcahTable	= new GatchaTable (_data);
		else if (string.Compare(_sheetName, "objectTable", true) == 0)
			XcSingleton<TableMgr>.Instance.objectTable	= new ObjectTable (_data);
	}		

	public void					Save()
	{
		// Writes twelve tables, leaving out actionTable and spawnTable. Every table written must
		// already exist, since each call dereferences its field.
		XcSingleton<TableMgr>.Instance.stringTable.WriteTable( "Table/StringTable");
		XcSingleton<TableMgr>.Instance.userTable.WriteTable("Table/UserTable");
		XcSingleton<TableMgr>.Instance.monsterTable.WriteTable("Table/MonsterTable");
		XcSingleton<TableMgr>.Instance.mapTable.WriteTable("Table/MapTable");
		XcSingleton<TableMgr>.Instance.pontencyTable.WriteTable("Table/PontencyTable");
		XcSingleton<TableMgr>.Instance.skillTable.WriteTable("Table/SkillTable");
		XcSingleton<TableMgr>.Instance.itemTable.WriteTable("Table/ItemTable");
		XcSingleton<TableMgr>.Instance.objectTable.WriteTable("Table/ObjectTable");
		globalEtcTable.WriteTable("Table/GlobalTable");
		levelTable.WriteTable("Table/LevelTable");
		monsterGroupTable.WriteTable("Table/MonsterGroupTable");
		gatcahTable.WriteTable ("Table/GatchaTable");
	}
		
	public void					Load()
	{
		// Runs once. m_isInit is set only after all fourteen tables are created, so a load that
		// throws leaves it false and a later call starts over.
		if (m_isInit == true)
			return;

		pontencyTable		= new PontencyTable("table/PontencyTable");
		actionTable			= new ActionTable("table/ActionTable");
		skillTable			= new SkillTable("table/SkillTable");
		stringTable 		= new StringTable("table/StringTable");
		userTable			= new UserTable("table/UserTable");
		monsterTable		= new MonsterTable("table/MonsterTable");
		mapTable			= new MapTable("table/MapTable");
		spawnTable			= new SpawnTable("table/SpawnTable");
		itemTable			= new ItemTable("Table/ItemTable");
		globalEtcTable		= new GlobalEtcTable("Table/GlobalTable");
		levelTable			= new LevelTable("Table/LevelTable");
		monsterGroupTable	= new MonsterGroupTable("Table/MonsterGroupTable");
		gatcahTable			= new GatchaTable ("Table/GatchaTable");
		XcSingleton<TableMgr>.Instance.objectTable	= new ObjectTable ("Table/ObjectTable");
		m_isInit = true;
	}
}
