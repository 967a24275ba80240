/*
 * Loads the slot machine's prize rows from the Table/Slot sheet into slotList, replacing any
 * earlier load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the slot machine's prizes from Table/Slot, each with its weight.
/// </summary>
public class SO_SlotCvsReader : MonoBehaviour
{
	public const string SLOT_CVS_READER_PATH = "Table/Slot";
	public static SO_SlotCvsReader instance;

	/// <summary>
	/// Column positions within each sheet row; every row needs at least four columns.
	/// </summary>
	private const int SLOT_INDEX = 0;
	private const int SLOT_AWARD_INDEX = 1;
	private const int SLOT_AWARD_COUNT = 2;
	private const int SLOT_RATE = 3;

	public List<SlotAward> slotList = new List<SlotAward>();

	private void Awake()
	{
		// Only the first instance becomes the shared one.
		if (instance == null)
			instance = this;
	}

	public void init()
	{
		List<List<string>> rows = new List<List<string>>();
		All_Powerful_Func.readCvs(rows, SLOT_CVS_READER_PATH);
		// Clearing first lets init run again without duplicating rows.
		slotList.Clear();
		for (int i = 0; i < rows.Count; i++)
		{
			SlotAward award = new SlotAward();
			award.index = All_Powerful_Func.parseStrToInt(rows[i][SLOT_INDEX]);
			award.awardIndex = All_Powerful_Func.parseStrToInt(rows[i][SLOT_AWARD_INDEX]);
			// The prize type is derived from the prize index, not read from its own column.
			award.awardType = All_Powerful_Func.getPrizeType(award.awardIndex);
			award.awardCount = All_Powerful_Func.parseStrToInt(rows[i][SLOT_AWARD_COUNT]);
			award.rate = All_Powerful_Func.parseStrToInt(rows[i][SLOT_RATE]);
			slotList.Add(award);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	[Serializable]
	public class SlotAward
	{
		public int index;//格子
		public int awardIndex;
		public GlobalDefineData.Prize_TYPE awardType;
		public int awardCount;
		public int rate;//权重
	}
}
