/*
 * Parses the task table into levelList, one LevelTask per row, when init is called. Each row is
 * read by fixed column: index, name, description, time limit, concurrency flag, the drop count
 * range, then DROP_COUNT item ids followed by DROP_COUNT weights, so the tasks begin at column 15.
 * The rest of the row is cut into six-column task groups for as long as a whole group fits. init
 * clears the list first, so a second call rebuilds it rather than appending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the levels' missions from Table/Task: one row per level (1-42, bosses 101-124) with its
/// drops and up to three tasks.
/// </summary>
public class TaskCvsReader : MonoBehaviour
{
	public const string TASK_CVS_READER_PATH = "Table/Task";
	public static TaskCvsReader instance;

	private const int LEVEL_INDEX = 0;
	private const int LEVEL_NAME = 1;
	private const int LEVEL_DES = 2;
	private const int LEVEL_LIMIT_TIME = 3;//秒, 0 no limit
	private const int LEVEL_CONCURRENT = 4;//1 tasks run together, 0 one after another
	private const int DROP_COUNT_MIN = 5;
	private const int DROP_COUNT_MAX = 6;
	private const int DROP_INDEX = 7;//4 item ids, 0 empty
	/// <summary>
	/// The weights follow the four ids directly, in columns 11 to 14, and the tasks start right
	/// after them at 15.
	/// </summary>
	private const int DROP_RATE = DROP_INDEX + DROP_COUNT;//4 weights
	private const int TASK_START = DROP_RATE + DROP_COUNT;
	// Each task: type, description, parOne, parTwo, parThree, award.
	private const int TASK_COLUMN_COUNT = 6;
	public const int DROP_COUNT = 4;

	public List<LevelTask> levelList = new List<LevelTask>();

	private void Awake()
	{
		// Only the first instance is kept; a later copy's Awake leaves the static reference alone.
		if (instance == null)
			instance = this;
	}

	public void init()
	{
		List<List<string>> rows = new List<List<string>>();
		All_Powerful_Func.readCvs(rows, TASK_CVS_READER_PATH);
		levelList.Clear();
		for (int i = 0; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			LevelTask level = new LevelTask();
			level.levelIndex = All_Powerful_Func.parseStrToInt(row[LEVEL_INDEX]);
			level.levelName = row[LEVEL_NAME];
			level.levelDes = row[LEVEL_DES];
			level.limitTime = All_Powerful_Func.parseStrToFloat(row[LEVEL_LIMIT_TIME]);
			// Only the value 1 means concurrent; any other number gives false.
			level.levelConcurrent = All_Powerful_Func.parseStrToInt(row[LEVEL_CONCURRENT]) == 1;
			level.dropCountMin = All_Powerful_Func.parseStrToInt(row[DROP_COUNT_MIN]);
			level.dropCountMax = All_Powerful_Func.parseStrToInt(row[DROP_COUNT_MAX]);
			for (int j = 0; j < DROP_COUNT; j++)
			{
				level.dropIndex[j] = All_Powerful_Func.parseStrToInt(row[DROP_INDEX + j]);
				level.dropRate[j] = All_Powerful_Func.parseStrToInt(row[DROP_RATE + j]);
			}
			// A group is read only when all six of its columns exist: a 27-column row gives tasks
			// at 15 and 21, while a 26-column row gives just the one at 15 and ignores columns 21
			// to 25.
			for (int c = TASK_START; c + TASK_COLUMN_COUNT <= row.Count; c += TASK_COLUMN_COUNT)
			{
				TaskDetail task = new TaskDetail();
				task.taskType = (SO_Task.TASK_TYPE)All_Powerful_Func.parseStrToInt(row[c]);
				task.taskDes = row[c + 1];
				task.parOne = row[c + 2];
				task.parTwo = All_Powerful_Func.parseStrToInt(row[c + 3]);
				task.parThree = All_Powerful_Func.parseStrToInt(row[c + 4]);
				level.task.Add(task);
				// The award is added together with its task, so taskAward[k] always belongs to
				// task[k].
				level.taskAward.Add(All_Powerful_Func.parseStrToInt(row[c + 5]));
			}
			levelList.Add(level);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	[Serializable]
	public class LevelTask
	{
		public int levelIndex;
		public string levelName;
		public string levelDes;
		public float limitTime;
		public bool levelConcurrent;
		public List<TaskDetail> task = new List<TaskDetail>();
		public List<int> taskAward = new List<int>();//金币, one per task
		public int dropCountMin;
		public int dropCountMax;
		public int[] dropIndex = new int[DROP_COUNT];
		public int[] dropRate = new int[DROP_COUNT];
	}

	[Serializable]
	public class TaskDetail
	{
		public SO_Task.TASK_TYPE taskType;
		public string taskDes;
		public string parOne;//unit or place ids separated by '|', or a pickup type
		public int parTwo;
		public int parThree;
	}
}
