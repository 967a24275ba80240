/*
 * Shows the daily-task rows. init() binds the prefab's child rows once, renovate() redraws each
 * row from the loaded tasks and the saved progress and receive flags, and commonTapButton sends
 * each tap on by its button's sign. A task's prize can be claimed only while its receive flag is 0
 * and its progress has reached typePara. Claiming sets the flag, saves, grants the award and
 * redraws the page. Rows beyond the number of loaded tasks are hidden.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The daily-task page of the prize screen, in the manner of AccomplishmentUI: one row
/// (AccomplishmentUnit) of the loaded dailyMission prefab per task of DailyTaskCvsReader, with its
/// progress for today (DocFileData.dailyTaskProgress). A finished task's prize is taken with
/// the receive button (sign -(i+1)); the go button (sign i+1) leads to where the task is done.
/// The object is in the scene, so postUI and native work before the page is loaded.
/// </summary>
public class DailyTaskUI : UI_BaseLogic
{
    public static DailyTaskUI instance;

    //每日任务的单元格
    private List<AccomplishmentUnit> taskUnitList = new List<AccomplishmentUnit>();
    //每日任务父节点 (UI_Prize 读取的预设)
    private GameObject dailyTaskParentObj;
    private UI_BaseButton nguiTaskButton;
    //已领取的数量
    private int recivedCount;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    //有可以领取的每日任务
    public bool checkDailyTaskCanReceive()
    {
        var taskList = DailyTaskCvsReader.instance.dailyTaskList;
        for (int i = 0; i < taskList.Count; i++)
        {
            // Returns true as soon as any one task is claimable, for example progress 3 of 3 with
            // flag 0.
            if (DocFileData.dailyTaskReceive[i] == 0 && DocFileData.dailyTaskProgress[i] >= taskList[i].typePara)
            {
                return true;
            }
        }
        return false;
    }

    public void init()
    {
        dailyTaskParentObj = UI_Prize.instance.dailyTaskParentObj;
        taskUnitList.Clear();
        for (int i = 0; i < dailyTaskParentObj.transform.childCount; i++)
        {
            AccomplishmentUnit unit = dailyTaskParentObj.transform.GetChild(i).GetComponent<AccomplishmentUnit>();
            unit.styleIndex = i;
            taskUnitList.Add(unit);
            // Signs are offset by one so that row 0 still gets a nonzero sign: row 2's go button
            // gets 3 and its receive button -3. commonTapButton undoes this offset.
            initButton(unit.takeOnce, ref nguiTaskButton, i + 1);
            initButton(unit.receive, ref nguiTaskButton, -(i + 1));
        }
        // The rows stay hidden until renovate() opens the page.
        NGUITools.SetActive(dailyTaskParentObj, false);
    }

    public void renovate()
    {
        renovate(true);
    }

    //刷新, isInDailyTask 为 false 时是刚进入本页
    public void renovate(bool isInDailyTask)
    {
        if (!isInDailyTask)
        {
            // On entering the page, the row parent's y is set so that it plus the scroll view
            // parent's current y equals orgY.
            dailyTaskParentObj.transform.localPosition = new Vector3(dailyTaskParentObj.transform.localPosition.x, UI_Prize.instance.orgY - UI_Prize.instance.scrollViewParent.transform.localPosition.y, dailyTaskParentObj.transform.localPosition.z);
        }
        NGUITools.SetActive(dailyTaskParentObj, true);
        var taskList = DailyTaskCvsReader.instance.dailyTaskList;
        // Reset here because showUnit adds one for each received task, and the header label shows
        // that total.
        recivedCount = 0;
        for (int i = 0; i < taskUnitList.Count; i++)
        {
            if (i < taskList.Count)
            {
                NGUITools.SetActive(taskUnitList[i].gameObject, true);
                showUnit(taskUnitList[i], i);
            }
            else
            {
                NGUITools.SetActive(taskUnitList[i].gameObject, false);
            }
        }
        // Runs after the rows are redrawn, so the hint matches the flags just shown.
        postUI();
        // NGUI colour tags show the received count in yellow, for example "Daily task:" then 1 of
        // 4.
        UI_Prize.instance.commonDesSignLabel.text = "Daily task:[FFFF00]" + recivedCount + "[-]/" + taskList.Count;
        UI_Prize.instance.commonDesSignLeftLabel.text = string.Empty;
    }

    private void showUnit(AccomplishmentUnit unit, int index)
    {
        var task = DailyTaskCvsReader.instance.dailyTaskList[index];
        // Capped at typePara, so 7 seconds against a 5-second target shows 5/5 and pro becomes 1.
        int progress = Mathf.Min(DocFileData.dailyTaskProgress[index], task.typePara);
        bool isReceived = DocFileData.dailyTaskReceive[index] != 0;

        unit.description.text = task.destribe;
        unit.prizeStyle.spriteName = UI_Main.instance.getPrizeSpringName(task.awardIndex, task.awardType);
        ExchangePixelUnit pixUnit = unit.prizeStyle.GetComponent<ExchangePixelUnit>();
        if (pixUnit == null)
        {
            pixUnit = unit.prizeStyle.gameObject.AddComponent<ExchangePixelUnit>();
        }
        pixUnit.change(UI_Main.instance.prizeAtlas, 30, 0.5f, ref unit.prizeStyleLight, task.awardIndex, task.awardType);
        unit.prizeCount.text = task.awardCount + string.Empty;
        unit.progressLabel.text = "[FFFF00]" + progress + "[-]/" + task.typePara;
        unit.pro = (float)progress / task.typePara;
        // The full bar is 236 scaled by ngui_scale_vec.x/1280. With scale 1280 and pro 0.5 the
        // width is 118.
        unit.progressSuface.width = (int)(236 * GunshipGameData.ngui_scale_vec.x / 1280f * unit.pro);

        // A row is in one of three states. Claimable shows the receive button. Unfinished shows
        // the go button. Received shows only receivedSign.
        bool canReceive = !isReceived && unit.pro >= 1f;
        NGUITools.SetActive(unit.backgroundReadyReceived, canReceive);
        NGUITools.SetActive(unit.receive, canReceive);
        NGUITools.SetActive(unit.receiveLabel, canReceive);
        NGUITools.SetActive(unit.backgroundNoReceived, !canReceive);
        NGUITools.SetActive(unit.takeOnce, !canReceive && !isReceived);
        NGUITools.SetActive(unit.takeLabel, !canReceive && !isReceived);
        NGUITools.SetActive(unit.receivedSign, isReceived);
        if (isReceived)
        {
            recivedCount++;
        }
    }

    //离开本页
    public void native()
    {
        // dailyTaskParentObj is only set by init(), so a call before init() does nothing.
        if (dailyTaskParentObj != null)
        {
            NGUITools.SetActive(dailyTaskParentObj, false);
        }
    }

    //奖励页的可领取提示
    public void postUI()
    {
        NGUITools.SetActive(UI_Prize.instance.daily_can_recive, checkDailyTaskCanReceive());
    }

    public override void commonTapButton(UI_BaseButton obj)
    {
        // A negative sign means a receive button: sign -3 gives index 2.
        if (obj.sign < 0)
        {
            obj.getPressPostion();
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.NOTIFY_ACH_DAILY);
            receiveTaskPrize(-obj.sign - 1, obj.fingerId);
        }
        else
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            // A positive sign means a go button: sign 3 gives index 2.
            goTask(obj.sign - 1);
        }
    }

    //领取完成的每日任务奖励
    public void receiveTaskPrize(int index, int fingerId)
    {
        var task = DailyTaskCvsReader.instance.dailyTaskList[index];
        // The claim condition is checked again here, so a tap on a task already received or not
        // yet finished does nothing. The flag is written and saved before setAward runs.
        if (DocFileData.dailyTaskReceive[index] == 0 && DocFileData.dailyTaskProgress[index] >= task.typePara)
        {
            DocFileData.dailyTaskReceive[index] = 1;
            DocFileData.save();
            UI_Main.instance.setAward(task.awardIndex, task.awardType, task.awardCount, false, fingerId);
            renovate();
        }
    }

    //前往完成任务的界面
    public void goTask(int index)
    {
        // The prize screen is closed first. PLAY_TIME and SUCCESS_IN_MISSION both fall to the
        // default and open battle.
        UI_Prize.instance.unShow();
        switch (DailyTaskCvsReader.instance.dailyTaskList[index].type)
        {
            case DailyTaskCvsReader.Task_TYPE.LEVEL_UP_WEAPON:
                UI_Main.instance.upgrade();
                break;
            case DailyTaskCvsReader.Task_TYPE.CHALLENGE_IN_BOSS:
                UI_Main.instance.show();
                UI_Main.instance.boss();
                break;
            default:
                UI_Main.instance.battle();
                break;
        }
    }
}
