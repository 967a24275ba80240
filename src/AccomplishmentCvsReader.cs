using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Loads achievement definitions once per run from Table/Achievement.
/// </summary>
public class AccomplishmentCvsReader : MonoBehaviour
{
	[FormerlySerializedAs("ACHIEVEMENT_CVS_READER_PATH")]
	public const string ACCOMPLISHMENT_CVS_READER_PATH = "Table/Achievement";
	public static AccomplishmentCvsReader instance;
	
	private const int ACHIEVEMENT_TYPE_INDEX = 0;
	private const int ACHIEVEMENT_TYPE_PARA = 1;
	private const int ACHIEVEMENT_AWARD_TYPE = 2;
	private const int ACHIEVEMENT_AWARD_COUNT = 3;
	private const int ACHIEVEMENT_DES = 4;//成就描述
	
	private bool isHaveRead;
	private List<List<String>> typeList = new List<List<String>>();
	
	[FormerlySerializedAs("achievementList")]
	public List<Accplishment> accomplishmentList = new List<Accplishment>();
	
	private void Awake()
	{
		if(instance == null)
			instance = this;
	}
	
	/// <summary>
	/// Used to get the accomlishment list by typeIndex 
	/// </summary>
	/// <param name="typeIndex">
	/// A <see cref="System.Int32"/>
	/// </param>
	/// <returns>
	/// A <see cref="List<Accplishment>"/>
	/// </returns>
	public List<Accplishment> getAccomList(int typeIndex)
	{
		List<Accplishment> accomList = new List<Accplishment>();
		for(int i = 0; i < accomplishmentList.Count; i++)
		{
			// Enum values start at 1 and typeIndex at 0, so typeIndex 0 selects PASS_MAP and 1
			// selects KILL_ENEMY.
			if((int)accomplishmentList[i].type-1 == typeIndex)
				accomList.Add(accomplishmentList[i]);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return accomList;
	}
	
	/// <summary>
	/// Used to get the type count
	/// </summary>
	/// <param name="typeIndex">
	/// A <see cref="System.Int32"/>
	/// </param>
	/// <returns>
	/// A <see cref="System.Int32"/>
	/// </returns>
	public int getAccomTypeCount(int typeIndex)
	{
		int count = 0;
		for(int i=0; i<accomplishmentList.Count; i++)
		{
			// Uses the same offset of one as getAccomList, so the count matches that list's
			// length.
			if((int)accomplishmentList[i].type-1 == typeIndex)
				count++;
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
		return count;
	}
	
	public void init()
	{
		// The flag and the list both belong to the instance, so each instance fills its own list
		// on its first init.
		if(!isHaveRead)
		{
			isHaveRead = true;
			//读CVS表，初始化
			All_Powerful_Func.readCvs(typeList,ACCOMPLISHMENT_CVS_READER_PATH);
			for(int i = 0; i < typeList.Count; i++)
			{
				Accplishment accomlishment = new Accplishment();
				accomlishment.destribe = typeList[i][ACHIEVEMENT_DES];
				accomlishment.type = (ACCPLISHMENT_TYPE) All_Powerful_Func.parseStrToInt(typeList[i][ACHIEVEMENT_TYPE_INDEX]);
				accomlishment.typePara = All_Powerful_Func.parseStrToInt(typeList[i][ACHIEVEMENT_TYPE_PARA]);
				// Column 2 feeds both the award index and, through getPrizeType, the award kind.
				accomlishment.awardIndex = All_Powerful_Func.parseStrToInt(typeList[i][ACHIEVEMENT_AWARD_TYPE]);
				accomlishment.awardType = All_Powerful_Func.getPrizeType(All_Powerful_Func.parseStrToInt(typeList[i][ACHIEVEMENT_AWARD_TYPE]));
				accomlishment.awardCount = All_Powerful_Func.parseStrToInt(typeList[i][ACHIEVEMENT_AWARD_COUNT]);
				accomplishmentList.Add(accomlishment);
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	#region /// 成就类型
	/// <summary>
	/// Column 0 of the table stores these numbers directly, starting from 1.
	/// </summary>
	public enum ACCPLISHMENT_TYPE
	{
		PASS_MAP = 1,
		KILL_ENEMY,
		KILL_TANK,
		KILL_PLANE,
		KILL_SHIP,
		KILL_BUILDING,
		KILL_BOSS,
		WEAPON_LEVEL_UP_COUNT,
		WEAPON_LEVEL_UP_FULL,
		USE_RESUME_HEALTH,
		USE_RESUME_WEAPON,
		USE_SUPER_WEAPON,
		BUY_PLANE,
		PLAY_GAME_DAY,
	}
	#endregion
	
	[Serializable]
	public class Accplishment
	{
		public string destribe;
		public bool isComplete;
		public ACCPLISHMENT_TYPE type;//成就类型
		public int typePara;//成就类型参数
		public int awardIndex;//奖励的物品索引
		public GlobalDefineData.Prize_TYPE awardType;//奖励的种类:( 0,无  1,子弹  2,金币  3,水晶  4,水晶子弹  5,绿气  6,蓝气  7,保定益气  11,黄金飞机  12,炸弹 13,桂蜂蜜 14,向日葵 15,螃蟹 16,兔子)
		public int awardCount;//奖励的物品数量
	}
}
