/*
 * Loads the boss and skill tables into typed records. init reads both CSV tables as rows of
 * strings and turns each skill row into a WeaponDetail. It then turns each boss row into a
 * BossDetail, looking up its four weapons among those WeaponDetails by index, so skill rows must
 * be parsed first. Awake keeps the first instance in the static instance field.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossOfEnemyCvsReader : MonoBehaviour
{
	[System.Serializable]
	public class BossDetail
	{
		public int index;

		public string modelStr;

		public float attackInterval;

		public float fireRate;

		public float fireTargetRate;

		public float health;

		public int award;

		public float[] attackCount = new float[4];

		/// <summary>
		/// Filled with references to entries of weaponDetailList, as returned by getWeaponDetail.
		/// </summary>
		public WeaponDetail[] weaponDetail = new WeaponDetail[4];

		public float[] healthStage = new float[4];

		public float[] timeStage = new float[4];

		public string[] shootStr = new string[4];
	}

	[System.Serializable]
	public class WeaponDetail
	{
		public int weaponIndex;

		public int weaponType;

		public float attackRange;

		public float weaponSpeed;

		public int allRowCount;

		public int everyRowCount;

		public float rowIntervalTime;
	}

	/// <summary>
	/// Column positions in a boss row (BOSS_*) and a skill row (WEAPON_*).
	/// </summary>
	private const int BOSS_ATTACK_COUNT_FOUR = 9;

	/// <summary>
	/// Boss columns are 0 index, 1 model, 2 to 5 interval, fire rate, fire target rate and health,
	/// 6 to 9 attack counts, 10 to 13 weapon indexes, 14 to 17 health stages, 18 to 21 time stages,
	/// 22 to 25 shoot strings and 26 award. A boss row therefore needs at least 27 columns, and a
	/// skill row needs 7.
	/// </summary>
	private const int BOSS_ATTACK_COUNT_ONE = 6;

	private const int BOSS_ATTACK_COUNT_THREE = 8;

	private const int BOSS_ATTACK_COUNT_TWO = 7;

	private const int BOSS_ATTACK_INTERVAL = 2;

	private const int BOSS_AWARD = 26;

	public const string BOSS_CVS_READER_PATH = "Table/boss";

	private const int BOSS_FIRE_RATE = 3;

	private const int BOSS_FIRE_TARGET_RATE = 4;

	private const int BOSS_HEALTH = 5;

	private const int BOSS_HEALTH_STAGE_FOUR = 17;

	private const int BOSS_HEALTH_STAGE_ONE = 14;

	private const int BOSS_HEALTH_STAGE_THREE = 16;

	private const int BOSS_HEALTH_STAGE_TWO = 15;

	private const int BOSS_INDEX = 0;

	private const int BOSS_MODEL_STR = 1;

	private const int BOSS_SHOOT_STR_FOUR = 25;

	private const int BOSS_SHOOT_STR_ONE = 22;

	private const int BOSS_SHOOT_STR_THREE = 24;

	private const int BOSS_SHOOT_STR_TWO = 23;

	private const int BOSS_TIME_STAGE_FOUR = 21;

	private const int BOSS_TIME_STAGE_ONE = 18;

	private const int BOSS_TIME_STAGE_THREE = 20;

	private const int BOSS_TIME_STAGE_TWO = 19;

	private const int BOSS_WEAPON_INDEX_FOUR = 13;

	private const int BOSS_WEAPON_INDEX_ONE = 10;

	private const int BOSS_WEAPON_INDEX_THREE = 12;

	private const int BOSS_WEAPON_INDEX_TWO = 11;

	public const string SKILL_CVS_READER_PATH = "Table/skill";

	private const int WEAPON_ALL_ROW_COUNT = 4;

	private const int WEAPON_ATTACK_RANGE = 2;

	private const int WEAPON_EVERY_ROW_COUNT = 5;

	private const int WEAPON_INDEX = 0;

	private const int WEAPON_ROW_INTERVAL_TIME = 6;

	private const int WEAPON_SPEED = 3;

	private const int WEAPON_TYPE = 1;

	/// <summary>
	/// Awake sets this to the first instance that wakes; later instances leave it unchanged.
	/// </summary>
	public static BossOfEnemyCvsReader instance;

	/// <summary>
	/// Per instance, so each instance reads the tables into its own lists at most once.
	/// </summary>
	private bool isHaveRead = false;

	private List<List<string>> bossList = new List<List<string>>();

	private List<List<string>> skillList = new List<List<string>>();

	public List<WeaponDetail> weaponDetailList = new List<WeaponDetail>();

	public List<BossDetail> bossDetailList = new List<BossDetail>();

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	/// <summary>
	/// Searches linearly by weaponIndex over the first skillList.Count entries, which match
	/// weaponDetailList because init adds one entry per skill row. With no match it returns the
	/// first entry, so at least one skill row must exist.
	/// </summary>
	public WeaponDetail getWeaponDetail(int index)
	{
		for (int i = 0; i < skillList.Count; i++)
		{
			if (weaponDetailList[i].weaponIndex == index)
			{
				return weaponDetailList[i];
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return weaponDetailList[0];
	}

	public void init()
	{
		if (isHaveRead)
		{
			GunshipGameLogShow.Instance.FuncShowLogic();
			return;
		}
		isHaveRead = true;
		// The skill table is read and parsed first because the boss loop resolves weapon indexes
		// through getWeaponDetail against weaponDetailList.
		All_Powerful_Func.readCvs(skillList, SKILL_CVS_READER_PATH);
		All_Powerful_Func.readCvs(bossList, BOSS_CVS_READER_PATH);
		for (int i = 0; i < skillList.Count; i++)
		{
			WeaponDetail weaponDetail = new WeaponDetail();
			weaponDetail.weaponIndex = All_Powerful_Func.parseStrToInt(skillList[i][WEAPON_INDEX]);
			weaponDetail.weaponType = All_Powerful_Func.parseStrToInt(skillList[i][WEAPON_TYPE]);
			weaponDetail.attackRange = All_Powerful_Func.parseStrToInt(skillList[i][WEAPON_ATTACK_RANGE]);
			weaponDetail.weaponSpeed = All_Powerful_Func.parseStrToInt(skillList[i][WEAPON_SPEED]);
			weaponDetail.allRowCount = All_Powerful_Func.parseStrToInt(skillList[i][WEAPON_ALL_ROW_COUNT]);
			weaponDetail.everyRowCount = All_Powerful_Func.parseStrToInt(skillList[i][WEAPON_EVERY_ROW_COUNT]);
			weaponDetail.rowIntervalTime = All_Powerful_Func.parseStrToFloat(skillList[i][WEAPON_ROW_INTERVAL_TIME]);
			weaponDetailList.Add(weaponDetail);
		}
		for (int j = 0; j < bossList.Count; j++)
		{
			BossDetail bossDetail = new BossDetail();
			bossDetail.index = All_Powerful_Func.parseStrToInt(bossList[j][BOSS_INDEX]);
			bossDetail.modelStr = bossList[j][BOSS_MODEL_STR];
			bossDetail.attackInterval = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_ATTACK_INTERVAL]);
			bossDetail.fireRate = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_FIRE_RATE]);
			bossDetail.fireTargetRate = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_FIRE_TARGET_RATE]);
			bossDetail.health = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_HEALTH]);
			bossDetail.attackCount[0] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_ATTACK_COUNT_ONE]);
			bossDetail.attackCount[1] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_ATTACK_COUNT_TWO]);
			bossDetail.attackCount[2] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_ATTACK_COUNT_THREE]);
			bossDetail.attackCount[3] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_ATTACK_COUNT_FOUR]);
			// Each weapon column is resolved here, so the boss record holds the weapon's details
			// rather than its number.
			bossDetail.weaponDetail[0] = getWeaponDetail(All_Powerful_Func.parseStrToInt(bossList[j][BOSS_WEAPON_INDEX_ONE]));
			bossDetail.weaponDetail[1] = getWeaponDetail(All_Powerful_Func.parseStrToInt(bossList[j][BOSS_WEAPON_INDEX_TWO]));
			bossDetail.weaponDetail[2] = getWeaponDetail(All_Powerful_Func.parseStrToInt(bossList[j][BOSS_WEAPON_INDEX_THREE]));
			bossDetail.weaponDetail[3] = getWeaponDetail(All_Powerful_Func.parseStrToInt(bossList[j][BOSS_WEAPON_INDEX_FOUR]));
			bossDetail.healthStage[0] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_HEALTH_STAGE_ONE]);
			bossDetail.healthStage[1] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_HEALTH_STAGE_TWO]);
			bossDetail.healthStage[2] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_HEALTH_STAGE_THREE]);
			bossDetail.healthStage[3] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_HEALTH_STAGE_FOUR]);
			bossDetail.timeStage[0] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_TIME_STAGE_ONE]);
			bossDetail.timeStage[1] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_TIME_STAGE_TWO]);
			bossDetail.timeStage[2] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_TIME_STAGE_THREE]);
			bossDetail.timeStage[3] = All_Powerful_Func.parseStrToFloat(bossList[j][BOSS_TIME_STAGE_FOUR]);
			bossDetail.shootStr[0] = setBossStr(bossList[j][BOSS_SHOOT_STR_ONE]);
			bossDetail.shootStr[1] = setBossStr(bossList[j][BOSS_SHOOT_STR_TWO]);
			bossDetail.shootStr[2] = setBossStr(bossList[j][BOSS_SHOOT_STR_THREE]);
			bossDetail.shootStr[3] = setBossStr(bossList[j][BOSS_SHOOT_STR_FOUR]);
			bossDetail.award = All_Powerful_Func.parseStrToInt(bossList[j][BOSS_AWARD]);
			bossDetailList.Add(bossDetail);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Removes only the space character and keeps tabs and other whitespace, e.g. "1, 2 ,3" becomes
	/// "1,2,3".
	/// </summary>
	public string setBossStr(string s)
	{
		string withoutSpaces = string.Empty;
		for (int i = 0; i < s.Length; i++)
		{
			if (s[i] != ' ')
			{
				withoutSpaces += s[i];
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return withoutSpaces;
	}
}
