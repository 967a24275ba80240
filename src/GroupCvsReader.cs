using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the squads of the level being played (GunshipGameData.level) from Table/Group. Each row
/// is one squad: hostile or friendly, where and how it moves and fights, and its members as
/// "typeId|angle|distance" (typeId is a Table/Type_adjust index).
/// </summary>
public class GroupCvsReader : MonoBehaviour
{
	public const string GROUP_CVS_READER_PATH = "Table/Group";
	public static GroupCvsReader instance;

	private const int GROUP_LEVEL = 0;
	private const int GROUP_IS_FRIEND = 1;
	private const int GROUP_MAP_INDEX = 2;//path node indexN of the level
	private const int GROUP_DIRECTION = 3;
	private const int GROUP_SPEED = 4;
	private const int GROUP_ATTACK_DISTANCE = 5;
	private const int GROUP_DEFENCE_DISTANCE = 6;
	private const int GROUP_FLUSH_TIME = 7;
	private const int GROUP_WAIT_AVOID_RATE = 8;//百分比
	private const int GROUP_ATTACK_AVOID_RATE = 9;
	private const int GROUP_FLUSH_FROM_DISTANCE = 10;
	private const int GROUP_FLUSH_DUE_TO_MISSION = 11;
	private const int GROUP_MEMBER = 12;//one member per column from here

	public List<GrounpData> grounpList = new List<GrounpData>();
	public bool haveFriendly;

	private void Awake()
	{
		if (instance == null)
			instance = this;
	}

	/// <summary>
	/// Keeps the squads of GunshipGameData.level, numbered from 0 in table order.
	/// </summary>
	public void init()
	{
		List<List<string>> rows = new List<List<string>>();
		All_Powerful_Func.readCvs(rows, GROUP_CVS_READER_PATH);
		grounpList.Clear();
		haveFriendly = false;
		for (int i = 0; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			if (All_Powerful_Func.parseStrToInt(row[GROUP_LEVEL]) != GunshipGameData.level)
			{
				continue;
			}
			GrounpData data = new GrounpData();
			data.index = grounpList.Count;
			data.isFriendly = All_Powerful_Func.parseStrToInt(row[GROUP_IS_FRIEND]) == 1;
			data.mapIndex = All_Powerful_Func.parseStrToInt(row[GROUP_MAP_INDEX]);
			data.grounpDirection = All_Powerful_Func.parseStrToFloat(row[GROUP_DIRECTION]);
			data.speed = All_Powerful_Func.parseStrToFloat(row[GROUP_SPEED]);
			data.attackDistance = All_Powerful_Func.parseStrToFloat(row[GROUP_ATTACK_DISTANCE]);
			data.defenceDistance = All_Powerful_Func.parseStrToFloat(row[GROUP_DEFENCE_DISTANCE]);
			data.flushTime = All_Powerful_Func.parseStrToFloat(row[GROUP_FLUSH_TIME]);
			data.waitAvoidRate = All_Powerful_Func.parseStrToFloat(row[GROUP_WAIT_AVOID_RATE]);
			data.attackAvoidRate = All_Powerful_Func.parseStrToFloat(row[GROUP_ATTACK_AVOID_RATE]);
			data.flushFromDistance = All_Powerful_Func.parseStrToInt(row[GROUP_FLUSH_FROM_DISTANCE]);
			data.flushDueToMission = All_Powerful_Func.parseStrToInt(row[GROUP_FLUSH_DUE_TO_MISSION]);
			for (int j = GROUP_MEMBER; j < row.Count; j++)
			{
				if (row[j].Trim().Length > 0)
				{
					data.memberList.Add(row[j].Trim());
				}
			}
			haveFriendly |= data.isFriendly;
			grounpList.Add(data);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// The model name of every member of the level, joined by '|' (e.g. "tank0|tank0|ship1").
	/// Needs AI_StyleCvsReader read.
	/// </summary>
	public string getGrounpAIMessage()
	{
		List<string> names = new List<string>();
		foreach (GrounpData data in grounpList)
		{
			foreach (string member in data.memberList)
			{
				names.Add(AI_StyleCvsReader.instance.getModelName(member.Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR)[0]));
			}
		}
		return string.Join("|", names);
	}

	/// <summary>
	/// How many members fire each AI weapon kind (0 bullet, 1 missile, 2 track, 3 rocket), as
	/// "kind:count" pairs joined by '|'.
	/// </summary>
	public string getGrounpTypeMessage()
	{
		int[] counts = new int[4];
		foreach (GrounpData data in grounpList)
		{
			foreach (string member in data.memberList)
			{
				AI_StyleCvsReader.TypeDetail detail = AI_StyleCvsReader.instance.getTypeDetail(All_Powerful_Func.parseStrToInt(member.Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR)[0]));
				if (detail != null && detail.weaponIndex >= 0 && detail.weaponIndex < counts.Length)
				{
					counts[detail.weaponIndex]++;
				}
			}
		}
		List<string> pairs = new List<string>();
		for (int i = 0; i < counts.Length; i++)
		{
			pairs.Add(i + ":" + counts[i]);
		}
		return string.Join("|", pairs);
	}

	[Serializable]
	public class GrounpData
	{
		public int index;
		public bool isFriendly;
		public int mapIndex;
		public float grounpDirection;
		public float speed;
		public float attackDistance;
		public float defenceDistance;
		public float flushTime;
		public float waitAvoidRate;
		public float attackAvoidRate;
		public int flushFromDistance;
		public int flushDueToMission;
		public List<string> memberList = new List<string>();
	}
}
