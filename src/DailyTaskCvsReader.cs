/*
 * Builds one DailyTask per row of the daily-task table, in table order, each time init() runs; the
 * list is cleared first, so a second call rebuilds it rather than appending. DailyTaskUI reads the
 * list through the static instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the daily tasks from Table/DailyTask; row i's progress is DocFileData.dailyTaskProgress[i].
/// </summary>
public class DailyTaskCvsReader : MonoBehaviour
{
	public const string DAILY_TASK_CVS_READER_PATH = "Table/DailyTask";
	public static DailyTaskCvsReader instance;

	private const int TASK_TYPE = 0;
	private const int TASK_PARA = 1;//次数, or seconds for PLAY_TIME
	private const int TASK_AWARD_INDEX = 2;
	private const int TASK_AWARD_COUNT = 3;
	private const int TASK_DES = 4;

	public List<DailyTask> dailyTaskList = new List<DailyTask>();

	private void Awake()
	{
		// Only the first copy becomes the instance; a later one never replaces it.
		if (instance == null)
			instance = this;
	}

	public void init()
	{
		List<List<string>> rows = new List<List<string>>();
		All_Powerful_Func.readCvs(rows, DAILY_TASK_CVS_READER_PATH);
		dailyTaskList.Clear();
		for (int i = 0; i < rows.Count; i++)
		{
			DailyTask task = new DailyTask();
			// The first column must hold a Task_TYPE name such as PLAY_TIME; Enum.Parse throws on
			// text that matches no member.
			task.type = (Task_TYPE)Enum.Parse(typeof(Task_TYPE), rows[i][TASK_TYPE]);
			task.typePara = All_Powerful_Func.parseStrToInt(rows[i][TASK_PARA]);
			task.awardIndex = All_Powerful_Func.parseStrToInt(rows[i][TASK_AWARD_INDEX]);
			// The prize kind is not a column of its own: it is derived from the award index in
			// column 2.
			task.awardType = All_Powerful_Func.getPrizeType(task.awardIndex);
			task.awardCount = All_Powerful_Func.parseStrToInt(rows[i][TASK_AWARD_COUNT]);
			task.destribe = rows[i][TASK_DES];
			dailyTaskList.Add(task);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public enum Task_TYPE
	{
		PLAY_TIME,//游戏时间
		SUCCESS_IN_MISSION,//通过关卡
		CHALLENGE_IN_BOSS,//挑战boss
		LEVEL_UP_WEAPON,//升级武器
	}

	[Serializable]
	public class DailyTask
	{
		public Task_TYPE type;
		public int typePara;
		public int awardIndex;
		public GlobalDefineData.Prize_TYPE awardType;
		public int awardCount;
		public string destribe;
	}
}
