using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using GameUtilCollect;

/// <summary>
/// 通用工具: parsing, table reading, prizes, time and small math helpers.
/// </summary>
public static partial class All_Powerful_Func
{
	#region 解析
	/// <summary>
	/// A number with a fraction is cut to its whole part ("12.7" gives 12); text that is no number
	/// gives 0.
	/// </summary>
	public static int parseStrToInt(string str)
	{
		int value;
		if (int.TryParse(str.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return (int)parseStrToFloat(str);
	}

	public static float parseStrToFloat(string str)
	{
		float value;
		float.TryParse(str.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return value;
	}

	/// <summary>
	/// Reads Vector3.ToString's form "(x, y, z)".
	/// </summary>
	public static Vector3 parseStrToVector3(string str)
	{
		string[] parts = str.Trim().Trim('(', ')').Split(GlobalDefineData.COMMA_SPERTATE_CHAR);
		return new Vector3(parseStrToFloat(parts[0]), parseStrToFloat(parts[1]), parseStrToFloat(parts[2]));
	}
	#endregion

	#region 读表
	/// <summary>
	/// Appends the rows of a comma-separated table under Resources to rows, one list of cells per
	/// row. The first line names the columns and is skipped, as are empty lines.
	/// </summary>
	public static void readCvs(List<List<string>> rows, string path)
	{
		string[] lines = TextTable.lines(path);
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length > 0)
			{
				rows.Add(new List<string>(lines[i].Split(GlobalDefineData.COMMA_SPERTATE_CHAR)));
			}
		}
	}

	/// <summary>
	/// Line number line (from 0) of a text file under Resources; "" past its end.
	/// </summary>
	public static string getLineStr(string path, int line)
	{
		string[] lines = TextTable.lines(path);
		return line < lines.Length ? lines[line] : string.Empty;
	}

	/// <summary>
	/// The non-empty lines of a text file under Resources.
	/// </summary>
	public static string[] getLineStr(string path)
	{
		return Array.FindAll(TextTable.lines(path), l => l.Trim().Length > 0);
	}
	#endregion

	#region 奖励
	/// <summary>
	/// Item ids 1-5 are the typed prizes; every other item is a piece.
	/// </summary>
	public static GlobalDefineData.Prize_TYPE getPrizeType(int itemIndex)
	{
		if (itemIndex >= (int)GlobalDefineData.Prize_TYPE.COIN && itemIndex < (int)GlobalDefineData.Prize_TYPE.PIECE)
		{
			return (GlobalDefineData.Prize_TYPE)itemIndex;
		}
		return GlobalDefineData.Prize_TYPE.PIECE;
	}

	/// <summary>
	/// Atlas sprite of a typed prize; "" for a piece, whose sprite comes from its item row.
	/// </summary>
	public static string getPrzieSpriteName(GlobalDefineData.Prize_TYPE type)
	{
		switch (type)
		{
			case GlobalDefineData.Prize_TYPE.COIN: return "qiandaojiangli-jinbi";
			case GlobalDefineData.Prize_TYPE.DIAMOND: return "qiandaojiangli-zuanshi";
			case GlobalDefineData.Prize_TYPE.ENEMY: return "qiandaojiangli-tili";
			case GlobalDefineData.Prize_TYPE.RESUME_HEALTH: return "qiandaojiangli-xueliang";
			case GlobalDefineData.Prize_TYPE.RESUME_WEAPON: return "qiandaojiangli-danyao";
		}
		return string.Empty;
	}

	/// <summary>
	/// Whether the player holds at least count of that kind.
	/// </summary>
	public static bool checkCanGet(GlobalDefineData.Prize_TYPE type, int count)
	{
		switch (type)
		{
			case GlobalDefineData.Prize_TYPE.COIN: return DocFileData.coinCount >= count;
			case GlobalDefineData.Prize_TYPE.DIAMOND: return DocFileData.diamondCount >= count;
			case GlobalDefineData.Prize_TYPE.ENEMY: return DocFileData.enemyCount >= count;
			case GlobalDefineData.Prize_TYPE.RESUME_HEALTH: return DocFileData.resumeHealthCount >= count;
			case GlobalDefineData.Prize_TYPE.RESUME_WEAPON: return DocFileData.resumeWeaponCount >= count;
		}
		return false;
	}

	/// <summary>
	/// Gives a typed prize and returns the amount given; a piece gives nothing here and returns 0,
	/// so the caller adds it to its piece count.
	/// </summary>
	public static int prize(GlobalDefineData.Prize_TYPE type, int count)
	{
		switch (type)
		{
			case GlobalDefineData.Prize_TYPE.COIN: DocFileData.saveCoin(count); return count;
			case GlobalDefineData.Prize_TYPE.DIAMOND: DocFileData.saveDiamond(count); return count;
			case GlobalDefineData.Prize_TYPE.ENEMY: DocFileData.saveEnemy(count, true); return count;
			case GlobalDefineData.Prize_TYPE.RESUME_HEALTH: DocFileData.saveResumeHealth(count); return count;
			case GlobalDefineData.Prize_TYPE.RESUME_WEAPON: DocFileData.saveResumeWeapon(count); return count;
		}
		return 0;
	}
	#endregion

	#region 时间
	public static DateTime getNowTime()
	{
		return DateTime.Now;
	}

	/// <summary>
	/// True once per server day: when the day of PlatformCenter.serverTime differs from the one
	/// stored last time. The caller saves.
	/// </summary>
	public static bool checkIsCanRenovateServerTime()
	{
		int day = (int)(PlatformCenter.serverTime / 86400);
		if (day == DocFileData.serverDay)
		{
			return false;
		}
		DocFileData.serverDay = day;
		return true;
	}
	#endregion

	/// <summary>
	/// Common levels go seven to a map (1-42 on maps 1-6); boss levels use map 1, 2 or 3 for the
	/// bands 101-108, 109-116 and 117 up.
	/// </summary>
	public static int getMapIndexByLevel(int level)
	{
		if (level >= 101)
		{
			return Mathf.Min((level - 101) / 8, 2) + 1;
		}
		return Mathf.Clamp((level - 1) / 7 + 1, 1, 6);
	}

	/// <summary>
	/// 1 when bit number bit of mask is set, else 0.
	/// </summary>
	public static int getBitIndex(int mask, int bit)
	{
		return (mask >> bit) & 1;
	}

	/// <summary>
	/// True with probability p (0..1).
	/// </summary>
	public static bool checkRandomRight(float p)
	{
		return UnityEngine.Random.Range(0f, 1f) < p;
	}

	/// <summary>
	/// Weak devices may thin out foot soldiers (SO_MobileLayer.checkCanDeletePerson), except in
	/// the tutorial, which needs its squads whole.
	/// </summary>
	public static bool checkPersonCanDelete()
	{
		return !GunshipGameData.isTeach;
	}

	public static float getDistance(Vector3 a, Vector3 b)
	{
		return Vector3.Distance(a, b);
	}

	/// <summary>
	/// Turns v's x and y by the angle whose cosine and sine are given.
	/// </summary>
	public static Vector3 rotateAngle(Vector3 v, float cos, float sin)
	{
		return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
	}

	/// <summary>
	/// Puts a freshly made UI object under parent with an identity local transform.
	/// </summary>
	public static void setUILoadCommon(Transform parent, GameObject uiObj)
	{
		uiObj.transform.parent = parent;
		uiObj.transform.localPosition = Vector3.zero;
		uiObj.transform.localRotation = Quaternion.identity;
		uiObj.transform.localScale = Vector3.one;
	}
}
