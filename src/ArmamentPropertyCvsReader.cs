using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads Table/ArmamentProperty: every weapon (ids 101-109 bullet, 201-209 missile, 303-309
/// ballistic, 404-409 target, 505-509 rocket) and, at ids 1-8, each plane's health with its
/// upgrade costs. Levels and rounds come from the save data.
/// </summary>
public class ArmamentPropertyCvsReader : MonoBehaviour
{
	public const string ARMAMENT_CVS_READER_PATH = "Table/ArmamentProperty";
	public static ArmamentPropertyCvsReader instance;

	// Column positions; the level arrays take MAX_LEVEL columns each, in this order.
	private const int WEAPON_INDEX = 0;
	private const int WEAPON_ARRAY_INDEX = 1;
	private const int WEAPON_TYPE = 2;
	private const int WEAPON_DES = 3;
	private const int WEAPON_PIC = 4;
	private const int WEAPON_GET_WAY = 5;
	private const int WEAPON_BUY_TYPE = 6;
	private const int WEAPON_BUY_COST = 7;
	private const int WEAPON_CAPACITY = 8;
	private const int WEAPON_CLIP = 9;
	private const int WEAPON_CLIP_COST = 10;
	private const int WEAPON_SPEED = 11;
	private const int WEAPON_INTERVAL = 12;
	private const int WEAPON_FRE_COUNT = 13;
	private const int WEAPON_RESUME_TIME = 14;
	private const int WEAPON_EXPLOSION_RANGE = 15;
	private const int WEAPON_SPECIAL_EFFECT = 16;
	private const int WEAPON_DAMAGE = 17;
	private const int WEAPON_DAMAGE_LEVEL_UP = 18;
	private const int WEAPON_LEVEL_UP_COST = WEAPON_DAMAGE_LEVEL_UP + MAX_LEVEL;
	private const int WEAPON_PIECE_COUNT = WEAPON_LEVEL_UP_COST + MAX_LEVEL;
	private const int WEAPON_PIECE_INDEX = WEAPON_PIECE_COUNT + MAX_LEVEL;//4 per level
	private const int WEAPON_COMBINE_COUNT = WEAPON_PIECE_INDEX + MAX_LEVEL * LEVEL_PIECE_COUNT;
	private const int WEAPON_COMBINE_INDEX = WEAPON_COMBINE_COUNT + 1;
	public const int MAX_LEVEL = DocFileData.MAX_LEVEL;
	public const int LEVEL_PIECE_COUNT = 4;
	public const int COMBINE_COUNT = 5;
	public const int PLANE_HEALTH_MAX_INDEX = DocFileData.PLANE_COUNT;

	public List<ArmamentProperty> armamentList = new List<ArmamentProperty>();

	private void Awake()
	{
		if (instance == null)
			instance = this;
	}

	public void init()
	{
		List<List<string>> rows = new List<List<string>>();
		All_Powerful_Func.readCvs(rows, ARMAMENT_CVS_READER_PATH);
		armamentList.Clear();
		for (int i = 0; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			ArmamentProperty p = new ArmamentProperty();
			p.weaponIndex = All_Powerful_Func.parseStrToInt(row[WEAPON_INDEX]);
			p.arrayIndex = All_Powerful_Func.parseStrToInt(row[WEAPON_ARRAY_INDEX]);
			p.type = (Armament.TYPE)Enum.Parse(typeof(Armament.TYPE), row[WEAPON_TYPE]);
			p.weaponDes = row[WEAPON_DES];
			p.picStr = row[WEAPON_PIC];
			p.getWay = (GET_WAY_STATE)Enum.Parse(typeof(GET_WAY_STATE), row[WEAPON_GET_WAY]);
			p.buyType = (GlobalDefineData.Prize_TYPE)Enum.Parse(typeof(GlobalDefineData.Prize_TYPE), row[WEAPON_BUY_TYPE]);
			p.buyCost = All_Powerful_Func.parseStrToInt(row[WEAPON_BUY_COST]);
			p.capacityCount = All_Powerful_Func.parseStrToInt(row[WEAPON_CAPACITY]);
			p.clip = All_Powerful_Func.parseStrToInt(row[WEAPON_CLIP]);
			p.clipCost = All_Powerful_Func.parseStrToInt(row[WEAPON_CLIP_COST]);
			p.speed = All_Powerful_Func.parseStrToFloat(row[WEAPON_SPEED]);
			p.intervalTime = All_Powerful_Func.parseStrToFloat(row[WEAPON_INTERVAL]);
			p.freCount = All_Powerful_Func.parseStrToInt(row[WEAPON_FRE_COUNT]);
			p.resumeAllTime = All_Powerful_Func.parseStrToFloat(row[WEAPON_RESUME_TIME]);
			p.explosionRange = All_Powerful_Func.parseStrToFloat(row[WEAPON_EXPLOSION_RANGE]);
			p.specialEffect = All_Powerful_Func.parseStrToInt(row[WEAPON_SPECIAL_EFFECT]);
			p.damageOrign = All_Powerful_Func.parseStrToInt(row[WEAPON_DAMAGE]);
			for (int k = 0; k < MAX_LEVEL; k++)
			{
				p.damageLevelUp[k] = All_Powerful_Func.parseStrToInt(row[WEAPON_DAMAGE_LEVEL_UP + k]);
				p.levelUpCost[k] = All_Powerful_Func.parseStrToInt(row[WEAPON_LEVEL_UP_COST + k]);
				p.levelUpCostPieceCount[k] = All_Powerful_Func.parseStrToInt(row[WEAPON_PIECE_COUNT + k]);
				for (int j = 0; j < LEVEL_PIECE_COUNT; j++)
				{
					p.levelUpCostPieceIndex[k, j] = All_Powerful_Func.parseStrToInt(row[WEAPON_PIECE_INDEX + k * LEVEL_PIECE_COUNT + j]);
				}
			}
			p.combineCount = All_Powerful_Func.parseStrToInt(row[WEAPON_COMBINE_COUNT]);
			for (int j = 0; j < COMBINE_COUNT; j++)
			{
				p.combineIndex[j] = All_Powerful_Func.parseStrToInt(row[WEAPON_COMBINE_INDEX + j]);
			}
			// Ids 1-8 carry plane planeIndex+1's health level, the rest their weapon level.
			if (p.weaponIndex <= PLANE_HEALTH_MAX_INDEX)
			{
				p.level = DocFileData.planeHealthLevel[p.weaponIndex - 1];
			}
			else
			{
				p.level = DocFileData.weaponTypeLevel[p.arrayIndex];
				p.nowClip = DocFileData.weaponTypeNowClip[p.arrayIndex];
			}
			setLevelData(p);
			armamentList.Add(p);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// The entry with that id (weapon id, or planeIndex+1 for a plane's health); an unknown id
	/// gives the first entry. Callers keep and change the returned object.
	/// </summary>
	public ArmamentProperty getWeaponProperty(int weaponIndex)
	{
		for (int i = 0; i < armamentList.Count; i++)
		{
			if (armamentList[i].weaponIndex == weaponIndex)
			{
				return armamentList[i];
			}
		}
		return armamentList[0];
	}

	/// <summary>
	/// Damage for the entry's level: damageOrign at level 0 (or not owned), damageLevelUp[level-1]
	/// above. At the top level a special effect doubles the damage; a weapon without one gets
	/// unlimited rounds instead.
	/// </summary>
	public void setLevelData(ArmamentProperty p)
	{
		p.damage = p.level <= 0 ? p.damageOrign : p.damageLevelUp[p.level - 1];
		if (p.level == MAX_LEVEL && p.weaponIndex > PLANE_HEALTH_MAX_INDEX)
		{
			if (p.specialEffect != -1)
			{
				p.damage *= 2;
			}
			else if (p.nowClip != -1)
			{
				p.nowClip = -1;
				DocFileData.setWeaponAddClip(p.arrayIndex, -1);
			}
		}
	}

	public enum GET_WAY_STATE
	{
		free,//随飞机赠送
		buy,//金币或钻石购买
		piece,//图纸合成
	}

	[Serializable]
	public class ArmamentProperty
	{
		public int weaponIndex;
		public int arrayIndex;//weaponTypeLevel / weaponTypeNowClip下标
		public Armament.TYPE type;
		public string weaponDes;
		public string picStr;
		public int level = -1;//-1 not owned
		public GET_WAY_STATE getWay;
		public GlobalDefineData.Prize_TYPE buyType;
		public int buyCost;
		public int capacityCount;//一次装弹
		public int clip;//loads given on purchase, -1 unlimited
		public int nowClip;//-1 unlimited
		public int clipCost;
		public float speed;
		public float intervalTime;
		public int freCount;//每次发射数
		public float resumeAllTime;//装弹时间
		public float explosionRange;
		public int specialEffect = -1;
		public int damage;
		public int damageOrign;
		public int[] damageLevelUp = new int[MAX_LEVEL];
		public int[] levelUpCost = new int[MAX_LEVEL];
		public int[] levelUpCostPieceCount = new int[MAX_LEVEL];
		public int[,] levelUpCostPieceIndex = new int[MAX_LEVEL, LEVEL_PIECE_COUNT];
		public int combineCount = -1;//-1 no recipe
		public int[] combineIndex = new int[COMBINE_COUNT];
	}
}
