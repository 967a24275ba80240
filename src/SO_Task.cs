/*
 * Runs a level's mission list for a Unity scene. init reads the level's rows from TaskCvsReader
 * into parallel lists and per-type parameter objects, spawns and hides the level's map prefab, and
 * shows the objects the current mission needs. During play, addAIDie and the counters in
 * taskAllData record progress, and checkTask compares them with each mission's target, marking
 * entries SUCCESS or FAILD and passing them to completeThisTask. Concurrent levels check every
 * DOING mission on each call, while sequential levels step through nowMissionIndex one mission at
 * a time. taskToTime settles the level when time runs out, and the isOver flag lets the end fire
 * once until reset runs init again.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene component reached through the static instance. Inside AllTask, missionType, missionDes and
/// missionIsComplete are parallel lists indexed by task position; init appends to all three
/// together and reset clears them together, so any index valid in one is valid in the others.
/// </summary>
public class SO_Task : MonoBehaviour
{

    /// <summary>
    /// 任务基本数据
    /// </summary>
    [System.Serializable]
    public class AllTask
    {
        /// <summary>
        /// 是否连续
        /// </summary>
        public bool isMissionConcurrent = false;
        /// <summary>
        /// 当前索引
        /// </summary>
        public int nowMissionIndex = 0;
        /// <summary>
        /// 表明任务类型
        /// </summary>
        public List<TASK_TYPE> missionType = new List<TASK_TYPE>();
        /// <summary>
        /// 表明任务的文字
        /// </summary>
        public List<string> missionDes = new List<string>();
        /// <summary>
        /// 任务是否完成
        /// </summary>
        public List<TASK_COMPLETE> missionIsComplete = new List<TASK_COMPLETE>();
        /// <summary>
        /// 是否所有任务完成
        /// </summary>
        public TASK_COMPLETE isAllComplete = TASK_COMPLETE.DOING;
        /// <summary>
        /// 任务时间
        /// </summary>
        public float limitTime = 0f;
    }

    /// <summary>
    /// The numeric values start at 1, so the default value 0 of this enum matches no task type.
    /// </summary>
    public enum TASK_TYPE
    {
        /// <summary>
        /// 搜集,数量后
        /// </summary>
        COLLECT = 1,
        /// <summary>
        /// 到达一个地点,地点号，时间
        /// </summary>
        TARGET_PLACE = 2,
        /// <summary>
        /// 消灭一个目标，单位ID 数量
        /// </summary>
        DIE_TARGET = 3, 
        /// <summary>
        /// 消灭总数, 单位ID | ID, 数量
        /// </summary>
        DIE_ALL_NUMBER = 4,
        /// <summary>
        /// 时间内防守目标, 单位ID | ID， 数量，时间
        /// </summary>
        PROTECT = 5,
        /// <summary>
        /// 押运附车组, 单位ID， 数量，时间
        /// </summary>
        CONVOY_PROTECT_GROUNP = 6
    }


    /// <summary>
    /// DOING must stay 0: checkTask, taskToTime and completeThisTask test for an unfinished mission
    /// by comparing missionIsComplete entries with the literal 0.
    /// </summary>
    public enum TASK_COMPLETE
    {
        /// <summary>
        /// 还未完成
        /// </summary>
        DOING = 0,
        /// <summary>
        /// 任务失败
        /// </summary>
        FAILD = 1,
        /// <summary>
        /// 任务成功
        /// </summary>
        SUCCESS = 2
    }

    #region 游戏内需要显示的任务数据

    /// <summary>
    /// 采集任务
    /// </summary>
    [System.Serializable]
    public class CollectTask
    {
        /// <summary>
        /// 表明要该类型的数量
        /// </summary>
        public Picker.TYPE id;
        /// <summary>
        /// 数量
        /// </summary>
        public int num = 0;
    }
    /// <summary>
    /// 目标地点任务数据
    /// </summary>
    [System.Serializable]
    public class AimPlaceTask
    {
        /// <summary>
        /// 目标地点的id
        /// </summary>
        public List<int> placeId = new List<int>();
        /// <summary>
        /// Filled from the integer second CSV parameter in init; the shown checks do not read it.
        /// </summary>
        public float time = 0f;
    }

    /// <summary>
    /// 消灭目标任务数据
    /// </summary>
    [System.Serializable]
    public class DieAimTask 
    {
        /// <summary>
        /// Unit id looked up in taskAllData.enemyDie when counting kills for this entry.
        /// </summary>
        public int id = 0;
        /// <summary>
        /// Kill count needed; checkSingleTaskComplete passes once the summed count is greater than
        /// or equal to it, so 0 passes on the first check.
        /// </summary>
        public int number = 0;
    }
    /// <summary>
    /// 消灭数量任务数据
    /// </summary>
    [System.Serializable]
    public class DieAllTask
    {
        /// <summary>
        /// Every DIE_ALL_NUMBER row appends its ids here, so several such rows pool their ids into
        /// one list, and a later row's number replaces the earlier one.
        /// </summary>
        public List<int> idList = new List<int>();
        /// <summary>
        /// Threshold for the combined enemy deaths of all ids in idList.
        /// </summary>
        public int number = 0;
    }
    /// <summary>
    /// 保护目标任务数据
    /// </summary>
    [System.Serializable]
    public class ProtectAimTask
    {
        /// <summary>
        /// Friendly unit ids whose deaths count against the protect mission.
        /// </summary>
        public List<int> idList = new List<int>();
        /// <summary>
        /// Friendly death total at which checkTask marks the protect mission FAILD.
        /// </summary>
        public int number = 0;
        /// <summary>
        /// Copied from the third CSV parameter; init sets the level time limit to this value plus 3
        /// seconds.
        /// </summary>
        public float time = 0f;
    }
    /// <summary>
    /// 押运车组任务数据
    /// </summary>
    [System.Serializable]
    public class ConvoyGrounpTask 
    {
        /// <summary>
        /// A single unit id whose deaths are counted on both the enemy and the friendly side.
        /// </summary>
        public int id = 0;
        /// <summary>
        /// Combined death count that decides the convoy mission; whether reaching it means success
        /// or failure depends on isFriendly.
        /// </summary>
        public int number = 0;
        /// <summary>
        /// Third CSV parameter; init uses it plus 3 seconds as the level time limit.
        /// </summary>
        public float time = 0f;
    }
    #endregion

    #region 在游戏中的数据累积计算

    /// <summary>
    /// Progress gathered during play and compared against the mission targets; reset sets it back
    /// to empty before init runs again.
    /// </summary>
    [System.Serializable]
    public class TaskAllData
    {
        /// <summary>
        /// Used as the progress value for every COLLECT pickup type in checkTask, not only coins.
        /// </summary>
        public int coinCount = 0;
        /// <summary>
        /// Place ids the player has reached; each copy of a place id counts once more in
        /// getSingleTaskProgress.
        /// </summary>
        public List<int> reachTargetPlaceList = new List<int>();
        /// <summary>
        /// Enemy deaths per unit id, filled by addAIDie with isFriendly false.
        /// </summary>
        public DieCount enemyDie = new DieCount();
        /// <summary>
        /// Friendly deaths per unit id, filled by addAIDie with isFriendly true.
        /// </summary>
        public DieCount friendlyDie = new DieCount();
    }
    /// <summary>
    /// dieIDList and dieCountList are parallel: addAIDie keeps each id once and stores its death
    /// total at the same index.
    /// </summary>
    [System.Serializable]
    public class DieCount 
    {
        public List<int> dieIDList = new List<int>();
        public List<int> dieCountList = new List<int>();
    }
    #endregion

    /// <summary>
    /// 是否友方车组
    /// </summary>
    public bool isFriendly = false;

    /// <summary>
    /// Map prefabs indexed by level minus one; taskObjLoad reads slot level-1 for levels up to 42.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("missionBase")]
    public GameObject[] taskBase = new GameObject[42];

    /// <summary>
    /// 记录在列车之后追踪的箭头，当任务完成时要删除
    /// </summary>
    public GameObject arrow;

    /// <summary>
    /// 任务等基本数据
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("allMission")]
    public AllTask allTask = new AllTask();
    /// <summary>
    /// 当前收集任务数据
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("collectMission")]
    public CollectTask collectTask = new CollectTask();
    /// <summary>
    /// 当前目标地点任务列表
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("targetPlaceMissionList")]
    public List<AimPlaceTask> targetPlaceTaskList = new List<AimPlaceTask>();
    /// <summary>
    /// 当前消灭所有敌人任务数据
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("dieAllMission")]
    public DieAllTask dieAllTask = new DieAllTask();
    /// <summary>
    /// 当前击毁目标任务列表
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("dieTargetMissionList")]
    public List<DieAimTask> dieAimTaskList = new List<DieAimTask>();

    /// <summary>
    /// 当前保护目标任务数据
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("protectTargetMission")]
    public ProtectAimTask protectAimTask = new ProtectAimTask();
    /// <summary>
    /// 当前押运附属车组任务数据
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("convoyGrounpMission")]
    public ConvoyGrounpTask convoyGrounpTask = new ConvoyGrounpTask();
    /// <summary>
    /// 游戏任务数据
    /// </summary>
    public TaskAllData taskAllData = new TaskAllData();

    /// <summary>
    /// 关卡中奖励品
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("missionObj")]
    public GameObject taskObj;

    /// <summary>
    /// Shared counter: the concurrent checkTask uses it as a cursor into dieAimTaskList, and
    /// getThisTaskToDieAimtTaskCount leaves the raw DIE_TARGET count in it.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("dieTargetMissionCount")]
    public int dieAimTaskCount = 0;


    /// <summary>
    /// Registers this component as the static instance, so another SO_Task that wakes later
    /// replaces it.
    /// </summary>
    void Awake()
    {
        // Other scripts reach this component through instance, so it must be set before they call
        // init or checkTask.
        instance = this;
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    public void init()
    {
        // Falls back to the first level row when no row matches GunshipGameData.level; when
        // several rows match, the loop keeps the last one.
        int index = 0;
        //读取CVS
        for (int i = 0; i < TaskCvsReader.instance.levelList.Count; i++)
        {
            if (TaskCvsReader.instance.levelList[i].levelIndex == GunshipGameData.level)
            {
                index = i;
            }
        }
        //任务数据
        allTask.limitTime = TaskCvsReader.instance.levelList[index].limitTime;
        // A limit of 0 is left as 0; any other limit gets 3 extra seconds, so a 120 second limit
        // becomes 123.
        if (allTask.limitTime != 0f)
        {
            //延迟3秒启动，统一
            allTask.limitTime += 3f;
        }
        // Decides whether checkTask and postTaskObj treat all missions at once or step through
        // nowMissionIndex.
        allTask.isMissionConcurrent = TaskCvsReader.instance.levelList[index].levelConcurrent;

        // Each CSV task row adds one entry to all three parallel lists, in row order, and that
        // order defines the mission indices used everywhere else.
        for (int i = 0; i < TaskCvsReader.instance.levelList[index].task.Count; i++)
        {
            //定义当前任务类型
            TASK_TYPE taskType = TaskCvsReader.instance.levelList[index].task[i].taskType;
            //给数据内写入
            allTask.missionType.Add(taskType);
            // Every mission starts as DOING; only checkTask, convoyProtectGrounpToAim and reset
            // change these entries.
            allTask.missionIsComplete.Add(TASK_COMPLETE.DOING);
            allTask.missionDes.Add(TaskCvsReader.instance.levelList[index].task[i].taskDes);
            // parOne is text, because some task types pack several ids into it with '|'
            // separators; parTwo and parThree are already integers.
            string parOne = TaskCvsReader.instance.levelList[index].task[i].parOne;
            int parTwo = TaskCvsReader.instance.levelList[index].task[i].parTwo;
            int parThree = TaskCvsReader.instance.levelList[index].task[i].parThree;
            switch (taskType)
            {
                case TASK_TYPE.COLLECT:
                    // There is one shared collectTask, so a second COLLECT row overwrites the
                    // first one's type and count.
                    collectTask.id = (Picker.TYPE)All_Powerful_Func.parseStrToInt(parOne);
                    collectTask.num = parTwo;
                    break;
                case TASK_TYPE.TARGET_PLACE:
                    AimPlaceTask aimPlaceTask = new AimPlaceTask();
                    // For example parOne "3|7" gives place ids 3 and 7, and the mission succeeds
                    // once both have been reached.
                    string[] aims = parOne.Split('|');
                    for (int index_single = 0; index_single < aims.Length; index_single++)
                    {
                        aimPlaceTask.placeId.Add(All_Powerful_Func.parseStrToInt(aims[index_single]));
                    }
                    // Unlike PROTECT and CONVOY, the time here comes from parTwo and does not
                    // change the level limit.
                    aimPlaceTask.time = parTwo;
                    targetPlaceTaskList.Add(aimPlaceTask);
                    break;
                case TASK_TYPE.DIE_TARGET:
                    // One DieAimTask per row, appended in row order, so the nth DIE_TARGET mission
                    // maps to dieAimTaskList[n-1].
                    DieAimTask dieAimTask = new DieAimTask();
                    dieAimTask.id = All_Powerful_Func.parseStrToInt(parOne);
                    dieAimTask.number =parTwo;
                    dieAimTaskList.Add(dieAimTask);
                    break;
                case TASK_TYPE.DIE_ALL_NUMBER:
                    // Ids are added to the single shared dieAllTask rather than to a new object
                    // per row.
                    string[] ids = parOne.Split('|');
                    for (int index_single = 0; index_single < ids.Length; index_single++)
                    {
                        dieAllTask.idList.Add(All_Powerful_Func.parseStrToInt(ids[index_single]));
                    }
                    dieAllTask.number = parTwo;
                    break;
                case TASK_TYPE.PROTECT:
                    // Same '|' split as the other id lists; these ids are friendly units to
                    // protect.
                    string[] idProts = parOne.Split('|');
                    for (int index_single = 0; index_single < idProts.Length; index_single++)
                    {
                        protectAimTask.idList.Add(All_Powerful_Func.parseStrToInt(idProts[index_single]));
                    }
                    protectAimTask.number = parTwo;
                    protectAimTask.time = parThree;
                    // Replaces the CSV level limit: a protect time of 60 gives a limit of 63,
                    // whatever the level row held.
                    allTask.limitTime = protectAimTask.time + 3f;
                    break;
                case TASK_TYPE.CONVOY_PROTECT_GROUNP:
                    convoyGrounpTask.id = All_Powerful_Func.parseStrToInt(parOne);
                    convoyGrounpTask.number = parTwo;
                    convoyGrounpTask.time = parThree;
                    // Overrides the level limit in the same way as PROTECT; if both types appear,
                    // the later row wins.
                    allTask.limitTime = convoyGrounpTask.time + 3f;
                    break;
            }
        }
        //请求显示任务界面
        UI_Task.instance.init();
        //请求基本地图数据 预设
        taskObjLoad();
        //发送任务数据到相关脚本
        postTaskObj();

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 重置数据
    /// </summary>
    public void reset()
    {
        //任务数据清空
        allTask.missionType.Clear();
        allTask.missionDes.Clear();
        allTask.missionIsComplete.Clear();
        allTask.nowMissionIndex = 0;
        allTask.isAllComplete = TASK_COMPLETE.DOING;
        targetPlaceTaskList.Clear();
        dieAimTaskList.Clear();
        taskAllData.reachTargetPlaceList.Clear();
        taskAllData.coinCount = 0;
        // Fresh DieCount objects drop all recorded deaths; any other holder of the old objects
        // keeps the stale ones.
        taskAllData.enemyDie = new DieCount();
        taskAllData.friendlyDie = new DieCount();
        // number and time fields are not cleared because init overwrites them; only the lists it
        // appends to need clearing.
        dieAllTask.idList.Clear();
        protectAimTask.idList.Clear();
        //删除追踪箭头
        if (arrow != null)
        {
            // Removes the tracking arrow at once rather than at the end of the frame, before the
            // level is rebuilt.
            DestroyImmediate(arrow);
            arrow = null;
        }
        //任务结算是否已经提交
        isOver = false;

        // Rebuilds the mission data from the CSV for the current GunshipGameData.level.
        init();


        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 读取任务预设
    /// </summary>
    public void taskObjLoad()
    {
        // An existing map object is hidden so postTaskObj can show it, or parts of it, again from
        // a known state.
        if (taskObj != null)
        {
            taskObj.SetActiveRecursively(false);
        }

        // The prefab is spawned only when no map object exists, so a reset reuses the current
        // instance and does not register its pickups or places again.
        if (taskObj == null)
        {
            // Level 5 reads taskBase[4]; levels above 42 get no map object, and postTaskObj then
            // shows nothing in concurrent mode.
            if (GunshipGameData.level <= 42)
            {
                taskObj = taskBase[GunshipGameData.level - 1];       
            }
            else
            {
                taskObj = null;
            }
            if (taskObj != null)
            {
                //游戏中产生地图
                taskObj = GameObject.Instantiate(taskObj) as GameObject;
                // Parenting under the scene's map root keeps the spawned objects with the rest of
                // the map.
                taskObj.transform.parent = SO_Scene.instance.mapParentGo.transform;
                // Child names are matched without case, so "Coin" and "coin" both register as coin
                // pickups; children with other names are ignored.
                for (int i = 0; i < taskObj.transform.childCount; i++)
                {
                    if (taskObj.transform.GetChild(i).name.ToLower().Equals("coin")) {
                        SO_PickUp.instance.initMissionPickUpObj(taskObj.transform.GetChild(i).gameObject, Picker.TYPE.coin);
                    }
                    else if (taskObj.transform.GetChild(i).name.ToLower().Equals("target")) {
                        SO_AimPlace.instance.init(taskObj.transform.GetChild(i));
                    }
                    else if (taskObj.transform.GetChild(i).name.ToLower().Equals("oilbox")) {
                        SO_PickUp.instance.initMissionPickUpObj(taskObj.transform.GetChild(i).gameObject, Picker.TYPE.oilBox);
                    }
                    else if (taskObj.transform.GetChild(i).name.ToLower().Equals("message")) {
                        SO_PickUp.instance.initMissionPickUpObj(taskObj.transform.GetChild(i).gameObject, Picker.TYPE.message);
                    }
					else if (taskObj.transform.GetChild(i).name.ToLower().Equals("smallchip")) {
						SO_PickUp.instance.initMissionPickUpObj(taskObj.transform.GetChild(i).gameObject, Picker.TYPE.smallChip);
					}
                }
                // Everything stays hidden until postTaskObj decides which objects the current
                // mission needs.
                taskObj.SetActiveRecursively(false);

            }
        }


        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 发送任务相关数据
    /// </summary>
    public void postTaskObj()
    {
        // Concurrent levels show the whole map object at once, since any mission may be worked on.
        if (allTask.isMissionConcurrent)
        {
            if (taskObj != null)
            {
                taskObj.SetActiveRecursively(true);
            }
        }
        else 
        {
            // In sequential mode only COLLECT and TARGET_PLACE show objects, and objects shown for
            // earlier missions are not hidden here.
            if (allTask.missionType[allTask.nowMissionIndex] == TASK_TYPE.COLLECT)
            {
                for (int i = 0; i < SO_PickUp.instance.pickUpTaskObjList.Count; i++)
                {
                    SO_PickUp.instance.pickUpTaskObjList[i].gameObject.SetActiveRecursively(true);
                }
            }
            else if (allTask.missionType[allTask.nowMissionIndex] == TASK_TYPE.TARGET_PLACE)
            {
                // Converts the overall mission index into the position of this mission in
                // targetPlaceTaskList.
                int count = getThisTaskToAimPlaceTaskCount(allTask.nowMissionIndex);
                for (int i = 0; i < SO_AimPlace.instance.aimPlaceList.Count; i++)
                {
                    // Activates each registered place whose index appears in this mission's
                    // placeId list; places of other missions stay hidden.
                    for (int j = 0; j < targetPlaceTaskList[count].placeId.Count; j++)
                    {
                        if (SO_AimPlace.instance.aimPlaceList[i].index == targetPlaceTaskList[count].placeId[j])
                        {
                            SO_AimPlace.instance.aimPlaceList[i].gameObject.SetActiveRecursively(true);
                        }
                    }
                    
                }
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    #region 任务的每个部分的数据进度与完成判断
    /// <summary>
    /// 返回数据
    /// </summary>
    public void getThisTaskToCommonCount(ref int count ,TASK_TYPE type ,int index)
    {
        // Counts missions of the given type from index 0 up to and including index, so the mission
        // at index counts itself.
        count = 0;
        for (int i = 0; i <= index; i++)
        {
            if (allTask.missionType[i] == type)
            {
                count++;
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    public int getThisTaskToDieAimtTaskCount(int index)
    {
        dieAimTaskCount = 0;
        getThisTaskToCommonCount(ref dieAimTaskCount, TASK_TYPE.DIE_TARGET, index);
        // For missionType [COLLECT, DIE_TARGET, TARGET_PLACE, DIE_TARGET] and index 3 the count is
        // 2, so this returns 1, the matching slot in dieAimTaskList.
        return dieAimTaskCount - 1;
    }
    public int getThisTaskToAimPlaceTaskCount(int index)
    {
        targetPlaceMissionCount = 0;
        getThisTaskToCommonCount(ref targetPlaceMissionCount, TASK_TYPE.TARGET_PLACE, index);
        // Same mapping for targetPlaceTaskList; it returns -1 if no TARGET_PLACE mission lies at
        // or before index.
        return targetPlaceMissionCount - 1;
    }


    /// <summary>
    /// 获得单条任务的进度
    /// </summary>
    public int getSingleTaskProgress(ProtectAimTask mission)
    {
        int count = 0;
        // Sums friendly deaths over all ids in the mission's idList; an id listed twice adds its
        // deaths twice.
        for (int i = 0; i < taskAllData.friendlyDie.dieIDList.Count; i++)
        {
            for (int j = 0; j < mission.idList.Count; j++)
            {
                if (taskAllData.friendlyDie.dieIDList[i] == mission.idList[j])
                {
                    count += taskAllData.friendlyDie.dieCountList[i];
                }
            }
           
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return count;
    }
    /// <summary>
    /// 获得单条任务的进度
    /// </summary>
    public int getSingleTaskProgress(AimPlaceTask mission)
    {
        int count = 0;
        // Counts reached places that belong to the mission, so with placeId [3,7] and reached
        // [3,7] the result is 2, matching placeId.Count.
        for (int i = 0; i < taskAllData.reachTargetPlaceList.Count; i++)
        {
            for (int j = 0; j < mission.placeId.Count; j++)
            {
                if (taskAllData.reachTargetPlaceList[i] == mission.placeId[j])
                {
                    count++;
                }
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
        return count;
    }
    /// <summary>
    /// 获得单条任务的进度
    /// </summary>
    public int getSingleTaskProgress(DieAllTask mission)
    {
        int count = 0;
        // Adds enemy deaths across every id in idList, so kills of any listed unit count toward
        // the one total.
        for (int i = 0; i < taskAllData.enemyDie.dieIDList.Count; i++)
        {
            for (int j = 0; j < mission.idList.Count; j++)
            {
                if (taskAllData.enemyDie.dieIDList[i] == mission.idList[j])
                {
                    count += taskAllData.enemyDie.dieCountList[i];
                }
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
        return count;
    }
    /// <summary>
    /// 获得单条任务的进度
    /// </summary>
    public int getSingleTaskProgress(DieAimTask mission)
    {
        int count = 0;
        // Only enemy deaths of the single mission id are counted.
        for (int i = 0; i < taskAllData.enemyDie.dieIDList.Count; i++ )
        {
            if (taskAllData.enemyDie.dieIDList[i] == mission.id)
            {
                count += taskAllData.enemyDie.dieCountList[i];
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return count;
    }
    /// <summary>
    /// 获得单条任务的进度
    /// </summary>
    public int getSingleTaskProgress(ConvoyGrounpTask mission)
    {
        int count = 0;
        // Deaths of the convoy id are added from both the enemy and the friendly record, so the
        // total covers either side.
        for (int i = 0; i < taskAllData.enemyDie.dieIDList.Count; i++)
        {
            if (taskAllData.enemyDie.dieIDList[i] == mission.id)
            {
                count += taskAllData.enemyDie.dieCountList[i];
            }
        }
        // Friendly losses of the same id are added onto the enemy count from the loop above.
        for (int i = 0; i < taskAllData.friendlyDie.dieIDList.Count; i++)
        {
            if (taskAllData.friendlyDie.dieIDList[i] == mission.id)
            {
                count += taskAllData.friendlyDie.dieCountList[i];
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
        return count;
    }

    /// <summary>
    /// 判断单条任务是否完成
    /// </summary>
    public bool checkSingleTaskComplete(ProtectAimTask mission)
    {
        // The greater-than-or-equal test means reaching the number exactly is enough; for protect
        // missions, checkTask treats a true result as failure.
        return getSingleTaskProgress(mission) >= mission.number;
    }
    /// <summary>
    /// 判断单条任务是否完成
    /// </summary>
    public bool checkSingleTaskComplete(DieAllTask mission)
    {
        return getSingleTaskProgress(mission) >= mission.number;
    }
    /// <summary>
    /// 判断单条任务是否完成
    /// </summary>
    public bool checkSingleTaskComplete(DieAimTask mission)
    {
        return getSingleTaskProgress(mission) >= mission.number;
    }
    /// <summary>
    /// 判断单条任务是否完成
    /// </summary>
    public bool checkSingleTaskComplete(ConvoyGrounpTask mission)
    {
        return getSingleTaskProgress(mission) >= mission.number;
    }
    #endregion

    #region 敌方和我方数据记录
    /// <summary>
    /// 增加记录
    /// </summary>
    public void addAIDie(int index, bool isFriendly)
    {
        // Picks which record to update; the caller passes the side, independent of the component's
        // own isFriendly field.
        DieCount dieCount = null;
        if (isFriendly)
        {
            dieCount = taskAllData.friendlyDie;
        }
        else
        {
            dieCount = taskAllData.enemyDie;
        }

        // A linear search keeps each id once, so dieIDList and dieCountList stay the same length.
        bool havSave = false;
        for (int i = 0; i < dieCount.dieIDList.Count; i++ )
        {
            if (dieCount.dieIDList[i] == index)
            {
                dieCount.dieCountList[i]++;
                havSave = true;
                break;
            }
        }
        if (!havSave)
        {
            dieCount.dieIDList.Add(index);
            // A first death for a new id starts its count at 1 at the matching index.
            dieCount.dieCountList.Add(1);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion

    #region 游戏结束
    /// <summary>
    /// 是否激发过成功和失败
    /// </summary>
    bool isOver = false;

    /// <summary>
    /// 成功
    /// </summary>
    public void taskSuccess()
    {
        // Guards against a second end call, for example checkTask and taskToTime both reaching
        // success.
        if (!isOver)
        {
            isOver = true;
            commonEnd(true);
        }
    }
    /// <summary>
    /// 失败
    /// </summary>
    public void taskFail()
    {
        if (!isOver)
        {
            isOver = true;
            commonEnd(false);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 自动成功
    /// </summary>
    public void autoSuccess()
    {
        // Invoke finds the method by name, so renaming taskSuccTrue breaks this delayed call; the
        // delay is 2 seconds.
        Invoke("taskSuccTrue", 2f);
    }
    /// <summary>
    /// 胜利方法
    /// </summary>
    public void taskSuccTrue()
    {
        // Reached through the delayed Invoke from autoSuccess.
        UI_Play.instance.over();
    }
    /// <summary>
    /// 失败方法
    /// </summary>
    public void taskFailTrue()
    {
        // Called by name from commonEnd's 2 second delayed Invoke after a failure.
        UI_Play.instance.over();        
    }
    /// <summary>
    /// 时间用尽
    /// </summary>
    public void taskToTime()
    {
        // Only settles the level while no end has been recorded; gameCompleteTask is set to 1 or
        // -1 by commonEnd.
        if (!GunshipGameData.isGameEnd && GunshipGameData.gameCompleteTask == 0)
        {
            TASK_COMPLETE isAllComplete = TASK_COMPLETE.SUCCESS;
            for (int i = 0; i < allTask.missionType.Count; i++)
            {
                // PROTECT and a friendly convoy are left out, so still being DOING at timeout does
                // not fail them: holding out until the clock runs down counts as success.
                if (allTask.missionType[i] == TASK_TYPE.COLLECT || allTask.missionType[i] == TASK_TYPE.TARGET_PLACE ||
                    allTask.missionType[i] == TASK_TYPE.DIE_TARGET || allTask.missionType[i] == TASK_TYPE.DIE_ALL_NUMBER ||
                    (allTask.missionType[i] == TASK_TYPE.CONVOY_PROTECT_GROUNP && !isFriendly))
                {
                    // Any counted mission still at 0 (DOING) when time runs out fails the whole
                    // level.
                    if (allTask.missionIsComplete[i] == 0)
                    {
                        isAllComplete = TASK_COMPLETE.FAILD;
                        break;
                    }
                }
            }
            // Unlike completeThisTask, this sets the level result without changing the per-mission
            // entries.
            allTask.isAllComplete = isAllComplete;
            if (allTask.isAllComplete == TASK_COMPLETE.SUCCESS)
            {
                taskSuccess();
            }
            else
            {
                taskFail();
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();

    }
    /// <summary>
    /// //共同点击胜利和失败后的共有方法
    /// </summary>
    public void commonEnd(bool isSucc)
    {
        // gameCompleteTask leaves 0 here, which stops checkTask and taskToTime from evaluating
        // again.
        if (isSucc)
        {
            // Success hands over to UI_Play immediately, while failure waits 2 seconds first.
            GunshipGameData.gameCompleteTask = 1;
            UI_Play.instance.taskEnterStart();
        }
        else
        {
            GunshipGameData.gameCompleteTask = -1;
            // The string must match the method name taskFailTrue for Invoke to find it.
            Invoke("taskFailTrue", 2f);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion

    #region Convoy 押运任务方法

    /// <summary>
    /// 当押运任务转化
    /// 在config文件配置的任务内如果有押运任务
    /// 当配置时间用尽后，执行该代码
    /// </summary>
    public void convoyProtectGrounpToAim()
    {
        // Scans the mission list for the first convoy entry.
        for (int i = 0; i < allTask.missionType.Count; i++)
        {
            if (allTask.missionType[i] == TASK_TYPE.CONVOY_PROTECT_GROUNP)
            {
                // When the convoy's time ends, an unfinished friendly convoy counts as success and
                // any other unfinished one as failure. Only the first CONVOY_PROTECT_GROUNP entry is changed.
                if (allTask.missionIsComplete[i] != TASK_COMPLETE.DOING)
                {
                    // An already decided convoy mission is left as it is, and no later convoy
                    // entry is examined.
                    break;
                }
                if (isFriendly)
                {
                    allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
                }
                else
                {
                    allTask.missionIsComplete[i] = TASK_COMPLETE.FAILD;
                }
                // A FAILD entry leads to taskFail there; a SUCCESS entry may advance a sequential
                // level or finish a concurrent one.
                completeThisTask(i);
                break;
            }
        }
        // Refreshes the task text after the convoy entry may have changed.
        UI_Task.instance.postTaskTxt(false);
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    #endregion

    #region 单个任务检查

    /// <summary>
    /// 检查任务
    /// </summary>
    public void checkTask()
    {
        // Once commonEnd has recorded a result, no mission is evaluated again.
        if (GunshipGameData.gameCompleteTask == 0)
        {
            if (allTask.isMissionConcurrent)
            {
                // Both cursors restart at 0 on each call, so the nth TARGET_PLACE or DIE_TARGET
                // mission reads entry n-1 of its list.
                targetPlaceMissionCount = dieAimTaskCount = 0;
                for (int i = 0; i < allTask.missionType.Count; i++)
                {
                    if (allTask.missionType[i] == TASK_TYPE.COLLECT)
                    {
                        // All COLLECT missions share the single collectTask, whatever their
                        // position.
                        CollectTask mission = collectTask;
                        if (allTask.missionIsComplete[i] == 0)
                        {
                            // Every pickup type below is measured against taskAllData.coinCount;
                            // an id outside these four never completes.
                            if (mission.id == Picker.TYPE.coin)
                            {
                                if (taskAllData.coinCount >= mission.num)
                                {
                                    allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
                                    completeThisTask(i);
                                }

                            }
                            else if (mission.id == Picker.TYPE.oilBox)
                            {
                                if (taskAllData.coinCount >= mission.num)
                                {
                                    allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
                                    completeThisTask(i);
                                }

                            }
                            else if (mission.id == Picker.TYPE.message)
                            {
                                if (taskAllData.coinCount >= mission.num)
                                {
                                    allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
                                    completeThisTask(i);
                                }
                            }
							else if (mission.id == Picker.TYPE.smallChip) {
								if (taskAllData.coinCount >= mission.num) {
									allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
									completeThisTask(i);
								}
							}
                        }

                    }
                    else if (allTask.missionType[i] == TASK_TYPE.TARGET_PLACE)
                    {
                        // The cursor is advanced before the DOING test, so finished missions still
                        // consume their slot and later missions keep the right entry.
                        AimPlaceTask mission = targetPlaceTaskList[targetPlaceMissionCount++];
                        if (allTask.missionIsComplete[i] == 0)
                        {
                            // Requires the reached count to equal the number of places; with
                            // placeId [3,7], reaching only 3 gives 1 and the mission stays DOING.
                            if (getSingleTaskProgress(mission) == mission.placeId.Count)
                            {
                                allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
                                completeThisTask(i);
                            }
                        }
                    }
                    else if (allTask.missionType[i] == TASK_TYPE.DIE_ALL_NUMBER)
                    {
                        // DIE_ALL_NUMBER missions all read the one shared dieAllTask.
                        DieAllTask mission = dieAllTask;
                        if (allTask.missionIsComplete[i] == 0)
                        {
                            if (checkSingleTaskComplete(dieAllTask))
                            {
                                allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
                                completeThisTask(i);
                            }
                        }
                    }
                    else if (allTask.missionType[i] == TASK_TYPE.DIE_TARGET)
                    {
                        // Same cursor rule as TARGET_PLACE: the slot is taken even when the
                        // mission is already decided.
                        DieAimTask mission = dieAimTaskList[dieAimTaskCount++];
                        if (allTask.missionIsComplete[i] == 0)
                        {
                            if (checkSingleTaskComplete(mission))
                            {
                                allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
                                completeThisTask(i);
                            }
                        }
                    }
                    else if (allTask.missionType[i] == TASK_TYPE.PROTECT)
                    {
                        // Meeting the protect threshold means too many friendly units died, so the
                        // mission is marked FAILD rather than SUCCESS.
                        ProtectAimTask mission = protectAimTask;
                        if (allTask.missionIsComplete[i] == 0)
                        {
                            //通过 失败
                            if (checkSingleTaskComplete(mission)) 
                            {
                                allTask.missionIsComplete[i] = TASK_COMPLETE.FAILD;
                                completeThisTask(i);
                            }
                        }
                    }
                    else if (allTask.missionType[i] == TASK_TYPE.CONVOY_PROTECT_GROUNP)
                    {
                        // The same death threshold decides the convoy, but isFriendly turns it
                        // into failure or success.
                        ConvoyGrounpTask mission = convoyGrounpTask;
                        if (allTask.missionIsComplete[i] == 0)
                        {
                            //通过
                            if (checkSingleTaskComplete(mission))
                            {
                                // If isFriendly is set, losing the convoy units is a failure;
                                // otherwise destroying them is the goal.
                                if (isFriendly)
                                {
                                    allTask.missionIsComplete[i] = TASK_COMPLETE.FAILD;
                                }
                                else
                                {
                                    allTask.missionIsComplete[i] = TASK_COMPLETE.SUCCESS;
                                }
                                completeThisTask(i);
                            }
                        }
                    }
                }
            }
            else
            {
                // Only the current mission is evaluated; later missions wait until
                // completeThisTask advances nowMissionIndex.
                if (allTask.missionIsComplete[allTask.nowMissionIndex] == 0)
                {
                    //完成
                    if (allTask.missionType[allTask.nowMissionIndex] == TASK_TYPE.COLLECT)
                    {
                        CollectTask mission = collectTask;
                        if (mission.id == Picker.TYPE.coin)
                        {
                            if (taskAllData.coinCount >= mission.num)
                            {
                                allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.SUCCESS;
                                completeThisTask(allTask.nowMissionIndex);
                            }

                        }
                        else if (mission.id == Picker.TYPE.oilBox)
                        {
                            if (taskAllData.coinCount >= mission.num)
                            {
                                allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.SUCCESS;
                                completeThisTask(allTask.nowMissionIndex);
                            }

                        }
                        else if (mission.id == Picker.TYPE.message)
                        {
                            if (taskAllData.coinCount >= mission.num)
                            {
                                allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.SUCCESS;
                                completeThisTask(allTask.nowMissionIndex);
                            }
                        }
						else if (mission.id == Picker.TYPE.smallChip) {
							if (taskAllData.coinCount >= mission.num) {
								allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.SUCCESS;
								completeThisTask(allTask.nowMissionIndex);
							}
						}
                    }
                    else if (allTask.missionType[allTask.nowMissionIndex] == TASK_TYPE.TARGET_PLACE)
                    {
                        // Finds this mission's slot in targetPlaceTaskList from its overall index,
                        // since no cursor is kept between calls here.
                        targetPlaceMissionCount = getThisTaskToAimPlaceTaskCount(allTask.nowMissionIndex);
                        AimPlaceTask mission = targetPlaceTaskList[targetPlaceMissionCount];
                        if (getSingleTaskProgress(mission) == mission.placeId.Count)
                        {
                            allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.SUCCESS;
                            completeThisTask(allTask.nowMissionIndex);
                        }
                    }
                    else if (allTask.missionType[allTask.nowMissionIndex] == TASK_TYPE.DIE_ALL_NUMBER)
                    {
                        if (checkSingleTaskComplete(dieAllTask))
                        {
                            allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.SUCCESS;
                            completeThisTask(allTask.nowMissionIndex);
                        }
                    }
                    else if (allTask.missionType[allTask.nowMissionIndex] == TASK_TYPE.DIE_TARGET)
                    {
                        // Returns the slot index, then the post-increment leaves dieAimTaskCount
                        // one past that slot.
                        dieAimTaskCount = getThisTaskToDieAimtTaskCount(allTask.nowMissionIndex);
                        DieAimTask mission = dieAimTaskList[dieAimTaskCount++];
                        if (checkSingleTaskComplete(mission))
                        {
                            allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.SUCCESS;
                            completeThisTask(allTask.nowMissionIndex);
                        }
                    }
                    else if (allTask.missionType[allTask.nowMissionIndex] == TASK_TYPE.PROTECT)
                    {
                        // Same inverted rule as the concurrent branch: enough friendly deaths fail
                        // the protect mission.
                        ProtectAimTask mission = protectAimTask;
                        if (checkSingleTaskComplete(mission))
                        {
                            allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.FAILD;
                            completeThisTask(allTask.nowMissionIndex);
                        }
                    }
                    else if (allTask.missionType[allTask.nowMissionIndex] == TASK_TYPE.CONVOY_PROTECT_GROUNP)
                    {
                        // The isFriendly rule is the same as in the concurrent branch.
                        ConvoyGrounpTask mission = convoyGrounpTask;
                        if (checkSingleTaskComplete(mission))
                        {
                            if (isFriendly)
                            {
                                allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.FAILD;
                            }
                            else
                            {
                                allTask.missionIsComplete[allTask.nowMissionIndex] = TASK_COMPLETE.SUCCESS;
                            }
                            // Hands the marked mission to completeThisTask, which fails the level
                            // or advances it.
                            completeThisTask(allTask.nowMissionIndex);
                        }
                    }
                }
            }

            // The task text is refreshed after every check while the level is still running.
            UI_Task.instance.postTaskTxt(false);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 完成这条任务，
    /// </summary>
    public void completeThisTask(int index)
    {

        // Any mission marked other than SUCCESS ends the level as a failure through taskFail.
        if (allTask.missionIsComplete[index] != TASK_COMPLETE.SUCCESS)
        {
            taskFail();
        }
        else
        {
            if (!allTask.isMissionConcurrent)
            {
                // Finishing the last mission in the list wins a sequential level; for 3 missions
                // that is index 2.
                if (allTask.nowMissionIndex == allTask.missionType.Count - 1)
                {
                    allTask.isAllComplete = TASK_COMPLETE.SUCCESS;
                }
                else
                {
                    // The index must be advanced before the UI, AI group refresh and postTaskObj
                    // calls, since postTaskObj reads nowMissionIndex to pick what to show.
                    allTask.nowMissionIndex++;
                    UI_Task.instance.showNotConcurrentTask(allTask.nowMissionIndex, false);
                    Hostile_AI.instance.setGrounpFlushed();
                    Friendly_AI.instance.setGrounpFlushed();
                    postTaskObj();
                    SO_Teach.instance.taskOneComplete();
                }
            }
            else
            {
                // The aggregate stays DOING while any mission is 0; a FAILD entry does not block
                // it, but that entry already called taskFail and set isOver, so taskSuccess does
                // nothing afterwards.
                TASK_COMPLETE isAllComplete = TASK_COMPLETE.SUCCESS;
                for (int i = 0; i < allTask.missionIsComplete.Count; i++)
                {
                    if (allTask.missionIsComplete[i] == 0)
                    {
                        isAllComplete = TASK_COMPLETE.DOING;
                        break;
                    }
                }
                allTask.isAllComplete = isAllComplete;
            }
            // In sequential mode isAllComplete is only set on the last mission, so earlier
            // successes do not reach this call.
            if (allTask.isAllComplete == TASK_COMPLETE.SUCCESS)
            {
                taskSuccess();
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 检查目前玩家是否完成指定任务
    /// </summary>
    public bool checkTask(int index)
    {
        // Only SUCCESS counts; DOING and FAILD both return false.
        if (allTask.missionIsComplete[index] == TASK_COMPLETE.SUCCESS)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置目标基地类型
    /// </summary>
    public void setAimBaseType()
    {
        if (allTask.isMissionConcurrent)
        {
            for (int i = 0; i < allTask.missionType.Count; i++)
            {
            }
        }


        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    #endregion


    public void printTask()
    {
        // Writes each mission's type and description pair to the console, relying on missionDes
        // being as long as missionType.
        for (int i = 0; i < allTask.missionType.Count; i++)
        {
            print(allTask.missionType[i] + "  :  " + allTask.missionDes[i]);
        }
    }

    /// <summary>
    /// Assigned in Awake; other scripts call init, checkTask and the end methods through it.
    /// </summary>
    public static SO_Task instance;

    /// <summary>
    /// Cursor into targetPlaceTaskList, reset to 0 on each concurrent checkTask and set from
    /// getThisTaskToAimPlaceTaskCount in sequential mode.
    /// </summary>
    int targetPlaceMissionCount = 0;


}
