/*
 * Loads the sign-in awards into signList, one SignAward per row in table order, and turns each
 * award's item id into its prize kind. init clears the list first, so calling it again rebuilds
 * the list rather than appending to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the month's sign-in awards from Table/MonthClock, one row per day of the month.
/// </summary>
public class MonthClockCvsReader : MonoBehaviour
{
	public const string MONTH_CLOCK_CVS_READER_PATH = "Table/MonthClock";
	public static MonthClockCvsReader instance;

	private const int SIGN_DAY = 0;
	private const int SIGN_AWARD_INDEX = 1;
	private const int SIGN_AWARD_COUNT = 2;

	public List<SignAward> signList = new List<SignAward>();

	private void Awake()
	{
		if (instance == null)
			instance = this;
	}

	public void init()
	{
		List<List<string>> rows = new List<List<string>>();
		All_Powerful_Func.readCvs(rows, MONTH_CLOCK_CVS_READER_PATH);
		signList.Clear();
		// Every row becomes an award and none is skipped, so each row must have at least three
		// columns.
		for (int i = 0; i < rows.Count; i++)
		{
			SignAward award = new SignAward();
			award.day = All_Powerful_Func.parseStrToInt(rows[i][SIGN_DAY]);
			award.awardIndex = All_Powerful_Func.parseStrToInt(rows[i][SIGN_AWARD_INDEX]);
			award.awardType = All_Powerful_Func.getPrizeType(award.awardIndex);
			award.awardCount = All_Powerful_Func.parseStrToInt(rows[i][SIGN_AWARD_COUNT]);
			signList.Add(award);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	[Serializable]
	public class SignAward
	{
		public int day;//第几次签到, from 1
		public int awardIndex;
		public GlobalDefineData.Prize_TYPE awardType;
		public int awardCount;
	}
}
