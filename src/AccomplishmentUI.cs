/*
 * Drives the achievement list inside the prize panel. init binds each child cell and tags its
 * three buttons with signed codes, and commonTapButton decodes those codes to show a reward tip,
 * claim a reward or jump to another screen. renovate redraws every cell from the per-type stage
 * and progress arrays in DocFileData and the stage tables from AccomplishmentCvsReader. It then
 * bubble-sorts the cells by progress, swapping their positions and anchor offsets. recivedCount is
 * reset and recounted on each refresh and feeds the completed-count label, and init must run after
 * UI_Prize.instance is ready because it copies the parent object and scroll view from there.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

/// <summary>
/// 成就系统
/// </summary>
public class AccomplishmentUI : UI_BaseLogic
{
    /// <summary>
    /// 成就父节点
    /// </summary>
    [FormerlySerializedAs("achievementParentObj")]
    public GameObject accomplishmentParentObj;
    /// <summary>
    /// 滚动面板
    /// </summary>
    public UIScrollView scrollView;

    /// <summary>
    /// 单元格数组
    /// </summary>
    [FormerlySerializedAs("achievementArray")]
    public AccomplishmentUnit[] accomplishmentArray = new AccomplishmentUnit[DocFileData.ACCOMPLISHMENT_TYPE_COUNT];

    /// <summary>
    /// 普通物体数组
    /// </summary>
    private UI_BaseButton[] nguiAchievementGo = new UI_BaseButton[DocFileData.ACCOMPLISHMENT_TYPE_COUNT];
    /// <summary>
    /// 领取物体数组
    /// </summary>
    private UI_BaseButton[] nguiAchievementRec = new UI_BaseButton[DocFileData.ACCOMPLISHMENT_TYPE_COUNT];

    /// <summary>
    /// 正常的物体
    /// </summary>
    public GameObject normalUnit;
    /// <summary>
    /// 可领取物体
    /// </summary>
    public GameObject reciveUnit;
    /// <summary>
    /// 已领取物体
    /// </summary>
    public GameObject haveReciveUnit;

    /// <summary>
    /// 总计完成数量
    /// </summary>
    [FormerlySerializedAs("completeCount")]
    public int recivedCount = 0;

    /// <summary>
    /// 单例
    /// </summary>
    public static AccomplishmentUI instance;

    /// <summary>
    /// Only the first instance becomes the singleton; a later one leaves instance pointing at the
    /// first.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// 检查成就可否领取
    /// </summary>
    /// <returns>可否领取</returns>
    public bool examineAccomCanRecive()
    {
        // Returns true at the first type whose current stage still exists and whose progress meets
        // that stage's target; types past their last stage are skipped, so when every type is
        // finished the result is false.
        for (int i = 0; i < DocFileData.ACCOMPLISHMENT_TYPE_COUNT; i++)
        {
            List<AccomplishmentCvsReader.Accplishment> tempList = AccomplishmentCvsReader.instance.getAccomList(i);
            int index = i;
            if (DocFileData.accomplishmentStage[index] < tempList.Count)
            {
                // The stage value indexes the list directly: stage 2 on a three-entry list reads
                // the third entry, while stage 3 falls outside and counts as finished.
                AccomplishmentCvsReader.Accplishment accom = tempList[DocFileData.accomplishmentStage[index]];
                if (DocFileData.accomplishmentProgressData[index] >= accom.typePara)
                {
                    return true;
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return false;
    }

    public override void commonDragButton(UI_BaseButton obj)
    {
        // Drag, press and scroll input reach the scroll view only while the list parent is active.
        if (NGUITools.GetActive(this.accomplishmentParentObj))
        {
            this.scrollView.Drag();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public override void commonPressButton(UI_BaseButton obj)
    {
        if (NGUITools.GetActive(this.accomplishmentParentObj))
        {
            this.scrollView.Press(obj.isPress);
        }
    }

    public override void commonScrollButton(UI_BaseButton obj, float delta)
    {
        if (NGUITools.GetActive(this.accomplishmentParentObj))
        {
            this.scrollView.Scroll(delta);
        }
    }

    public override void commonTapButton(UI_BaseButton obj)
    {
        obj.getPressPostion();
        // The sign set in init encodes both the action and the cell: 100 + i opens the reward tip,
        // -(i + 1) claims and i + 1 jumps. For i = 2 the signs are 102, -3 and 3, and each branch
        // below turns them back into 2.
        if (obj.sign >= 100)
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            showAccomType(obj.sign - 100);
        }
        else if (obj.sign < 0)
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.NOTIFY_ACH_DAILY);
            // The touching finger id is passed on to setAward along with the reward.
            reciveAccomPrize(-obj.sign - 1, obj.fingerId);
        }
        else
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            goAccomPrize(obj.sign - 1);
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 显示成就某一项
    /// </summary>
    /// <param name="index">index</param>
    public void showAccomType(int index)
    {
        UI_OneItem.DestribeItem des = new UI_OneItem.DestribeItem();
        List<AccomplishmentCvsReader.Accplishment> tempList = AccomplishmentCvsReader.instance.getAccomList(index);
        AccomplishmentCvsReader.Accplishment accom = null;

        // After the last stage the tip shows the final entry's reward instead of indexing past the
        // list.
        if (DocFileData.accomplishmentStage[index] < tempList.Count)
        {
            accom = tempList[DocFileData.accomplishmentStage[index]];
        }
        else
        {
            accom = tempList[tempList.Count - 1];
        }

        // Every tip field comes from a UI_Main lookup keyed by the entry's award index and award
        // type.
        des.itemSprite = UI_Main.instance.getPrizeSpringName(accom.awardIndex, accom.awardType);
        des.itemName = UI_Main.instance.getPrizeName(accom.awardIndex, accom.awardType);
        des.itemCount = UI_Main.instance.getPrizeCount(accom.awardIndex, accom.awardType);
        des.itemDes = UI_Main.instance.getPrizeDes(accom.awardIndex, accom.awardType);
        des.itemIndex = accom.awardIndex;
        des.itemType = accom.awardType;
        UI_OneItem.instance.showTipsItem(des, UI_OneItem.TIPS_STATE.other);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 显示一个单元格
    /// </summary>
    /// <param name="unit">单元格</param>
    /// <param name="achList">某一类成就</param>
    /// <param name="typeIndex">index</param>
    private void showUnit(AccomplishmentUnit unit, List<AccomplishmentCvsReader.Accplishment> achList, int typeIndex)
    {

        // A type below its final stage shows the entry at its stage with live progress; otherwise
        // the else branch shows the last entry as fully claimed.
        if (DocFileData.accomplishmentStage[typeIndex] < achList.Count)
        {//如果还没有达到最高级      
            AccomplishmentCvsReader.Accplishment accom = achList[DocFileData.accomplishmentStage[typeIndex]];
            unit.description.text = accom.destribe;
            unit.prizeStyle.spriteName = UI_Main.instance.getPrizeSpringName(accom.awardIndex, accom.awardType);

            //挂上光效动态变化的体
            ExchangePixelUnit pixUnit = unit.prizeStyle.GetComponent<ExchangePixelUnit>();
            // The light-effect component is added on the first refresh and reused on later ones.
            if (pixUnit == null)
            {
                pixUnit = unit.prizeStyle.gameObject.AddComponent<ExchangePixelUnit>();
            }
            pixUnit.change(UI_Main.instance.prizeAtlas, 30, 0.5f, ref unit.prizeStyleLight, accom.awardIndex, accom.awardType);

            unit.prizeCount.text = accom.awardCount + "";
            // The current value is wrapped in NGUI colour markup and followed by the target, e.g.
            // 30/50.
            unit.progressLabel.text = "[FFFF00]" + DocFileData.accomplishmentProgressData[typeIndex] + "[-]/" + accom.typePara;
            // When the target is at least 100000 and progress at least 10000, the label's x scale
            // is reset to LabelCorrect.startScaleX, which requires a LabelCorrect on the label
            // object.
            if (accom.typePara >= 100000 && DocFileData.accomplishmentProgressData[typeIndex] >= 10000)
            {
                LabelCorrect correct = unit.progressLabel.gameObject.GetComponent<LabelCorrect>();
                unit.progressLabel.transform.localScale = new Vector3(correct.startScaleX, unit.progressLabel.transform.localScale.y, unit.progressLabel.transform.localScale.z);
            }
            // Float division gives the fill ratio, capped at 1; reaching the cap also calls
            // DocFileData.haveCompleteAccom, and it does so on every refresh where the target is
            // met.
            unit.pro = (float)DocFileData.accomplishmentProgressData[typeIndex] / accom.typePara;
            if (unit.pro >= 1)
            {
                unit.pro = 1.0f;
                DocFileData.haveCompleteAccom();
            }
            // Bar width scales with the screen x factor: with ngui_scale_vec.x = 1280 and pro =
            // 0.6 the width is 236 * 0.6 = 141.6, truncated to 141.
            unit.progressSuface.width = (int)(236 * GunshipGameData.ngui_scale_vec.x / 1280f * unit.pro);

            // When the target is met, the go button and its background give way to the claim
            // button and ready background, whose enabled anchors are then shifted by the current
            // scroll offset.
            if (unit.pro >= 1)
            {
                NGUITools.SetActive(unit.backgroundNoReceived, false);
                NGUITools.SetActive(unit.takeOnce, false);
                NGUITools.SetActive(unit.takeLabel, false);
                NGUITools.SetActive(unit.backgroundReadyReceived, true);
                NGUITools.SetActive(unit.receive, true);
                NGUITools.SetActive(unit.receiveLabel, true);
                setAnthor(unit.backgroundReadyReceived);
                setAnthor(unit.receive);
                setAnthor(unit.receiveLabel);

                // The prize panel's draw calls are rebuilt after the claim widgets are switched
                // on.
                UI_Prize.instance.PrizePanel.RebuildAllDrawCalls();
            }
            else
            {
                NGUITools.SetActive(unit.backgroundReadyReceived, false);
                NGUITools.SetActive(unit.receive, false);
                NGUITools.SetActive(unit.receiveLabel, false);
                NGUITools.SetActive(unit.backgroundNoReceived, true);
                NGUITools.SetActive(unit.takeOnce, true);
                NGUITools.SetActive(unit.takeLabel, true);
            }

            // The received mark stays hidden until every stage of the type is done.
            NGUITools.SetActive(unit.receivedSign, false);
        }
        else
        {//如果达到了最高级 则显示最高级的内容 
            // Counts fully finished types for the label that renovate sets; renovate zeroes the
            // count before drawing.
            recivedCount++;
            AccomplishmentCvsReader.Accplishment accom = achList[achList.Count - 1];
            unit.description.text = accom.destribe;
            NGUITools.SetActive(unit.backgroundReadyReceived, false);
            NGUITools.SetActive(unit.receive, false);
            NGUITools.SetActive(unit.receiveLabel, false);
            NGUITools.SetActive(unit.takeOnce, false);
            NGUITools.SetActive(unit.takeLabel, false);
            NGUITools.SetActive(unit.backgroundNoReceived, true);
            NGUITools.SetActive(unit.receivedSign, true);
            setAnthor(unit.backgroundNoReceived);
            setAnthor(unit.receivedSign);
            // Progress reads target over target, so a finished type shows as complete.
            unit.progressLabel.text = "[FFFF00]" + accom.typePara + "[-]/" + accom.typePara;
            unit.description.text = accom.destribe;

            unit.prizeStyle.spriteName = UI_Main.instance.getPrizeSpringName(accom.awardIndex, accom.awardType);

            //挂上光效动态变化的体
            ExchangePixelUnit pixUnit = unit.prizeStyle.GetComponent<ExchangePixelUnit>();
            if (pixUnit == null)
            {
                pixUnit = unit.prizeStyle.gameObject.AddComponent<ExchangePixelUnit>();
            }
            pixUnit.change(UI_Main.instance.prizeAtlas, 30, 0.5f, ref unit.prizeStyleLight, accom.awardIndex, accom.awardType);

            unit.prizeCount.text = accom.awardCount + "";
            // Full bar width, using the same formula as above with pro = 1.
            unit.progressSuface.width = (int)(236 * GunshipGameData.ngui_scale_vec.x / 1280f);
            // A value of -1 sits below any live ratio (0 to 1), so sortUnit moves finished cells
            // to the end.
            unit.pro = -1;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 跳转至成就
    /// </summary>
    /// <param name="index">index</param>
    public void goAccomPrize(int index)
    {
        // The jump target is chosen from the type of the list's first entry; each case hides the
        // prize panel before opening the battle, shop or upgrade screen.
        switch (AccomplishmentCvsReader.instance.getAccomList(index)[0].type)
        {
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.PASS_MAP:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.KILL_ENEMY:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.KILL_TANK:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.KILL_PLANE:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.KILL_SHIP:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.KILL_BUILDING:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.USE_RESUME_HEALTH:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.USE_RESUME_WEAPON:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.USE_SUPER_WEAPON:
                UI_Prize.instance.unShow();
                UI_Main.instance.battle();
                return;

            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.BUY_PLANE:
                UI_Prize.instance.unShow();
                UI_Main.instance.shop();
                return;
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.KILL_BOSS:
                UI_Prize.instance.unShow();
                UI_Main.instance.battle();
                return;
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.PLAY_GAME_DAY:
                UI_Prize.instance.unShow();
                UI_Main.instance.battle();
                return;

            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.WEAPON_LEVEL_UP_COUNT:
            case AccomplishmentCvsReader.ACCPLISHMENT_TYPE.WEAPON_LEVEL_UP_FULL:
                UI_Prize.instance.unShow();
                UI_Main.instance.upgrade();
                // This case breaks rather than returns, so it reaches GameShowUpdate below. The
                // returning cases skip that call, and unlisted types do nothing but reach it.
                break;

        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        // The parent and scroll view are taken from UI_Prize, so UI_Prize.instance must be set up
        // first.
        accomplishmentParentObj = UI_Prize.instance.accomplishmentParentObj;

        // Child order gives each cell its slot i. The arrays are sized ACCOMPLISHMENT_TYPE_COUNT,
        // so the parent must not have more children than that.
        for (int i = 0; i < accomplishmentParentObj.transform.childCount; i++)
        {
            accomplishmentArray[i] = accomplishmentParentObj.transform.GetChild(i).GetComponent<AccomplishmentUnit>();
            // The go button gets i + 1, the claim button -(i + 1) and the reward sprite 100 + i;
            // commonTapButton decodes these codes.
            initButton(accomplishmentArray[i].takeOnce, ref this.nguiAchievementGo[i], i + 1);
            initButton(accomplishmentArray[i].receive, ref this.nguiAchievementRec[i], -(i + 1));
            initButton(accomplishmentArray[i].prizeStyle.gameObject, ref this.nguiAchievementRec[i], 100 + i);
        }

        scrollView = UI_Prize.instance.scrollView;

        // The list starts hidden, and renovate shows it.
        NGUITools.SetActive(accomplishmentParentObj, false);
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 置空
    /// </summary>
    public void setNative()
    {
        // The null check allows this call before init has assigned the parent.
        if (accomplishmentParentObj != null)
        {
            NGUITools.SetActive(accomplishmentParentObj, false);
        }
    }

    /// <summary>
    /// 通知界面
    /// </summary>
    public void informUI()
    {
        // The claimable badge on the prize panel follows examineAccomCanRecive.
        if (examineAccomCanRecive())
        {
            NGUITools.SetActive(UI_Prize.instance.ach_can_recive, true);
        }
        else
        {
            NGUITools.SetActive(UI_Prize.instance.ach_can_recive, false);
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 领取成就奖励
    /// </summary>
    /// <param name="index">index</param>
    public void reciveAccomPrize(int index, int fingerId)
    {
        List<AccomplishmentCvsReader.Accplishment> tempList = AccomplishmentCvsReader.instance.getAccomList(index);
        // A claim goes ahead only when the current stage exists and progress divided by its target
        // is at least 1, so 50/50 passes but 49/50 does not.
        if (DocFileData.accomplishmentStage[index] < tempList.Count)
        {
            AccomplishmentCvsReader.Accplishment accom = tempList[DocFileData.accomplishmentStage[index]];
            if ((float)DocFileData.accomplishmentProgressData[index] / accom.typePara >= 1)
            {
                // The award reads the entry at the current stage, so it is granted before
                // receiveAccom(index) is called.
                UI_Main.instance.setAward(tempList[DocFileData.accomplishmentStage[index]].awardIndex, tempList[DocFileData.accomplishmentStage[index]].awardType, tempList[DocFileData.accomplishmentStage[index]].awardCount, false, fingerId);
                DocFileData.receiveAccom(index);

                // This redraws with isInAchievement true, so the list keeps its position.
                renovate();
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Refreshes as if already inside the achievement view, which skips the repositioning.
    /// </summary>
    public void renovate()
    {
        renovate(true);
    }

    /// <summary>
    ///刷新
    /// </summary>
    public void renovate(bool isInAchievement)
    {
        // Entering from elsewhere sets the parent's y to orgY minus the scroll parent's y; for
        // example, orgY 0 and a scroll parent y of 120 give -120.
        if (!isInAchievement)
        {
            accomplishmentParentObj.transform.localPosition = new Vector3(accomplishmentParentObj.transform.localPosition.x, UI_Prize.instance.orgY - UI_Prize.instance.scrollViewParent.transform.localPosition.y, accomplishmentParentObj.transform.localPosition.z);
        }
        // The count must be zeroed before the loop: showUnit adds one per finished type, so
        // otherwise the count would grow on each refresh.
        recivedCount = 0;
        NGUITools.SetActive(accomplishmentParentObj, true);
        for (int i = 0; i < DocFileData.ACCOMPLISHMENT_TYPE_COUNT; i++)
        {
            // Each cell is drawn for its own styleIndex rather than its array slot, because
            // sorting reorders the slots.
            showUnit(accomplishmentArray[i], AccomplishmentCvsReader.instance.getAccomList(accomplishmentArray[i].styleIndex), accomplishmentArray[i].styleIndex);
        }
        // Sorting needs every cell's pro value first, and informUI afterwards re-checks the badge.
        sortUnit();
        informUI();

        UI_Prize.instance.commonDesSignLabel.text = "Achievement:[FFFF00]" + recivedCount + "[-]/" + DocFileData.ACCOMPLISHMENT_TYPE_COUNT;
        UI_Prize.instance.commonDesSignLeftLabel.text = string.Empty;
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 设置滚动离开
    /// </summary>
    /// <param name="widgetGo">父对象</param>
    private void setAnthor(GameObject widgetGo)
    {
        UIAnchor anchor = widgetGo.GetComponent<UIAnchor>();
        // Only enabled anchors are shifted; disabled ones keep their offset.
        if (anchor != null && anchor.enabled == true)
        {
            float distance = 0;
            //获得scrollView的y值
            Vector3 posVec = scrollView.transform.localPosition;
            // The scroll view's y plus the list parent's y, divided by 480, is added to the
            // existing offset. A scroll y of -100 and a parent y of 40 give -60, so
            // relativeOffset.y drops by 0.125; each call shifts the offset again.
            distance = posVec.y + accomplishmentParentObj.transform.localPosition.y;

            anchor.relativeOffset.y += distance / 480;
        }
    }

    /// <summary>
    /// 排序
    /// </summary>
    private void sortUnit()
    {
        // Bubble sort, descending by pro, with ties broken by ascending styleIndex. Pro values
        // 0.2, 1, -1 and 0.5 end up as 1, 0.5, 0.2, -1, which puts claimable cells first and
        // finished ones last.
        for (int i = 1; i < DocFileData.ACCOMPLISHMENT_TYPE_COUNT; i++)
        {
            for (int j = 0; j < DocFileData.ACCOMPLISHMENT_TYPE_COUNT - i; j++)
            {
                if (accomplishmentArray[j].pro < accomplishmentArray[j + 1].pro || (accomplishmentArray[j].pro == accomplishmentArray[j + 1].pro && accomplishmentArray[j].styleIndex > accomplishmentArray[j + 1].styleIndex))
                {
                    // Array slots and on-screen positions are swapped together, so slot order
                    // matches what is shown.
                    exchangeAccomBase(ref accomplishmentArray[j], ref accomplishmentArray[j + 1]);
                }
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 交换
    /// </summary>
    /// <param name="a">a</param>
    /// <param name="b">b</param>
    public void exchangeAccomBase(ref AccomplishmentUnit a, ref AccomplishmentUnit b)
    {
        // The ref parameters swap the caller's array slots; after this, a names the cell that was
        // b and vice versa.
        AccomplishmentUnit temp = a;
        a = b;
        b = temp;

        // aVec and bVec hold each cell's current position; each cell is about to move to the
        // other's.
        Vector3 aVec = a.transform.localPosition;
        Vector3 bVec = b.transform.localPosition;
        // Anchors are looked for only among the children of each cell's first child.
        Transform[] aArr = new Transform[a.transform.GetChild(0).childCount];
        Transform[] bArr = new Transform[b.transform.GetChild(0).childCount];
        for (int arrIndex = 0; arrIndex < aArr.Length; arrIndex++)
        {
            aArr[arrIndex] = a.transform.GetChild(0).GetChild(arrIndex);
        }

        for (int arrIndex = 0; arrIndex < bArr.Length; arrIndex++)
        {
            bArr[arrIndex] = b.transform.GetChild(0).GetChild(arrIndex);
        }

        for (int arrIndex = 0; arrIndex < aArr.Length; arrIndex++)
        {
            UIAnchor anchor = aArr[arrIndex].GetComponent<UIAnchor>();
            if (anchor != null)
            {
                // The offset for a's children uses bVec, the spot a moves to, plus the child's,
                // container's, scroll view's and parent's y, divided by 480. The anchor is then
                // enabled so the offset applies.
                float orgValue = aArr[arrIndex].localPosition.y + bVec.y + a.transform.GetChild(0).transform.localPosition.y + scrollView.transform.localPosition.y + accomplishmentParentObj.transform.localPosition.y;
                anchor.relativeOffset.y = orgValue / 480;
                anchor.enabled = true;
            }
        }
        for (int arrIndex = 0; arrIndex < bArr.Length; arrIndex++)
        {
            UIAnchor anchor = bArr[arrIndex].GetComponent<UIAnchor>();
            if (anchor != null)
            {
                float orgValue = bArr[arrIndex].localPosition.y + aVec.y + b.transform.GetChild(0).transform.localPosition.y + scrollView.transform.localPosition.y + accomplishmentParentObj.transform.localPosition.y;
                anchor.relativeOffset.y = orgValue / 480;
                anchor.enabled = true;
            }
        }

        // Positions swap last, because the anchor offsets were computed from the pre-swap values.
        a.transform.localPosition = bVec;
        b.transform.localPosition = aVec;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
