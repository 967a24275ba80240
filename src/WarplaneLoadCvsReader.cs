using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the eight planes from Table/Warplane: stats, prices and the weapons each of the five
/// load slots can take. Ownership and health come from the save data.
/// </summary>
public class WarplaneLoadCvsReader : MonoBehaviour
{
	public const string WARPLANE_CVS_READER_PATH = "Table/Warplane";
	public static WarplaneLoadCvsReader instance;

	private const int PLANE_INDEX = 0;
	private const int PLANE_NAME = 1;
	private const int PLANE_SPEED = 2;
	private const int PLANE_AUTO_AIM = 3;
	private const int PLANE_FIEXIBILITY = 4;
	private const int PLANE_HEALTH_MIN_RATE = 5;
	private const int PLANE_HEALTH_MAX_RATE = 6;
	private const int PLANE_SPEED_RATE = 7;
	private const int PLANE_FIEXIBILITY_RATE = 8;
	private const int PLANE_AUTO_AIM_RATE = 9;
	private const int PLANE_BUY_LEVEL = 10;
	private const int PLANE_BUY_TYPE = 11;
	private const int PLANE_BUY_COUNT = 12;
	private const int PLANE_BUY_TYPE_EARLY = 13;
	private const int PLANE_BUY_COUNT_EARLY = 14;
	private const int PLANE_LOAD = 15;//5 slots, weapon ids separated by spaces
	public const int LOAD_SLOT_COUNT = 5;

	public List<PlaneDes> planeDesList = new List<PlaneDes>();

	private void Awake()
	{
		if (instance == null)
			instance = this;
	}

	/// <summary>
	/// Needs ArmamentPropertyCvsReader read first: a plane's health is its health entry there.
	/// </summary>
	public void init()
	{
		List<List<string>> rows = new List<List<string>>();
		All_Powerful_Func.readCvs(rows, WARPLANE_CVS_READER_PATH);
		planeDesList.Clear();
		for (int i = 0; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			PlaneDes des = new PlaneDes();
			des.planeIndex = All_Powerful_Func.parseStrToInt(row[PLANE_INDEX]);
			des.planeName = row[PLANE_NAME];
			des.planeSpeed = All_Powerful_Func.parseStrToInt(row[PLANE_SPEED]);
			des.planeAutoAim = All_Powerful_Func.parseStrToInt(row[PLANE_AUTO_AIM]);
			des.planeFiexibility = All_Powerful_Func.parseStrToInt(row[PLANE_FIEXIBILITY]);
			des.planeHealthMinRate = All_Powerful_Func.parseStrToFloat(row[PLANE_HEALTH_MIN_RATE]);
			des.planeHealthMaxRate = All_Powerful_Func.parseStrToFloat(row[PLANE_HEALTH_MAX_RATE]);
			des.planeSpeedRate = All_Powerful_Func.parseStrToFloat(row[PLANE_SPEED_RATE]);
			des.planeFiexibilityRate = All_Powerful_Func.parseStrToFloat(row[PLANE_FIEXIBILITY_RATE]);
			des.planeAutoAimRate = All_Powerful_Func.parseStrToFloat(row[PLANE_AUTO_AIM_RATE]);
			des.planeBuyLevel = All_Powerful_Func.parseStrToInt(row[PLANE_BUY_LEVEL]);
			des.planeBuyType = (GlobalDefineData.Prize_TYPE)Enum.Parse(typeof(GlobalDefineData.Prize_TYPE), row[PLANE_BUY_TYPE]);
			des.planeBuyCount = All_Powerful_Func.parseStrToInt(row[PLANE_BUY_COUNT]);
			des.planeBuyTypeEarly = (GlobalDefineData.Prize_TYPE)Enum.Parse(typeof(GlobalDefineData.Prize_TYPE), row[PLANE_BUY_TYPE_EARLY]);
			des.planeBuyCountEarly = All_Powerful_Func.parseStrToInt(row[PLANE_BUY_COUNT_EARLY]);
			for (int j = 0; j < LOAD_SLOT_COUNT; j++)
			{
				des.planeLoad.Add(new List<string>(row[PLANE_LOAD + j].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
			}
			des.isHavePlane = DocFileData.checkThisWarplaneBuy(des.planeIndex);
			setWarplaneHealth(des);
			planeDesList.Add(des);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Health for the plane's saved health level, from its entry planeIndex+1 of the armament
	/// table.
	/// </summary>
	public void setWarplaneHealth(PlaneDes des)
	{
		ArmamentPropertyCvsReader.ArmamentProperty health = ArmamentPropertyCvsReader.instance.getWeaponProperty(des.planeIndex + 1);
		health.level = DocFileData.planeHealthLevel[des.planeIndex];
		ArmamentPropertyCvsReader.instance.setLevelData(health);
		des.planeHealth = health.damage;
	}

	[Serializable]
	public class PlaneDes
	{
		public int planeIndex;//equals its place in planeDesList
		public string planeName;
		public int planeSpeed;
		public int planeAutoAim;
		public int planeHealth;
		public int planeFiexibility;
		// Bar fractions (0..1); health runs from min to max over the health levels.
		public float planeHealthMinRate;
		public float planeHealthMaxRate;
		public float planeSpeedRate;
		public float planeFiexibilityRate;
		public float planeAutoAimRate;
		public int planeBuyLevel;//levelPass needed to buy
		public GlobalDefineData.Prize_TYPE planeBuyType;
		public int planeBuyCount;
		public GlobalDefineData.Prize_TYPE planeBuyTypeEarly;//before planeBuyLevel
		public int planeBuyCountEarly;
		public List<List<string>> planeLoad = new List<List<string>>();
		public bool isHavePlane;
		public bool isCanBuy;
		public bool isCanUpgrade;
	}
}
