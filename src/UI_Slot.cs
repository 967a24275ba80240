/*
 * Lays out the prize cells and wires the start button in startInit, then renovate and setNative
 * show and hide the page. A tap spends and saves the free spin, then startSlot draws the result
 * and counts the light's steps. Update moves the light one cell per step and gives the prize where
 * it stops. isStart locks the button, keeps the page active and answers slotIsNotStart.
 */
using UnityEngine;

/// <summary>
/// The slot machine page of the prize screen (prefab NGUI/Logic/Slot). Its cells (SlotInfoUnit)
/// show SO_SlotCvsReader's prizes; the start button spends the day's free spin
/// (DocFileData.isSlotHaveTime == 1), and a light runs round the cells, slowing down, to stop on
/// a prize drawn by the table's rates, which is then given. While it runs slotIsNotStart is false
/// and UI_Prize takes no taps.
/// </summary>
public class UI_Slot : UI_BaseLogic
{
    public static UI_Slot instance;

    public GameObject startButton;
    //剩余次数的提示
    public UILabel slotTimeLabel;
    //至少转的圈数与每格的时间
    public int roundCount = 3;
    public float stepTime = 0.05f;

    private SlotInfoUnit[] slotUnitArr;
    private UI_BaseButton nguiStartButton;
    private bool isStart;
    private int nowIndex;
    private int leftStep;
    private float nextStepTime;

    // Public and callable twice: UI_Prize calls it right after Instantiate.
    public void Awake()
    {
        // Only the first call sets instance, so a later copy never replaces it.
        if (instance == null)
        {
            instance = this;
        }
    }

    public bool slotIsNotStart()
    {
        return !isStart;
    }

    public void startInit()
    {
        slotUnitArr = GetComponentsInChildren<SlotInfoUnit>();
        var slotList = SO_SlotCvsReader.instance.slotList;
        for (int i = 0; i < slotUnitArr.Length; i++)
        {
            SlotInfoUnit unit = slotUnitArr[i];
            // Cells beyond the table wrap round: with 8 cells and 6 prizes, cells 6 and 7 show
            // prizes 0 and 1.
            var prize = slotList[i % slotList.Count];
            unit.prizeType.spriteName = UI_Main.instance.getPrizeSpringName(prize.awardIndex, prize.awardType);
            ExchangePixelUnit pixUnit = unit.prizeType.GetComponent<ExchangePixelUnit>();
            // The component is added only when missing, so calling startInit again does not stack
            // copies.
            if (pixUnit == null)
            {
                pixUnit = unit.prizeType.gameObject.AddComponent<ExchangePixelUnit>();
            }
            pixUnit.change(UI_Main.instance.prizeAtlas, 30, 0.5f, ref unit.prizeTypeLight, prize.awardIndex, prize.awardType);
            unit.prizeCount.text = "x" + prize.awardCount;
        }
        initButton(startButton, ref nguiStartButton, 0);
    }

    //刷新, isInSlot 为 false 时是刚进入本页, 灯回到第一格
    public void renovate(bool isInSlot)
    {
        NGUITools.SetActive(gameObject, true);
        if (!isInSlot && !isStart)
        {
            nowIndex = 0;
        }
        // Index -1 matches no cell, so every prize description is hidden and only the light shows.
        showLight(-1);
        slotTimeLabel.text = DocFileData.isSlotHaveTime == 1 ? "Free spin: 1" : "Come back tomorrow";
        UI_Prize.instance.slotPostUI();
    }

    //离开本页
    public void setNative()
    {
        if (!isStart)
        {
            // While spinning the page stays active, because Unity runs Update only on active
            // objects and the prize is given from Update.
            NGUITools.SetActive(gameObject, false);
        }
    }

    public override void commonTapButton(UI_BaseButton obj)
    {
        if (obj.sign == 0 && !isStart)
        {
            if (DocFileData.isSlotHaveTime == 1)
            {
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                // The spin is spent and saved before the spin starts.
                DocFileData.isSlotHaveTime = 0;
                DocFileData.save();
                startSlot();
            }
            else
            {
                UI_OneItem.instance.showEasyTipsItem("No free spin left, come back tomorrow.");
            }
        }
    }

    //按概率选出结果, 灯至少转 roundCount 圈后停在结果上
    private void startSlot()
    {
        var slotList = SO_SlotCvsReader.instance.slotList;
        int count = Mathf.Min(slotUnitArr.Length, slotList.Count);
        int allRate = 0;
        for (int i = 0; i < count; i++)
        {
            allRate += slotList[i].rate;
        }
        // Weighted draw: rates 50, 30, 20 give allRate 100; a roll of 65 passes cell 0 (65 - 50 =
        // 15) and stops at cell 1. The last cell takes whatever remains.
        int roll = Random.Range(0, allRate);
        int endIndex = 0;
        while (endIndex < count - 1 && roll >= slotList[endIndex].rate)
        {
            roll -= slotList[endIndex].rate;
            endIndex++;
        }
        // With 8 cells, nowIndex 6 and endIndex 1: 3 * 8 + (1 - 6 + 8) % 8 = 27 steps, and (6 +
        // 27) % 8 = 1 lands on the result.
        leftStep = roundCount * slotUnitArr.Length + (endIndex - nowIndex + slotUnitArr.Length) % slotUnitArr.Length;
        isStart = true;
        // Real time, so the spin keeps going while time scale is zero.
        nextStepTime = Time.realtimeSinceStartup + stepTime;
        slotTimeLabel.text = "Come back tomorrow";
        UI_Prize.instance.slotPostUI();
    }

    private void showLight(int prizeIndex)
    {
        for (int i = 0; i < slotUnitArr.Length; i++)
        {
            NGUITools.SetActive(slotUnitArr[i].shineGo, i == nowIndex);
            NGUITools.SetActive(slotUnitArr[i].describe, i == prizeIndex);
        }
    }

    void Update()
    {
        if (!isStart || Time.realtimeSinceStartup < nextStepTime)
        {
            return;
        }
        nowIndex = (nowIndex + 1) % slotUnitArr.Length;
        leftStep--;
        //最后一圈逐格变慢
        nextStepTime = Time.realtimeSinceStartup + stepTime * (1f + Mathf.Max(0, slotUnitArr.Length - leftStep));
        if (leftStep > 0)
        {
            showLight(-1);
            return;
        }
        isStart = false;
        showLight(nowIndex);
        // The light stopped on endIndex, which is below the table's count, so this is the drawn
        // prize.
        var prize = SO_SlotCvsReader.instance.slotList[nowIndex];
        UI_Main.instance.setAward(prize.awardIndex, prize.awardType, prize.awardCount, true, -1);
    }
}
