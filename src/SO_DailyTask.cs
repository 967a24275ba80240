using UnityEngine;

/// <summary>
/// Counts the day's task progress: each checkDailyTaskComplete adds one to every daily task of
/// that type that is not yet done (PLAY_TIME comes once a second of play). When a task becomes
/// done, the save is written and the menu's badges are refreshed: the prize screen's when it is
/// open, else the main menu's.
/// </summary>
public class SO_DailyTask : MonoBehaviour
{
    public static SO_DailyTask instance;

    void Awake()
    {
        instance = this;
    }

    public void checkDailyTaskComplete(DailyTaskCvsReader.Task_TYPE type)
    {
        var taskList = DailyTaskCvsReader.instance.dailyTaskList;
        bool isComplete = false;
        for (int i = 0; i < taskList.Count; i++)
        {
            if (taskList[i].type == type && DocFileData.dailyTaskProgress[i] < taskList[i].typePara)
            {
                DocFileData.dailyTaskProgress[i]++;
                if (DocFileData.dailyTaskProgress[i] >= taskList[i].typePara)
                {
                    isComplete = true;
                }
            }
        }
        if (!isComplete)
        {
            return;
        }
        //完成时保存, 进度的其余变化随下一次保存写入
        DocFileData.save();
        if (Application.loadedLevel == 1)
        {
            if (UI_Main.instance.myState == UI_Main.STATE.award)
            {
                DailyTaskUI.instance.postUI();
            }
            else if (UI_Main.instance.myState == UI_Main.STATE.main)
            {
                UI_Main.instance.postUI();
            }
        }
    }
}
