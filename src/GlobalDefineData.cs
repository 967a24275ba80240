using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 全局常量: separators, paths, costs, name fragments and the prize kinds.
/// </summary>
public static class GlobalDefineData
{
	//分隔符 (map files, scene tables, load strings)
	public const char COMMA_SPERTATE_CHAR = ',';
	public const char VERTICAL_SPERTATE_CHAR = '|';
	// Written by the bounds tools and split again by SO_Scene with VERTICAL_SPERTATE_CHAR.
	public const string VERTICAL_SPERTATE_STR = "|";
	// Separates the parts of a path node and a waypoint's stay time ("path3_5").
	public const char HORIZONTAL_SPERTATE_CHAR = '_';

	// Resources folder of the map prefabs and their _bounds/_config/_height files.
	public const string MAP_LOAD_PATH = "Scene/Map/";
	// Where the bounds tools write those files: the same folder in the source tree.
	public const string BOUNDS_STORAGE_PATH = "src/Resources/" + MAP_LOAD_PATH;

	public const float ANI_INVOKE_TIME = 0.3f;//界面动画时间

	//能量 (energy, saved as DocFileData.enemyCount)
	public const int ENERGY_COUNT = 5;//普通关消耗
	public const int BOSS_ENERGY_COUNT = 10;//boss关消耗
	public const int MIN_ENERGY_COUNT = 2;//失败或退出消耗
	public const int DIE_BUY_HEALTH_SPEND_COUNT = 10;//复活钻石, +5 per revive already used

	// Radar range mapped to 0.2 radar units; squared range within which aim bounds count an enemy.
	public const float MAX_RADAR_DISTANCE = 1000f;
	public const float AI_DISPLAY_DOUBLE_DISTANCE = 1500f * 1500f;

	// Unit name fragments; each array's length is the slot count of its kind in List_AI.
	public static string[] PERSON_ARRAY = { "person0", "person1", "person2" };
	public static string[] PLANE_ARRAY = { "plane0", "plane1", "plane2" };
	public static string[] SHIP_ARRAY = { "ship0", "ship1", "ship2", "ship3" };
	public static string[] TANK_ARRAY = { "tank0", "tank1", "tank2", "tank3", "tank4", "tank5" };
	public static string[] BUILDING_ARRAY = { "building0", "building1", "building2", "building3", "building4",
		"building5", "building6", "building7", "building8", "building9" };

	// Stage object name fragments (Stage_AI).
	public static List<string> boxStageList = new List<string> { "box" };
	public static List<string> houseStageList = new List<string> { "house" };
	public static List<string> arrowHouseStageList = new List<string> { "arrowHouse" };
	public static List<string> stationStageList = new List<string> { "yuanyouguang", "chang" };
	public static List<string> particleAddYList = new List<string> { "yuanyouguang" };

	/// <summary>
	/// Screen size against the 800x480 layout the GUI textures and list buttons were made for.
	/// </summary>
	public static Vector2 screenScale = new Vector2(1f, 1f);

	public static void init()
	{
		screenScale = new Vector2(Screen.width / 800f, Screen.height / 480f);
	}

	/// <summary>
	/// Prize kinds. Values 1-5 are also the item ids of those prizes in Table/ItemProperty, so an
	/// item id of a non-piece item casts straight to its kind; every other item is a PIECE.
	/// </summary>
	public enum Prize_TYPE
	{
		COIN = 1,
		DIAMOND,
		ENEMY,
		RESUME_HEALTH,
		RESUME_WEAPON,
		PIECE,
	}
}
