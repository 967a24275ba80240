using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

/// <summary>
/// 存档: the player's save data. Every public static field is saved, one "name=value" line each
/// (arrays comma-separated), in save.txt under Application.persistentDataPath. init() starts from
/// a new player's state and then reads the file; save() and every save*/set* method write it.
/// </summary>
public static class DocFileData
{
	public const int PLANE_COUNT = 8;
	public const int LEVEL_STAR_COUNT = 124;//普通关1-42, boss关101-124
	public const int WEAPON_TYPE_COUNT = 44;//Table/ArmamentProperty arrayIndex
	public const int PIECE_TYPE_COUNT = 12;//Table/ItemProperty pieces
	public const int BOSS_TYPE_COUNT = 3;
	public const int BOSS_CHANCE_COUNT = 3;//每天每种boss的挑战次数
	public const int ACCOMPLISHMENT_TYPE_COUNT = 14;
	public const int DAILY_TASK_COUNT = 4;
	public const int MAX_LEVEL = 7;//武器和血量的最高等级

	//货币和能量
	public static int coinCount;
	public static int diamondCount;
	public static int enemyCount;//能量
	public static int enemyMaxCount;//60, 90 once the limit is bought
	public static int enemyPurchaseCount;//今天买能量的次数
	public static string enemyPurchaseTime;
	public static string lastAddEnemyTime;
	public static int resumeHealthCount;
	public static int resumeWeaponCount;
	public static int isAdFree;
	public static int isAwardDouble;
	public static int isOverDisplayView;

	//关卡
	public static int levelPass;//opened common levels, from 1
	public static int BosslevelPass_xt;//opened boss tiles, from 1
	public static int[] levelStar;//bit 0 completed, bit 1 no revive, bit 2 all enemies killed
	public static int lockBigMap;
	public static int lockBigMapIndex;
	public static int isPlayBoss;//1 once boss chances were handed out
	public static int[] bossChanLeftTimes;//-1 until then
	public static int bossDayIndex;

	//飞机和武器
	public static int[] warplaneBuy;
	public static int choosePlaneIndex;
	public static int[] planeHealthLevel;//-1 not owned, 0..7
	public static string[] planeLoadWeaponStr;//"id|id||id||", one entry per slot
	public static int canBuyPlane;
	public static int canBuyPlaneIndex;
	public static int[] weaponTypeLevel;//-1 not owned, 0..7
	public static int[] weaponTypeNowClip;//-1 unlimited
	public static int[] pieceTypeCount;

	//成就, 每日任务, 签到, 老虎机
	public static int[] accomplishmentStage;
	public static int[] accomplishmentProgressData;
	public static int isHaveCompleteAccom;
	public static int[] dailyTaskProgress;
	public static int[] dailyTaskReceive;
	public static int monthSignMonth;
	public static int monthSignCount;
	public static int monthSignDay;//the day of the last sign-in, in days since 1970
	public static int isSlotHaveTime;

	//时间
	public static int isFirstTimeLoading;//0 until the first start is done
	public static string firstLiftTime;
	public static string linkNetTime;
	public static int serverDay;
	public static int loadGameDay;

	//教程
	public static int teachHaveUseHealthStage;
	public static int teachHaveUseWeaponStage;
	public static int teachPassBattleUI;
	public static int teachAddClip;
	public static int teachAddHealth;
	public static int teachUpgradeWeapon;
	public static int teachAskHelp;
	public static int teachBoss;
	public static int teachPrize;
	public static int teachUseLift;
	public static int isPassLevelOne;

	//设置
	public static float music;
	public static float sound;
	public static int planeBanlanceLevel;

	private static string filePath
	{
		get { return Path.Combine(Application.persistentDataPath, "save.txt"); }
	}

	/// <summary>
	/// 读档: a new player's state, overwritten by whatever the save file holds.
	/// </summary>
	public static void init()
	{
		reset();
		if (!File.Exists(filePath))
		{
			return;
		}
		foreach (string line in File.ReadAllLines(filePath))
		{
			int sign = line.IndexOf('=');
			FieldInfo field = sign > 0 ? typeof(DocFileData).GetField(line.Substring(0, sign)) : null;
			if (field != null && !field.IsLiteral)
			{
				field.SetValue(null, readValue(field, line.Substring(sign + 1)));
			}
		}
	}

	/// <summary>
	/// 存档
	/// </summary>
	public static void save()
	{
		List<string> lines = new List<string>();
		foreach (FieldInfo field in typeof(DocFileData).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			if (!field.IsLiteral)
			{
				lines.Add(field.Name + "=" + writeValue(field.GetValue(null)));
			}
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(filePath, lines);
	}

	private static string writeValue(object value)
	{
		if (value is int[])
		{
			return string.Join(",", (int[])value);
		}
		if (value is string[])
		{
			return string.Join(",", (string[])value);
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// An array keeps its new-player length: saved entries fill it from the start.
	/// </summary>
	private static object readValue(FieldInfo field, string text)
	{
		object value = field.GetValue(null);
		if (value is int[] || value is string[])
		{
			Array array = (Array)value;
			string[] parts = text.Split(',');
			for (int i = 0; i < parts.Length && i < array.Length; i++)
			{
				array.SetValue(value is int[] ? (object)All_Powerful_Func.parseStrToInt(parts[i]) : parts[i], i);
			}
			return array;
		}
		if (field.FieldType == typeof(float))
		{
			return All_Powerful_Func.parseStrToFloat(text);
		}
		if (field.FieldType == typeof(int))
		{
			return All_Powerful_Func.parseStrToInt(text);
		}
		return text;
	}

	/// <summary>
	/// 新玩家: full energy, the first plane owned and chosen, a few refills for the tutorials.
	/// </summary>
	private static void reset()
	{
		coinCount = 0;
		diamondCount = 0;
		enemyCount = enemyMaxCount = 60;
		enemyPurchaseCount = 0;
		enemyPurchaseTime = lastAddEnemyTime = firstLiftTime = linkNetTime = string.Empty;
		resumeHealthCount = resumeWeaponCount = 3;
		isAdFree = isAwardDouble = 0;
		isOverDisplayView = 1;
		levelPass = BosslevelPass_xt = 1;
		levelStar = new int[LEVEL_STAR_COUNT];
		lockBigMap = lockBigMapIndex = isPlayBoss = 0;
		bossChanLeftTimes = filled(BOSS_TYPE_COUNT, -1);
		bossDayIndex = -1;
		warplaneBuy = new int[PLANE_COUNT];
		warplaneBuy[0] = 1;
		choosePlaneIndex = 0;
		planeHealthLevel = filled(PLANE_COUNT, -1);
		planeLoadWeaponStr = new string[PLANE_COUNT];
		for (int i = 0; i < PLANE_COUNT; i++)
		{
			planeLoadWeaponStr[i] = string.Empty;
		}
		canBuyPlane = canBuyPlaneIndex = 0;
		weaponTypeLevel = filled(WEAPON_TYPE_COUNT, -1);
		weaponTypeNowClip = new int[WEAPON_TYPE_COUNT];
		pieceTypeCount = new int[PIECE_TYPE_COUNT];
		accomplishmentStage = new int[ACCOMPLISHMENT_TYPE_COUNT];
		accomplishmentProgressData = new int[ACCOMPLISHMENT_TYPE_COUNT];
		isHaveCompleteAccom = 0;
		dailyTaskProgress = new int[DAILY_TASK_COUNT];
		dailyTaskReceive = new int[DAILY_TASK_COUNT];
		monthSignMonth = monthSignCount = monthSignDay = isSlotHaveTime = 0;
		isFirstTimeLoading = serverDay = loadGameDay = 0;
		teachHaveUseHealthStage = teachHaveUseWeaponStage = teachPassBattleUI = teachAddClip = teachAddHealth = 0;
		teachUpgradeWeapon = teachAskHelp = teachBoss = teachPrize = teachUseLift = isPassLevelOne = 0;
		music = sound = 1f;
		planeBanlanceLevel = 0;
	}

	private static int[] filled(int length, int value)
	{
		int[] array = new int[length];
		for (int i = 0; i < length; i++)
		{
			array[i] = value;
		}
		return array;
	}

	#region 货币和能量
	public static void saveCoin(int delta)
	{
		coinCount += delta;
		save();
	}

	public static void saveDiamond(int delta)
	{
		diamondCount += delta;
		save();
	}

	/// <summary>
	/// Energy gained over time stops at enemyMaxCount, bought energy does not; spending never goes
	/// below 0. Spending from a full bar restarts the regeneration clock.
	/// </summary>
	public static void saveEnemy(int delta, bool isPurchase)
	{
		int old = enemyCount;
		enemyCount = Mathf.Max(0, enemyCount + delta);
		if (!isPurchase && delta > 0 && enemyCount > enemyMaxCount)
		{
			enemyCount = Mathf.Max(old, enemyMaxCount);
		}
		if (old >= enemyMaxCount && enemyCount < enemyMaxCount)
		{
			lastAddEnemyTime = All_Powerful_Func.getNowTime().ToString();
		}
		save();
	}

	public static void setEnemyPurchaseCount()
	{
		save();
	}

	/// <summary>
	/// A new purchase day: the count starts again from now.
	/// </summary>
	public static void resetEnemyPurchaseTime(string now)
	{
		enemyPurchaseCount = 0;
		enemyPurchaseTime = now;
		save();
	}

	public static void setEnemyTime(string time)
	{
		lastAddEnemyTime = time;
		save();
	}

	public static void addMaxEnemy()
	{
		enemyMaxCount = 90;
		save();
	}

	public static void setPrizeDouble()
	{
		isAwardDouble = 1;
		save();
	}

	public static void saveResumeHealth(int delta)
	{
		resumeHealthCount += delta;
		save();
	}

	public static void saveResumeWeapon(int delta)
	{
		resumeWeaponCount += delta;
		save();
	}

	public static void addPieceCount(int arrayIndex, int delta)
	{
		pieceTypeCount[arrayIndex] = Mathf.Max(0, pieceTypeCount[arrayIndex] + delta);
		save();
	}
	#endregion

	#region 关卡和星星
	public static void setLevelStar(int levelIndex, int bit)
	{
		levelStar[levelIndex] |= 1 << bit;
		save();
	}

	/// <summary>
	/// Number of stars (bits 0-2) in a star mask.
	/// </summary>
	public static int getStarCount(int mask)
	{
		return All_Powerful_Func.getBitIndex(mask, 0) + All_Powerful_Func.getBitIndex(mask, 1) + All_Powerful_Func.getBitIndex(mask, 2);
	}

	public static int getLevelStarCount(int levelIndex)
	{
		return getStarCount(levelStar[levelIndex]);
	}

	public static int getAllStarCount()
	{
		int count = 0;
		for (int i = 0; i < levelStar.Length; i++)
		{
			count += getStarCount(levelStar[i]);
		}
		return count;
	}

	public static void setLevelPass()
	{
		save();
	}

	public static void setBossLevelPass()
	{
		save();
	}

	/// <summary>
	/// A chapter's bosses are done: its map page is shown with a notice next time.
	/// </summary>
	public static void haveLockBigMap(int bigMapIndex)
	{
		lockBigMap = 1;
		lockBigMapIndex = bigMapIndex;
		save();
	}

	public static void haveSeeLockBigMap()
	{
		lockBigMap = 0;
		save();
	}

	public static bool checkIsBossLevel(int level)
	{
		return level >= 101;
	}

	/// <summary>
	/// Boss levels come in bands of eight, one band per boss type.
	/// </summary>
	private static int getBossType(int level)
	{
		return Mathf.Min((level - 101) / 8, BOSS_TYPE_COUNT - 1);
	}

	public static bool checkThisBossLevelCanPlay(int level)
	{
		return bossChanLeftTimes[getBossType(level)] > 0;
	}

	/// <summary>
	/// A boss level was won: one chance of its boss type is used.
	/// </summary>
	public static void setBossData(int level)
	{
		int type = getBossType(level);
		if (bossChanLeftTimes[type] > 0)
		{
			bossChanLeftTimes[type]--;
		}
		save();
	}

	/// <summary>
	/// Hands out the day's boss chances; dayIndex is the day they were given for.
	/// </summary>
	public static void resetBoss(int dayIndex)
	{
		for (int i = 0; i < BOSS_TYPE_COUNT; i++)
		{
			bossChanLeftTimes[i] = BOSS_CHANCE_COUNT;
		}
		bossDayIndex = dayIndex;
		isPlayBoss = 1;
		save();
	}
	#endregion

	#region 飞机
	public static bool checkThisWarplaneBuy(int planeIndex)
	{
		return warplaneBuy[planeIndex] == 1;
	}

	public static void buyWarplane(int planeIndex)
	{
		warplaneBuy[planeIndex] = 1;
		save();
	}

	public static void chooseWarplane(int planeIndex)
	{
		choosePlaneIndex = planeIndex;
		save();
	}

	public static void addWarplaneHealthLevel(int planeIndex)
	{
		if (planeHealthLevel[planeIndex] < MAX_LEVEL)
		{
			planeHealthLevel[planeIndex]++;
		}
		save();
	}

	public static void setWarplaneLoadWeaponBuy(int planeIndex, string load)
	{
		planeLoadWeaponStr[planeIndex] = load;
		save();
	}

	public static void setWarplaneLoadWeaponUpgrade(int planeIndex, string load)
	{
		planeLoadWeaponStr[planeIndex] = load;
		save();
	}

	/// <summary>
	/// A plane the player can now afford: noticed on the level map.
	/// </summary>
	public static void haveCanBuyWarplane(int planeIndex)
	{
		canBuyPlane = 1;
		canBuyPlaneIndex = planeIndex;
		save();
	}

	public static void haveSeeCanbuyWarplane(int planeIndex)
	{
		canBuyPlaneIndex = planeIndex;
		canBuyPlane = 0;
		save();
	}

	public static void haveSeeLockNewWarplane()
	{
		canBuyPlane = 0;
		save();
	}
	#endregion

	#region 武器
	/// <summary>
	/// True when the weapon is owned (level 0 or more), despite the name.
	/// </summary>
	public static bool checkThisWeaponIsLocked(int arrayIndex)
	{
		return weaponTypeLevel[arrayIndex] >= 0;
	}

	/// <summary>
	/// One level up; buying a weapon takes it from -1 to 0.
	/// </summary>
	public static void weaponLevelUp(int arrayIndex)
	{
		if (weaponTypeLevel[arrayIndex] < MAX_LEVEL)
		{
			weaponTypeLevel[arrayIndex]++;
		}
		save();
	}

	/// <summary>
	/// Adds count rounds; -1 makes the weapon unlimited, which more rounds do not change.
	/// </summary>
	public static void setWeaponAddClip(int arrayIndex, int count)
	{
		if (count == -1)
		{
			weaponTypeNowClip[arrayIndex] = -1;
		}
		else if (weaponTypeNowClip[arrayIndex] != -1)
		{
			weaponTypeNowClip[arrayIndex] += count;
		}
		save();
	}

	public static void upgradeWeapon()
	{
		teachUpgradeWeapon = 1;
		save();
	}

	public static bool checkHaveUpgradeWeaponOnce()
	{
		return teachUpgradeWeapon == 1;
	}
	#endregion

	#region 成就, 每日任务, 签到, 老虎机
	public static void setAccomProgressData(int typeIndex, int count)
	{
		accomplishmentProgressData[typeIndex] += count;
		save();
	}

	public static void haveCompleteAccom()
	{
		isHaveCompleteAccom = 1;
		save();
	}

	/// <summary>
	/// The award of the current stage was taken: the type moves on to its next stage.
	/// </summary>
	public static void receiveAccom(int typeIndex)
	{
		accomplishmentStage[typeIndex]++;
		save();
	}

	public static void resetDailyTask()
	{
		dailyTaskProgress = new int[DAILY_TASK_COUNT];
		dailyTaskReceive = new int[DAILY_TASK_COUNT];
		save();
	}

	public static void setSlotHaveTime()
	{
		isSlotHaveTime = 1;
		save();
	}

	/// <summary>
	/// A new month on the server starts the month's sign-in again.
	/// </summary>
	public static void checkRenovateMonthSign()
	{
		int month = DateTimeOffset.FromUnixTimeSeconds(PlatformCenter.serverTime).Month;
		if (month != monthSignMonth)
		{
			monthSignMonth = month;
			monthSignCount = 0;
			save();
		}
	}
	#endregion

	#region 时间
	public static bool checkIsFirstTimeLoading()
	{
		return isFirstTimeLoading == 0;
	}

	/// <summary>
	/// Ends the first start: from now on energy regenerates.
	/// </summary>
	public static void setFirstLiftTime(string time)
	{
		firstLiftTime = time;
		isFirstTimeLoading = 1;
		save();
	}

	public static void setLinkNetTime()
	{
		linkNetTime = DateTime.Now.ToString();
		save();
	}

	/// <summary>
	/// True on the first start of a new day (dayNumber counts days since 1970).
	/// </summary>
	public static bool checkLoadGameTime(int dayNumber)
	{
		if (dayNumber == loadGameDay)
		{
			return false;
		}
		loadGameDay = dayNumber;
		save();
		return true;
	}
	#endregion

	#region 教程
	public static bool checkHavePassBattleUI() { return teachPassBattleUI == 1; }
	public static void passBattleUI() { teachPassBattleUI = 1; save(); }
	public static bool checkHaveTeachAddClip() { return teachAddClip == 1; }
	public static void haveTeachAddClip() { teachAddClip = 1; save(); }
	public static bool checkHaveTeachAddHealth() { return teachAddHealth == 1; }
	public static void haveTeachAddHealth() { teachAddHealth = 1; save(); }
	public static bool checkTeachAskHelp() { return teachAskHelp == 1; }
	public static void haveTeachAskHelp() { teachAskHelp = 1; save(); }
	public static bool checkHaveBoss() { return teachBoss == 1; }
	public static void haveBoss() { teachBoss = 1; save(); }
	public static bool checkHavePrize() { return teachPrize == 1; }
	public static void havePrize() { teachPrize = 1; save(); }
	public static bool checkTeachUseLift() { return teachUseLift == 1; }
	public static bool checkHaveResumeHealth() { return teachHaveUseHealthStage == 1; }
	public static void haveResumeHealth() { teachHaveUseHealthStage = 1; save(); }
	public static void haveResumeWeapon() { teachHaveUseWeaponStage = 1; save(); }
	public static void passLevelOne() { isPassLevelOne = 1; save(); }
	#endregion

	#region 设置
	public static void saveSounds()
	{
		save();
	}

	public static void setWarplaneBalanceLevel()
	{
		save();
	}
	#endregion
}
