/*
 * Builds per-level spawn counts for each enemy category from a '|'-separated group string that
 * GroupCvsReader supplies. init resets and zero-fills one count list per category, then tallies
 * each token such as "tank2" into its matching slot. Awake registers the first instance as the
 * static instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AI_ContainerCreatorCvsReader : MonoBehaviour
{
	public string grounpAIStr;
	public static AI_ContainerCreatorCvsReader instance;
	
	/// <summary>
	/// These constants bound each category's slot range, and setList adds end minus start zeros;
	/// e.g. TANK 0 to PERSON 6 gives six tank slots.
	/// </summary>
	private const int PLANE_INDEX = 13;
	private const int SHIP_INDEX = 9;
	private const int PERSON_INDEX = 6;
	private const int TANK_INDEX = 0;
	private const int BUILDING_INDEX = 16;
	private static bool isHaveRead;
	
	public AICreateDetail AiCreateList = new AICreateDetail();
	
	private void Awake()
	{
		if(instance == null)
			instance = this;
	}
	
	/// <summary>
	///  读runlevel表,初始化生成出得地方
	/// </summary>
	public void init()
	{
		AiCreateList.reset();
		setList(TANK_INDEX, PERSON_INDEX, AiCreateList.tankListCount);
		setList(PERSON_INDEX, SHIP_INDEX, AiCreateList.personListCount);
		setList(SHIP_INDEX, PLANE_INDEX, AiCreateList.shipListCount);
		setList(PLANE_INDEX, BUILDING_INDEX, AiCreateList.planeListCount);
		// Building slots run up to 26, which gives ten entries for building0 to building9.
		setList(BUILDING_INDEX, 26, AiCreateList.buildingListCount);
		grounpAIStr = GroupCvsReader.instance.getGrounpAIMessage();
		char[] separator = { '|' };
		string[] AIStrArray = grounpAIStr.Split(separator);
		for(int i = 0; i < AIStrArray.Length; i++)
		{
			// The loop bounds match the zero-filled list sizes (6 tanks, 3 people, 10 buildings, 3
			// planes, 4 ships); tokens that match no name in these ranges are ignored.
			for(int j = 0; j < 6; j++)
			{
				if(AIStrArray[i].Equals("tank" + j))
					AiCreateList.tankListCount[j]++;
			}
			
			for(int j = 0; j < 3; j++)
			{
				if(AIStrArray[i].Equals("person" + j))
					AiCreateList.personListCount[j]++;
			}
			
			for(int j = 0; j < 10; j++)
			{
				if(AIStrArray[i].Equals("building" + j))
					AiCreateList.buildingListCount[j]++;
			}
			
			for(int j = 0; j < 3; j++)
			{
				if(AIStrArray[i].Equals("plane" + j))
					AiCreateList.planeListCount[j]++;
			}
			
			for(int j = 0; j < 4; j++)
			{
				if(AIStrArray[i].Equals("ship" + j))
					AiCreateList.shipListCount[j]++;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	/// <summary>
	/// Appends one zero for each value in [start, end), and adds nothing when end &lt;= start.
	/// </summary>
	public void setList(int start, int end, List<int> toList)
	{
		for(int i = start; i < end; i++)
		{
			toList.Add(0);
		}
	}
	
	[Serializable]
	public class AICreateDetail
	{
		public int Level;
		public List<int> tankListCount = new List<int>();
		public List<int> personListCount = new List<int>();
		public List<int> shipListCount = new List<int>();
		public List<int> planeListCount = new List<int>();
		public List<int> buildingListCount = new List<int>();
		
		public void reset()
		{
			tankListCount.Clear();
			personListCount.Clear();
			shipListCount.Clear();
			planeListCount.Clear();
			buildingListCount.Clear();
			GunshipGameLogShow.Instance.FuncShowLogic();
		}
	}
}
