using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The month's sign-in page of the prize screen. Each day of MonthClockCvsReader's list is a cell
/// cloned from one of UI_Prize's three templates (already received, today's to receive, still to
/// come; each with a SlotInfoUnit for its prize) and laid out seven to a row. One day's prize can
/// be taken a day; DocFileData keeps how many were taken this month and the day of the last.
/// The object is in the scene, so the check and the badge work before the page is open.
/// </summary>
public class UI_MonthSign : UI_BaseLogic
{
    public static UI_MonthSign instance;

    //每行的天数与单元格间距
    public int rowCount = 7;
    public float cellWidth = 120f;
    public float cellHeight = 120f;

    private List<GameObject> signUnitList = new List<GameObject>();
    private UI_BaseButton nguiSignButton;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// One sign-in a day, up to the month's list: DocFileData keeps the day of the last one.
    /// checkRenovateMonthSign starts the count again each month.
    /// </summary>
    public bool checkMonthSignCanRecive()
    {
        return DocFileData.monthSignCount < MonthClockCvsReader.instance.signList.Count
            && DocFileData.monthSignDay != today();
    }

    //今天, 从 1970 年起的天数
    private static int today()
    {
        return (int)(All_Powerful_Func.getNowTime().Date - new System.DateTime(1970, 1, 1)).TotalDays;
    }

    //模板只作复制用
    public void init()
    {
        NGUITools.SetActive(UI_Prize.instance.dailySignNormalUnit, false);
        NGUITools.SetActive(UI_Prize.instance.dailySignReciveUnit, false);
        NGUITools.SetActive(UI_Prize.instance.dailySignHaveReciveUnit, false);
        NGUITools.SetActive(UI_Prize.instance.dailySignParentObj, false);
    }

    //刷新, isInSign 为 false 时是刚进入本页, 列表回到顶部
    public void refresh(bool isInSign)
    {
        GameObject parentObj = UI_Prize.instance.dailySignParentObj;
        if (!isInSign)
        {
            parentObj.transform.localPosition = new Vector3(parentObj.transform.localPosition.x, UI_Prize.instance.orgY - UI_Prize.instance.scrollViewParent.transform.localPosition.y, parentObj.transform.localPosition.z);
        }
        NGUITools.SetActive(parentObj, true);
        for (int i = 0; i < signUnitList.Count; i++)
        {
            Destroy(signUnitList[i]);
        }
        signUnitList.Clear();

        var signList = MonthClockCvsReader.instance.signList;
        bool canRecive = checkMonthSignCanRecive();
        Vector3 orgPos = UI_Prize.instance.dailySignNormalUnit.transform.localPosition;
        for (int i = 0; i < signList.Count; i++)
        {
            GameObject template = UI_Prize.instance.dailySignNormalUnit;
            if (i < DocFileData.monthSignCount)
            {
                template = UI_Prize.instance.dailySignHaveReciveUnit;
            }
            else if (i == DocFileData.monthSignCount && canRecive)
            {
                template = UI_Prize.instance.dailySignReciveUnit;
            }
            GameObject unitObj = Instantiate(template) as GameObject;
            unitObj.transform.parent = template.transform.parent;
            unitObj.transform.localScale = template.transform.localScale;
            unitObj.transform.localPosition = orgPos + new Vector3((i % rowCount) * cellWidth, -(i / rowCount) * cellHeight, 0f);
            NGUITools.SetActive(unitObj, true);
            signUnitList.Add(unitObj);

            SlotInfoUnit unit = unitObj.GetComponent<SlotInfoUnit>();
            unit.prizeType.spriteName = UI_Main.instance.getPrizeSpringName(signList[i].awardIndex, signList[i].awardType);
            ExchangePixelUnit pixUnit = unit.prizeType.GetComponent<ExchangePixelUnit>();
            if (pixUnit == null)
            {
                pixUnit = unit.prizeType.gameObject.AddComponent<ExchangePixelUnit>();
            }
            pixUnit.change(UI_Main.instance.prizeAtlas, 30, 0.5f, ref unit.prizeTypeLight, signList[i].awardIndex, signList[i].awardType);
            unit.prizeCount.text = "x" + signList[i].awardCount;
            if (template == UI_Prize.instance.dailySignReciveUnit)
            {
                initButton(unitObj, ref nguiSignButton, i);
            }
        }

        UI_Prize.instance.commonDesSignLabel.text = "Sign in:[FFFF00]" + DocFileData.monthSignCount + "[-]/" + signList.Count;
        UI_Prize.instance.commonDesSignLeftLabel.text = canRecive ? string.Empty : "Come back tomorrow";
        notifyUI();
    }

    //离开本页
    public void native()
    {
        if (UI_Prize.instance != null)
        {
            NGUITools.SetActive(UI_Prize.instance.dailySignParentObj, false);
        }
    }

    //奖励页的可领取提示
    public void notifyUI()
    {
        NGUITools.SetActive(UI_Prize.instance.month_can_recive, checkMonthSignCanRecive());
    }

    //点击今天的单元格领取
    public override void commonTapButton(UI_BaseButton obj)
    {
        if (obj.sign == DocFileData.monthSignCount && checkMonthSignCanRecive())
        {
            obj.getPressPostion();
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.NOTIFY_ACH_DAILY);
            var sign = MonthClockCvsReader.instance.signList[obj.sign];
            DocFileData.monthSignCount++;
            DocFileData.monthSignDay = today();
            DocFileData.save();
            UI_Main.instance.setAward(sign.awardIndex, sign.awardType, sign.awardCount, false, obj.fingerId);
            refresh(true);
        }
    }
}
