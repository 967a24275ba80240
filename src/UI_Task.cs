/*
 * Drives an NGUI task panel that shows up to three mission objectives with progress counters and
 * an optional countdown label. init sizes the background and labels from the mission settings in
 * controler.so_mission.allTask, then calls postTaskTxt, which builds each objective string through
 * fixBaseTaskDes and setTaskStr and writes it into the labels. setTaskStr reads progress from the
 * mission object, turns finished objectives yellow, and hands each counter to getTaskChangeIndex,
 * which plays a scale tween on a label whose count changed. Update runs checkLeftTime each frame
 * while the game is running, counting down from startTime, which startTiming sets and bringBack
 * moves forward after a death.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// UI_Task.
/// </summary>
public class UI_Task : MonoBehaviour
{
#region class member

    /// <summary>
    /// Source of all mission data; every method reads its settings and progress through
    /// controler.so_mission.
    /// </summary>
    public SO_Controler controler;

    /// <summary>
    /// Set by init: the last mission slot when missions are concurrent, otherwise 0, so with two
    /// concurrent missions the countdown shows on label 1; checkLeftTime and taskTimeEnter both use
    /// it.
    /// </summary>
    public int timeLabelIndex;//only used one time label

    [UnityEngine.Serialization.FormerlySerializedAs("missionLabelParent")]
    public GameObject taskLabelParentGo;//parent go

    [UnityEngine.Serialization.FormerlySerializedAs("missionTimeLabel")]
    public UILabel[] taskTimeLabelArr = new UILabel[3];//inlcude 3 time label

    [UnityEngine.Serialization.FormerlySerializedAs("missionDesLabel")]
    public UILabel[] taskDesLabelArr = new UILabel[3];//include 3 task descript label

    [UnityEngine.Serialization.FormerlySerializedAs("baseMissionDes")]
    public string[] baseTaskDes = new string[3];//each task string

    [UnityEngine.Serialization.FormerlySerializedAs("missionDes")]
    public string[] taskDesArr = new string[3];//each task progress string

    [UnityEngine.Serialization.FormerlySerializedAs("isHaveLimitTime")]
    public bool isHaveLimitTime;//is exist time label

    /// <summary>
    /// Time.time when the countdown began; bringBack shifts it forward so time spent dead is not
    /// counted.
    /// </summary>
    public float startTime;//start time

    [UnityEngine.Serialization.FormerlySerializedAs("missionBackground")]
    public UISprite taskBackground;//ui background

    [UnityEngine.Serialization.FormerlySerializedAs("missionMessageList")]
    public List<int> taskMessageList = new List<int>();//record all task data int data

    [UnityEngine.Serialization.FormerlySerializedAs("animationMissionIndex")]
    public int animationTaskIndex = -1;//record animation task index
    #endregion

    public static UI_Task instance;

#region class method
	/// <summary>
    /// tween the task label
    /// </summary>
	public void animationTxt()
	{
        // Both branches run the same sequence: the alpha tween at once, the position and scale
        // tweens after 1 second, taskParentRelativeFalse after 5 seconds. Invoke finds these
        // methods by their string names, so renaming them breaks the calls without a compile
        // error.
        if (controler.so_mission.allTask.isMissionConcurrent)
        {
            taskParentAlpha();
            Invoke("taskParentRelative",1f);
            Invoke("taskParentRelativeFalse",5f);
            if (controler.so_mission.allTask.limitTime != 0)
            {
                // Parks the time label far below view so it stays hidden until taskTimeEnter
                // starts its tween half a second after the panel's own tweens.
                taskTimeLabelArr[timeLabelIndex].transform.localPosition = new Vector3(-10, -1000, 0);
                Invoke("taskTimeEnter",1.5f);
            }
        }
        else
        {
            taskParentAlpha();
            Invoke("taskParentRelative",1f);
            Invoke("taskParentRelativeFalse",5f);
            if (controler.so_mission.allTask.limitTime != 0)
            {
                taskTimeLabelArr[timeLabelIndex].transform.localPosition = new Vector3(-10, -1000, 0);
                Invoke("taskTimeEnter",1.5f);
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
	}

    void Awake()
    {
        // Holds the most recently awakened component for static access.
        instance = this;
    }
	/// <summary>
    /// fix the all time when died
    /// </summary>
	public void bringBack()
	{
        if (isHaveLimitTime)
        {
            // Adds the time since UI_End.instance.diedTime to startTime. Example: startTime 10,
            // died at 40, revived at 55 gives startTime 25, so elapsed time at 55 is 30, the same
            // as at the moment of death.
            startTime += Time.time - UI_End.instance.diedTime;
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
	}
	/// <summary>
    /// check the is first time to complate the task,if complate tigger the system teac
    /// </summary>
	public void checkTaskTeach()
	{
        // Only in teaching mode: adds the progress of the all-kill mission to that of a
        // target-kill mission and starts the movement tutorial once the sum reaches 2, for example
        // 1 kill plus 1 target. A repeated mission type overwrites its value, so only the last
        // matching slot counts.
        if (GunshipGameData.isTeach)
        {
            int dieNumberInt = 0;
            int targetNumberTotalInt = 0;
            for (int i = 0; i < controler.so_mission.allTask.missionType.Count; i++)
            {
                if (controler.so_mission.allTask.missionType[i] == SO_Task.TASK_TYPE.DIE_ALL_NUMBER)
                {
                    dieNumberInt = controler.so_mission.getSingleTaskProgress(controler.so_mission.dieAllTask);
                }
                else if (controler.so_mission.allTask.missionType[i] == SO_Task.TASK_TYPE.DIE_TARGET)
                {
                    // Maps the mission slot i to its position in dieAimTaskList.
                    int aimTaskIndex = controler.so_mission.getThisTaskToDieAimtTaskCount(i);
                    targetNumberTotalInt = controler.so_mission.getSingleTaskProgress(controler.so_mission.dieAimTaskList[aimTaskIndex]);
                }
            }
            if (dieNumberInt + targetNumberTotalInt >= 2)
            {
                SO_Teach.instance.moveDirTeachStart();
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
	}

    /// <summary>
    /// show not concurrent task
    /// </summary>
    public void showNotConcurrentTask(int index, bool isStart)
    {
        // Whatever index is shown, a non-concurrent mission uses description label 0, while
        // baseTaskDes and taskDesArr are still indexed by the mission slot.
        taskDesLabelArr[0].gameObject.active = true;
        baseTaskDes[index] = controler.so_mission.allTask.missionDes[index];
        baseTaskDes[index] = fixBaseTaskDes(baseTaskDes[index]);
        setTaskStr(index, isStart);
        taskDesLabelArr[0].text = taskDesArr[index];

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// remove the task string number
    /// </summary>
    public string fixBaseTaskDes(string str)
    {
        // Cuts everything from the first digit to the last digit, including any text between them.
        // Example: "Kill 10 enemies" gives begin 5 and end 6, so the result is "Kill " plus "
        // enemies"; "Get 3 of 5" becomes "Get ". Text without digits comes back unchanged.
        int begin = -1;
        int end = -1;
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] >= '0' && str[i] <= '9')
            {
                if (begin == -1)
                {
                    begin = i;
                }
                // Indexes only grow, so end finishes on the last digit in the string.
                if (i > end)
                {
                    end = i;
                }
            }
        }
        if (begin != -1)
        {
            string strOne = str.Substring(0, begin);
            // Takes the remainder after the last digit; it is empty when the string ends with a
            // digit.
            string strTwo = str.Substring(end + 1, str.Length - 1 - end);
            str = strOne + strTwo;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return str;
    }

    /// <summary>
    /// check the next task
    /// </summary>
    public void getTaskChangeIndex(int index, int count, bool isStart)
    {
        // Fires when the count differs from the stored one in either direction, remembering the
        // slot and the new count.
        if (taskMessageList[index] < count || taskMessageList[index] > count)
        {
            animationTaskIndex = index;
            taskMessageList[index] = count;
        }

        // When isStart is true the slot stays remembered without animating, so a later non-start
        // call plays its tween even if that call's own count did not change.
        if (SO_MobileLayer.checkUIHaveAni() && animationTaskIndex != -1 && !isStart)
        {
            TweenScale tweenScale = taskDesLabelArr[animationTaskIndex].GetComponent<TweenScale>();
            tweenScale.enabled = true;
            tweenScale.ResetToBeginning();
            animationTaskIndex = -1;
        }

        GunshipGameLogShow.Instance.FuncShowLogic();

    }

    /// <summary>
    /// init
    /// </summary>
    public void init()
    {
        // A limitTime of 1 or less counts as no countdown and hides all three time labels. In both
        // branches background height follows the visible rows: 40 for a single or non-concurrent
        // mission, 70 for two, 100 for three or more.
        if (controler.so_mission.allTask.limitTime <= 1.0f)
        {
            NGUITools.SetActiveSelf(taskTimeLabelArr[0].gameObject, false);
            NGUITools.SetActiveSelf(taskTimeLabelArr[1].gameObject, false);
            NGUITools.SetActiveSelf(taskTimeLabelArr[2].gameObject, false);
            isHaveLimitTime = false;
            if (!controler.so_mission.allTask.isMissionConcurrent)
            {
                taskBackground.height = 40;
            }
            else if (controler.so_mission.allTask.missionType.Count == 1)
            {
                taskBackground.height = 40;
            }
            else if (controler.so_mission.allTask.missionType.Count == 2)
            {
                taskBackground.height = 70;
            }
            else
            {
                taskBackground.height = 100;
            }
        }
        else
        {
            if (controler.so_mission.allTask.isMissionConcurrent)
            {
                // The countdown sits below the last concurrent mission: three missions give index
                // 2. More than three missions would index past the three-element label array.
                timeLabelIndex = controler.so_mission.allTask.missionType.Count - 1;
            }
            else
            {
                timeLabelIndex = 0;
            }
            for (int i = 0; i < 3; i++)
            {
                if (timeLabelIndex == i)
                {
                    NGUITools.SetActiveSelf(taskTimeLabelArr[i].gameObject, true);
                }
                else
                {
                    NGUITools.SetActiveSelf(taskTimeLabelArr[i].gameObject, false);
                }
            }
            if (!controler.so_mission.allTask.isMissionConcurrent)
            {
                taskBackground.height = 40;
            }
            else if (controler.so_mission.allTask.missionType.Count == 1)
            {
                taskBackground.height = 40;
            }
            else if (controler.so_mission.allTask.missionType.Count == 2)
            {
                taskBackground.height = 70;
            }
            else
            {
                taskBackground.height = 100;
            }
            isHaveLimitTime = true;
        }

        // Hides every description label; postTaskTxt turns back on only the ones it fills.
        for (int i = 0; i < 3; i++)
        {
            NGUITools.SetActive(taskDesLabelArr[i].gameObject, false);
        }

        // Width comes from the longest raw description, measured before digits are cut; a
        // description without any digit has 2 added to its length.
        int maxNumber = 0;
        for (int i = 0; i < controler.so_mission.allTask.missionDes.Count; i++)
        {
            int currentNumber = controler.so_mission.allTask.missionDes[i].Length;
            bool isHaveNumberBool = false;
            for (int j = 0; j < controler.so_mission.allTask.missionDes[i].Length; j++)
            {
                if (controler.so_mission.allTask.missionDes[i][j] >= '0' && controler.so_mission.allTask.missionDes[i][j] <= '9')
                {
                    isHaveNumberBool = true;
                    break;
                }
            }
            if (!isHaveNumberBool)
            {
                currentNumber += 2;
            }
            if (currentNumber > maxNumber)
            {
                maxNumber = currentNumber;
            }
        }

        // Clamps the length to 14 to 22 so the scale below runs from 0 to 1.
        if (maxNumber <= 14)
        {
            maxNumber = 14;
        }

        if (maxNumber >= 22)
        {
            maxNumber = 22;
        }


        float scaleFloat = (maxNumber - 14) / 8.0f;

        // Example: a longest length of 18 gives scale 0.5 and width 275 times ngui_scale_vec.x
        // over 1280, that is 275 when the x scale is 1280.
        taskBackground.width = (int)((50 * scaleFloat + 250) * GunshipGameData.ngui_scale_vec.x / 1280.0f);//background size

        // One zero per slot, then a first fill with isStart true so no change tween plays for it.
        taskMessageList.Clear();
        taskMessageList.Add(0);
        taskMessageList.Add(0);
        taskMessageList.Add(0);
        animationTaskIndex = -1;
        postTaskTxt(true);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// check left time
    /// </summary>
    public void checkLeftTime()
    {
        if (isHaveLimitTime)
        {
            // The cast truncates: limitTime 60 with 12.7 seconds elapsed shows 47. Unless
            // taskToTime changes the flags Update checks, it is called again on every following
            // frame once the count reaches 0.
            int count = (int)(controler.so_mission.allTask.limitTime - (Time.time - startTime));
            taskTimeLabelArr[timeLabelIndex].text = "left time : " + count.ToString() + "S";
            if (count <= 0)
            {
                controler.so_mission.taskToTime();
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void taskParentAlpha()
    {
        // Starts the panel enlarged at 1.2; taskParentRelative later plays the scale tween from
        // its own start value.
        taskLabelParentGo.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
        TweenAlpha tweenAlpha = taskLabelParentGo.GetComponent<TweenAlpha>();
        // Enabling and then resetting restarts the tween from its first frame even if it already
        // ran.
        tweenAlpha.enabled = true;
        tweenAlpha.ResetToBeginning();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void taskParentRelative()
    {
        TweenPosition tweenPosition = taskLabelParentGo.GetComponent<TweenPosition>();
        tweenPosition.enabled = true;
        tweenPosition.ResetToBeginning();
        TweenScale tweenScale = taskLabelParentGo.GetComponent<TweenScale>();
        tweenScale.enabled = true;
        tweenScale.ResetToBeginning();

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    public void taskParentRelativeFalse()
    {

    }

    public void taskTimeEnter()
    {
        // Slides in the one visible time label chosen by init, moving it away from the offscreen
        // spot set by animationTxt.
        TweenPosition tweenPosition = taskTimeLabelArr[timeLabelIndex].GetComponent<TweenPosition>();
        tweenPosition.enabled = true;
        tweenPosition.ResetToBeginning();
    }


    public void postTaskTxt(bool isStart)
    {
        // Concurrent missions fill one label per description; more than three descriptions would
        // exceed the three-element arrays. Otherwise only the mission at nowMissionIndex is shown.
        if (controler.so_mission.allTask.isMissionConcurrent)//show complate task
        {
            for (int i = 0; i < controler.so_mission.allTask.missionDes.Count; i++)
            {
                taskDesLabelArr[i].gameObject.active = true;
                baseTaskDes[i] = controler.so_mission.allTask.missionDes[i];
                baseTaskDes[i] = fixBaseTaskDes(baseTaskDes[i]);
                setTaskStr(i, isStart);
                taskDesLabelArr[i].text = taskDesArr[i];
            }
        }
        else//show single task
        {
            showNotConcurrentTask(controler.so_mission.allTask.nowMissionIndex, isStart);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }


    public void setTaskStr(int i, bool isStart)
    {
        // Builds "text:count/target" for slot i by mission type; a finished objective is wrapped
        // in [FFFF00] and [-], NGUI color tags that turn it yellow. Each pickup kind below reads
        // taskAllData.coinCount against collecInstance.num; a pickup id not listed leaves the
        // slot's text as it was and records no change.
        if (controler.so_mission.allTask.missionType[i] == SO_Task.TASK_TYPE.COLLECT)
        {
            SO_Task.CollectTask collecInstance = controler.so_mission.collectTask;

            if (collecInstance.id == Picker.TYPE.coin)
            {
                if (controler.so_mission.taskAllData.coinCount == collecInstance.num)
                {
                    taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + controler.so_mission.taskAllData.coinCount + "/" + collecInstance.num + "[-]";
                }
                else
                {
                    taskDesArr[i] = baseTaskDes[i] + ":" + controler.so_mission.taskAllData.coinCount + "/" + collecInstance.num;
                }
                getTaskChangeIndex(i,controler.so_mission.taskAllData.coinCount, isStart);
            }
            else if (collecInstance.id == Picker.TYPE.oilBox)
            {
                if (controler.so_mission.taskAllData.coinCount == collecInstance.num)
                {
                    taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + controler.so_mission.taskAllData.coinCount + "/" + collecInstance.num + "[-]";
                }
                else
                {
                    taskDesArr[i] = baseTaskDes[i] + ":" + controler.so_mission.taskAllData.coinCount + "/" + collecInstance.num;
                }
                getTaskChangeIndex(i,controler.so_mission.taskAllData.coinCount, isStart);
            }
            else if (collecInstance.id == Picker.TYPE.message)
            {
                if (controler.so_mission.taskAllData.coinCount == collecInstance.num)
                {
                    taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + controler.so_mission.taskAllData.coinCount + "/" + collecInstance.num + "[-]";
                }
                else
                {
                    taskDesArr[i] = baseTaskDes[i] + ":" + controler.so_mission.taskAllData.coinCount + "/" + collecInstance.num;
                }
                getTaskChangeIndex(i,controler.so_mission.taskAllData.coinCount, isStart);
            }
            else if (collecInstance.id == Picker.TYPE.smallChip)
            {
                if (controler.so_mission.taskAllData.coinCount == collecInstance.num)
                {
                    taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + controler.so_mission.taskAllData.coinCount + "/" + collecInstance.num + "[-]";
                }
                else
                {
                    taskDesArr[i] = baseTaskDes[i] + ":" + controler.so_mission.taskAllData.coinCount + "/" + collecInstance.num;
                }
                getTaskChangeIndex(i,controler.so_mission.taskAllData.coinCount, isStart);
            }
        }
        else if (controler.so_mission.allTask.missionType[i] == SO_Task.TASK_TYPE.TARGET_PLACE)
        {
            // The target is the number of place ids in the matched place task, and progress comes
            // from the mission object.
            int placeTaskIndex = controler.so_mission.getThisTaskToAimPlaceTaskCount(i);
            int number = controler.so_mission.targetPlaceTaskList[placeTaskIndex].placeId.Count;
            int count = controler.so_mission.getSingleTaskProgress(controler.so_mission.targetPlaceTaskList[placeTaskIndex]);
            if (count == number)
            {
                taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + count + "/" + number + "[-]";
            }
            else
            {
                taskDesArr[i] = baseTaskDes[i] + ":" + (count) + "/" + number;
            }
            getTaskChangeIndex(i,count, isStart);
        }
        else if (controler.so_mission.allTask.missionType[i] == SO_Task.TASK_TYPE.DIE_ALL_NUMBER)
        {
            int count = controler.so_mission.getSingleTaskProgress(controler.so_mission.dieAllTask);
            // Clamps progress to the target, so 12 kills of 10 show as the highlighted 10/10.
            if (count >= controler.so_mission.dieAllTask.number)
            {
                count = controler.so_mission.dieAllTask.number;
            }

            if (count == controler.so_mission.dieAllTask.number)
            {
                taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + count + "/" + controler.so_mission.dieAllTask.number + "[-]";
            }
            else
            {
                taskDesArr[i] = baseTaskDes[i] + ":" + count + "/" + controler.so_mission.dieAllTask.number;
            }
            getTaskChangeIndex(i, count, isStart);

        }
        else if (controler.so_mission.allTask.missionType[i] == SO_Task.TASK_TYPE.DIE_TARGET)
        {
            int index = controler.so_mission.getThisTaskToDieAimtTaskCount(i);
            int number = controler.so_mission.dieAimTaskList[index].number;
            int count = controler.so_mission.getSingleTaskProgress(controler.so_mission.dieAimTaskList[index]);
            // Same clamp for a target-kill task found through its slot-to-list mapping.
            if (number <= count)
            {
                count = number;
            }
            if (number == count)
            {
                taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + count + "/" + number + "[-]";
            }
            else
            {
                taskDesArr[i] = baseTaskDes[i] + ":" + count + "/" + number;
            }
            getTaskChangeIndex(i, count, isStart);

        }
        else if (controler.so_mission.allTask.missionType[i] == SO_Task.TASK_TYPE.PROTECT)
        {
            // Shows what is left rather than progress: target 5 with count 2 reads 3/5, and count
            // equal to target reads a highlighted 0/5. getTaskChangeIndex still gets the raw
            // count.
            int number = controler.so_mission.protectAimTask.number;
            int count = controler.so_mission.getSingleTaskProgress(controler.so_mission.protectAimTask);

            if (number == count)
            {
                taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + 0 + "/" + number + "[-]";
            }
            else
            {
                taskDesArr[i] = baseTaskDes[i] + ":" + (number - count) + "/" + number;
            }
            getTaskChangeIndex(i, count, isStart);

        }
        else if (controler.so_mission.allTask.missionType[i] == SO_Task.TASK_TYPE.CONVOY_PROTECT_GROUNP)
        {
            int number = controler.so_mission.convoyGrounpTask.number;
            int count = controler.so_mission.getSingleTaskProgress(controler.so_mission.convoyGrounpTask);

            // A friendly convoy counts down like a protect task; otherwise the counter rises from
            // 0 toward the target.
            if (SO_Task.instance.isFriendly)
            {
                if (number == count)
                {
                    taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + 0 + "/" + number + "[-]";
                }
                else
                {
                    taskDesArr[i] = baseTaskDes[i] + ":" + (number - count) + "/" + number;
                }
            }
            else
            {
                if (number == count)
                {
                    taskDesArr[i] = "[FFFF00]" + baseTaskDes[i] + ":" + count + "/" + number + "[-]";
                }
                else
                {
                    taskDesArr[i] = baseTaskDes[i] + ":" + count + "/" + number;
                }
            }
            getTaskChangeIndex(i, count, isStart);
        }

        // Runs the teaching check after every objective update, including the first fill from
        // init.
        checkTaskTeach();

        GunshipGameLogShow.Instance.FuncShowLogic();
    }


    /// <summary>
    /// start timing 
    /// </summary>
    public void startTiming()
    {
        // Sets the countdown start only when init found a time limit.
        if (isHaveLimitTime)
        {
            startTime = Time.time;
        }
    }
    void Update()
    {
        // Counts down only while the game has started, has not ended and gameCompleteTask is 0.
        if (GunshipGameData.isGameEnd == false && GunshipGameData.gameCompleteTask == 0 && GunshipGameData.isGameStart)
        {
            checkLeftTime();
        }
    }
#endregion
}
