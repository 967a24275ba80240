/*
 * Loads unit type definitions into a static list of TypeDetail records shared by all instances,
 * and answers lookups by numeric index or by model name. init parses the adjusted type table once,
 * guarded by a static flag, converting each row's columns into fields. It then appends one boss
 * record per entry held by BossOfEnemyCvsReader.instance, so that reader must be loaded first.
 * Lookups scan the list and return the first match, falling back to null or a default model name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AI_StyleCvsReader : MonoBehaviour
{
	public const string AI_TYPE_CVS_READER_PATH = "Table/Type";
	public static AI_StyleCvsReader instance;
	
	/// <summary>
	/// These are column positions in each type table row; every row needs at least 16 cells,
	/// because init reads index 15.
	/// </summary>
	private const int TYPE_INDEX = 0;
	private const int TYPE_MODLE_INDEX = 1;
	private const int TYPE_WEAPON_TYPE = 2;
	private const int TYPE_HEALTH = 3;
	private const int TYPE_ATTACK = 4;
	private const int TYPE_RANGE = 5;
	private const int TYPE_SPEED = 6;
	private const int TYPE_ALL_ROW_COUNT = 7;
	private const int TYPE_EVERY_ROW_COUNT = 8;
	private const int TYPE_ROW_INTERVAL = 9;
	private const int TYPE_ATTACK_INTERVAL = 10;
	private const int TYPE_FIRE_RATE = 11;
	private const int TYPE_FIRE_SHOOT_TARGET = 12;
	private const int TYPE_AWARD = 13;
	private const int TYPE_DROP_PICKUP_INDEX = 14;
	private const int TYPE_DROP_PICKUP_RATE = 15;
	/// <summary>
	/// The flag is static, so the table is parsed once for all instances and later init calls go
	/// straight to the log update.
	/// </summary>
	private static bool isHaveRead = false;
	public List<List<String>> typeList = new List<List<String>>();
	
	/// <summary>
	/// init is the only method that fills this list; because the list is static, entries outlive
	/// any single instance, and if an index repeats, lookups find only the earliest entry.
	/// </summary>
	public static List<TypeDetail> typeDetailList = new List<TypeDetail>();
	
	private void Awake()
	{
		if(instance == null)
			instance = this;
	}
	
	public String getModelName(String indexStr)
	{
		// The string is parsed to an int and matched against each record's index; when nothing
		// matches, "person0" is returned.
		int index = All_Powerful_Func.parseStrToInt(indexStr);
		for(int i = 0; i < typeDetailList.Count; i++)
		{
			if(index == typeDetailList[i].index)
			{
				return typeDetailList[i].modelStr;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return "person0";
	}
	
	/// <summary>
	/// This is a linear search by numeric index that returns null when the index is absent, so
	/// callers must check the result before using it.
	/// </summary>
	public TypeDetail getTypeDetail(int index)
	{
		for(int i = 0; i < typeDetailList.Count; i++)
		{
			if(index == typeDetailList[i].index)
			{
				return typeDetailList[i];
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return null;
	}
	
	public TypeDetail getTypeDetail(string modelStr)
	{
		for(int i = 0; i < typeDetailList.Count; i++)
		{
			// The match is exact and case-sensitive, and the first record with that model name
			// wins.
			if(typeDetailList[i].modelStr.Equals(modelStr))
			{
				return typeDetailList[i];
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return null;
	}
	
	public void init()
	{
		if(!isHaveRead)
		{
			isHaveRead = true;
			All_Powerful_Func.readCvs(typeList,"Table/Type_adjust");
			for(int i = 0; i < typeList.Count; i++)
			{
				TypeDetail typeDetail = new TypeDetail();
				typeDetail.index = All_Powerful_Func.parseStrToInt(typeList[i][TYPE_INDEX]);
				typeDetail.weaponIndex = All_Powerful_Func.parseStrToInt(typeList[i][TYPE_WEAPON_TYPE]);
				typeDetail.health = All_Powerful_Func.parseStrToFloat(typeList[i][TYPE_HEALTH]);
				typeDetail.attack = All_Powerful_Func.parseStrToFloat(typeList[i][TYPE_ATTACK]);
				typeDetail.attackRange = All_Powerful_Func.parseStrToFloat(typeList[i][TYPE_RANGE]);
				typeDetail.weaponSpeed = All_Powerful_Func.parseStrToFloat(typeList[i][TYPE_SPEED]);
				typeDetail.attackInterval = All_Powerful_Func.parseStrToFloat(typeList[i][TYPE_ATTACK_INTERVAL]);
				typeDetail.fireRate = All_Powerful_Func.parseStrToFloat(typeList[i][TYPE_FIRE_RATE]);
				typeDetail.fireTargetRate = All_Powerful_Func.parseStrToFloat(typeList[i][TYPE_FIRE_SHOOT_TARGET]);
				typeDetail.modelStr = typeList[i][TYPE_MODLE_INDEX];
				typeDetail.award = All_Powerful_Func.parseStrToInt(typeList[i][TYPE_AWARD]);
				typeDetail.dropPickUpIndex = All_Powerful_Func.parseStrToInt(typeList[i][TYPE_DROP_PICKUP_INDEX]);
				// dropPickUpRate is parsed as an integer, unlike the float rate fields above it.
				typeDetail.dropPickUpRate = All_Powerful_Func.parseStrToInt(typeList[i][TYPE_DROP_PICKUP_RATE]);
				typeDetail.allRowCount = All_Powerful_Func.parseStrToInt(typeList[i][TYPE_ALL_ROW_COUNT]);
				typeDetail.everyRowCount = All_Powerful_Func.parseStrToInt(typeList[i][TYPE_EVERY_ROW_COUNT]);
				typeDetail.rowIntervalTime = All_Powerful_Func.parseStrToFloat(typeList[i][TYPE_ROW_INTERVAL]);
				// Table rows are marked non-boss and leave bossDetail null; boss records below set
				// isBoss and bossDetail, while their weapon, range, row and drop fields keep their
				// defaults.
				typeDetail.isBoss = false;
				
				typeDetailList.Add(typeDetail);
			}
			
			for(int i = 0; i < BossOfEnemyCvsReader.instance.bossDetailList.Count; i++)
			{
				TypeDetail typeDetail = new TypeDetail();
				typeDetail.index = BossOfEnemyCvsReader.instance.bossDetailList[i].index;
				typeDetail.modelStr = BossOfEnemyCvsReader.instance.bossDetailList[i].modelStr;
				typeDetail.health = BossOfEnemyCvsReader.instance.bossDetailList[i].health;
				typeDetail.fireRate = BossOfEnemyCvsReader.instance.bossDetailList[i].fireRate;
				typeDetail.fireTargetRate = BossOfEnemyCvsReader.instance.bossDetailList[i].fireTargetRate;
				typeDetail.attackInterval = BossOfEnemyCvsReader.instance.bossDetailList[i].attackInterval;
				typeDetail.award = BossOfEnemyCvsReader.instance.bossDetailList[i].award;
				typeDetail.isBoss = true;
				BossDetail bossDetail = new BossDetail();
				// Copies the four stage slots into the new BossDetail's own arrays; each boss
				// record must supply at least four entries per array.
				for(int j = 0; j < 4; j++)
				{
					bossDetail.attackCount[j] = BossOfEnemyCvsReader.instance.bossDetailList[i].attackCount[j];
					bossDetail.weaponDetail[j] = BossOfEnemyCvsReader.instance.bossDetailList[i].weaponDetail[j];
					bossDetail.healthStage[j] = BossOfEnemyCvsReader.instance.bossDetailList[i].healthStage[j];
					bossDetail.timeStage[j] = BossOfEnemyCvsReader.instance.bossDetailList[i].timeStage[j];
					bossDetail.shootStr[j] = BossOfEnemyCvsReader.instance.bossDetailList[i].shootStr[j];
				}
				typeDetail.bossDetail = bossDetail;
				typeDetailList.Add(typeDetail);
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	[Serializable]
	public class TypeDetail
	{
		public int index;
		public string modelStr;
		public float health;//血量,80
		public float fireRate;//火力，火苗几率，10
		public float fireTargetRate;//目标，火苗几率，10
		public float attackInterval;//火力,攻击频率，8
		public bool isBoss;
		
		public int weaponIndex;//武器子弹模型
		public float weaponSpeed;//武器子弹速度
		public int allRowCount;//总行数
		public int everyRowCount;//行末尾
		public float rowIntervalTime;//行与行之间的间隔时间
		public float attack;//攻击
		public float attackRange;//攻击范围
		public int award;//奖励
		public int dropPickUpIndex;
		public int dropPickUpRate;
		
		public BossDetail bossDetail;
	}
	
	[Serializable]
	public class BossDetail
	{
		public float[] attackCount = new float[4];
		public BossOfEnemyCvsReader.WeaponDetail[] weaponDetail = new BossOfEnemyCvsReader.WeaponDetail[4];
		public float[] healthStage = new float[4];
		public float[] timeStage = new float[4];
		public string[] shootStr = new string[4];
	}
}
