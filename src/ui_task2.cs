/*
 * Drives the mission screen: a six-page, swipeable map of 42 numbered common levels and 18 boss
 * levels, plus a description panel for the level picked. show records myState. showRightNow then
 * builds either the map or the description, after init has loaded or reused the two UI prefabs and
 * wired each button with a numeric sign. Taps, drags and releases arrive through the
 * commonTapButton, commonDragButton and commonLeaveButton overrides and are routed by sign range.
 * Page slides share moveStart, moveEnd, moveStartTime and moveAllTime: chooseLevelMove or
 * leaveMoveLevel set them, Update animates while isChooseLevelMove is true, and moveOver stores
 * the resting position. Unlock state, stars and diamonds come from DocFileData, and
 * GunshipGameData.level carries the chosen level to the other screens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class UI_Task2 : UI_BaseLogic
{
    /// <summary>
    /// Which panel showRightNow builds: chooseCommonLevel is the level map and missionDestribe is
    /// the chosen level's description.
    /// </summary>
    public enum STATE
    {
        chooseCommonLevel,
        missionDestribe,
        howToGetStar,
    }

    /// <summary>
    /// Cleared while a page slide animates and set again when it ends; the previous and next page
    /// buttons are ignored while it is false.
    /// </summary>
    public bool isCanClick = true;
    public List<GameObject> starListAni = new List<GameObject>();
    /// <summary>
    /// First boss level number. Boss levels are numbered from here while common levels start at 1,
    /// and level numbers below 101 are treated as common throughout the screen.
    /// </summary>
    private int missionbossStart = 101;
    /// <summary>
    /// Lets startInit choose the starting page only on its first call; later calls keep the page
    /// the player left.
    /// </summary>
    private bool isFirstToLevel = true;
    /// <summary>
    /// Resting x of the level map after the last finished slide; leaveMoveLevel compares the
    /// released position with it to decide the swipe direction.
    /// </summary>
    public float oldChooseLevelParentX;
    /// <summary>
    /// Set by dragMoveLevel once a drag has moved the map and cleared by moveOver, so a release
    /// only snaps pages after a real drag.
    /// </summary>
    public bool isDrag;
    /// <summary>
    /// Current map page, 0 to 5. The map rests at x = -page * ngui_scale_vec.x, so page 2 with a
    /// width of 1280 rests at -2560.
    /// </summary>
    public int chooseLevelPageIndex;
    /// <summary>
    /// True while Update is sliding the map between pages; leaveMoveLevel ignores releases during a
    /// slide.
    /// </summary>
    public bool
        isChooseLevelMove;
    /// <summary>
    /// Map x where the current slide began; together with moveEnd, moveStartTime and moveAllTime it
    /// defines the linear tween in updateChooseLeveMove.
    /// </summary>
    public float moveStart;
    /// <summary>
    /// FormerlySerializedAs lets values saved under the listed name load into the field below. This
    /// field holds the map and description widgets, and init fills it from the mission prefab.
    /// </summary>
    [FormerlySerializedAs("missionUnit")]
    public TaskInfoUnit taskInfoUnit;
    /// <summary>
    /// Second UI layer whose allLevelUIParent moves in step with the map, measured in page units
    /// instead of pixels.
    /// </summary>
    [FormerlySerializedAs("missionGuiUnit")]
    public TaskUIInfoUnit taskGuiUnit;
    /// <summary>
    /// Parent that init attaches the mission prefab instance to.
    /// </summary>
    [FormerlySerializedAs("missionParent")]
    public GameObject taskParent;
    [FormerlySerializedAs("missionUIParent")]
    public GameObject taskUIParent;
    /// <summary>
    /// Panel offering the helicopter and weapon bundle; showChooseLevel opens it when
    /// GunshipGameData.isBuyPlaneWeaponCombine is set.
    /// </summary>
    [FormerlySerializedAs("buyPlaneWeaponObj")]
    public GameObject buyWarplaneArmamentObj;
    [FormerlySerializedAs("buyPlaneWeaponButton")]
    public GameObject buyWarplaneArmamentBtn;
    [FormerlySerializedAs("buyPlaneWeaponButtonClose")]
    public GameObject buywarplaneArmamentBtnClose;
    /// <summary>
    /// True while the bundle panel is open, so back closes that panel before leaving the screen.
    /// </summary>
    [FormerlySerializedAs("isBuyPlaneWeapon")]
    public bool isBuyWarplaneArmament;

    /// <summary>
    /// One button per common level tile, wired in init with signs 10 to 51.
    /// </summary>
    private UI_BaseButton[] nguiLevelUnitButton = new UI_BaseButton[42];
    /// <summary>
    /// Buttons for the four drop slots of the description panel, wired with signs 0 to 3.
    /// </summary>
    private UI_BaseButton[] nguiMissionDestribePieceButton = new UI_BaseButton[4];
    private UI_BaseButton nguiBeforeLevelPageButton;
    private UI_BaseButton nguiDragLevelPageButton;
    private UI_BaseButton nguiHowToGet;
    private UI_BaseButton nguiMissionDestribeNextButton;
    private UI_BaseButton nguiNextLevelPageButton;
    public STATE myState;
    /// <summary>
    /// Scene-wide access point; Awake keeps the first instance that registers.
    /// </summary>
    public static UI_Task2 instance;

    /// <summary>
    /// Duration in seconds of the current slide.
    /// </summary>
    private float moveAllTime;
    /// <summary>
    /// Last direction passed to chooseLevelMove: 1 means the next page, and any other value means
    /// the previous page.
    /// </summary>
    private int moveDir;
    /// <summary>
    /// Target map x of the current slide.
    /// </summary>
    private float moveEnd;
    /// <summary>
    /// Time.time when the current slide began.
    /// </summary>
    private float moveStartTime;

    /// <summary>
    /// Only the first instance claims instance; later ones leave it unchanged.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Handles a back press. On the map, an open bundle panel is closed first and reported to
    /// PlatformCenter with the same arguments as its close button, so a second press is needed to
    /// return to the main menu. In the description panel, it hides that panel and returns to the
    /// boss view when BossOfEnemyUI reports a boss flow, and otherwise to the level map.
    /// </summary>
    public void back()
    {
        if (this.myState == STATE.chooseCommonLevel)
        {
            if (this.isBuyWarplaneArmament)
            {
                PlatformCenter.diamondSpendType(7, 0);
                this.isBuyWarplaneArmament = false;
                NGUITools.SetActive(this.buyWarplaneArmamentObj, false);
            }
            else
            {
                this.playChooseLevelAni(false);
                UI_Main.instance.show();
                UI_Main.instance.playAni(true, false);
                PlatformCenter.hideFreatureView();
            }
        }
        else
        {
            PlatformCenter.hideFreatureView();
            this.playTaskDesAni(false);
            if (BossOfEnemyUI.instance.isBoss)
            {
                BossOfEnemyUI.instance.bossDiffDisplay();
            }
            else
            {
                this.show(STATE.chooseCommonLevel);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Completes the bundle purchase: helicopter index 2 plus weapon 404, charged 380 diamonds.
    /// commonTapButton only calls this when diamondCount is at least 380. The plane is marked owned
    /// before its loadout string is edited, and the weapon is levelled before its level and clip
    /// values are read back.
    /// </summary>
    public void buyWarplaneArmament()
    {
        PlatformCenter.diamondSpendType(7, 1);
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.PLANE_BUY);
        int buyIndex = 2;
        UI_Shop.instance.buyWarplaneSetLoadArmament(buyIndex);
        DocFileData.buyWarplane(buyIndex);
        WarplaneLoadCvsReader.instance.planeDesList[buyIndex].isHavePlane = true;
        PlatformCenter.buyPlane(buyIndex);
        SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.BUY_PLANE);
        DocFileData.saveDiamond(-380);
        UI_OneItem.instance.show();
        int myWeaponIndex = 404;
        ArmamentPropertyCvsReader.ArmamentProperty weaponPro = ArmamentPropertyCvsReader.instance.getWeaponProperty(myWeaponIndex);
        DocFileData.weaponLevelUp(weaponPro.arrayIndex);
        weaponPro.level = DocFileData.weaponTypeLevel[weaponPro.arrayIndex];
        // A clip of -1 is passed through as -1. Otherwise the added ammo is capacityCount times
        // clip, for example 5 * 30 = 150.
        if (weaponPro.clip == -1)
            DocFileData.setWeaponAddClip(weaponPro.arrayIndex, -1);
        else
            DocFileData.setWeaponAddClip(weaponPro.arrayIndex, weaponPro.capacityCount * weaponPro.clip);
        // The saved clip value is read back so the cached property matches the save data.
        weaponPro.nowClip = DocFileData.weaponTypeNowClip[weaponPro.arrayIndex];
        PlatformCenter.buyWeapon(weaponPro.weaponIndex);
        // The loadout string is a separated list of weapon slots. Field 3, the fourth slot, is
        // replaced with the bought weapon, so the string needs at least four fields; five fields
        // a, b, c, d, e come back as a|b|c|404|e.
        string[] changeStr = DocFileData.planeLoadWeaponStr[buyIndex].Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
        changeStr[3] = myWeaponIndex.ToString();
        string tempStr = string.Empty;
        // The string is rebuilt by hand: each field except the last is followed by |, so no
        // trailing separator is added.
        for (int i = 0; i < changeStr.Length - 1; i++)
        {
            tempStr = tempStr + changeStr[i] + "|";
        }
        tempStr += changeStr[changeStr.Length - 1];
        DocFileData.setWarplaneLoadWeaponUpgrade(buyIndex, tempStr);
        NGUITools.SetActive(this.buyWarplaneArmamentObj, false);
        this.isBuyWarplaneArmament = false;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Refuses a drag only when the map sits exactly at an end stop and the drag points further
    /// out. That means page 0 with a positive x while the map x is exactly 0, or page 5 with a
    /// negative x while the map x is exactly -5 * width. Every other position passes, and
    /// dragMoveLevel clamps any overshoot.
    /// </summary>
    private bool checkCanDrag(float x)
    {
        if ((this.chooseLevelPageIndex == 0) && (x > 0f))
        {
            Vector3 localPosition = this.taskInfoUnit.chooseLevelParentObj.transform.localPosition;
            if (localPosition.x == 0f)
            {
                return false;
            }
        }
        if ((this.chooseLevelPageIndex == (6 - 1)) && (x < 0f))
        {
            if (this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.x ==
                (((-(6 - 1)) * GunshipGameData.ngui_scale_vec.x)))
            {
                return false;
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return true;
    }

    /// <summary>
    /// Starts a one-page slide from the page buttons. Index 1 goes to the next page and moves the
    /// map left by one width; any other value goes back and moves it right. On the first or last
    /// page in that direction nothing starts. The page index changes at once, before the slide
    /// finishes.
    /// </summary>
    public void chooseLevelMove(int index)
    {
        int count = 6;
        int dis = 1;
        float width = GunshipGameData.ngui_scale_vec.x;
        this.moveDir = index;
        if (index == 1)
        {
            if (this.chooseLevelPageIndex != (count - 1))
            {
                this.chooseLevelPageIndex++;
                this.setMoveMessage(-width * dis, false);
            }
        }
        else if (this.chooseLevelPageIndex != 0)
        {
            this.chooseLevelPageIndex--;
            this.setMoveMessage(width * dis, false);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Drags over the drag strip (sign 74) or any sign from 10 to 70, which covers the common level
    /// tiles, scroll the map. They only do so while UI_NotAllowToClick allows input, so drags
    /// during a slide's input block are ignored.
    /// </summary>
    public override void commonDragButton(UI_BaseButton obj)
    {
        if ((obj.sign == 0x4a) || ((obj.sign >= 10) && (obj.sign <= 0x46)))
        {
            if (UI_NotAllowToClick.instance.isAllow)
            {
                this.dragMoveLevel(obj.delta.x);
            }
        }
    }

    /// <summary>
    /// Releasing one of the same buttons lets leaveMoveLevel snap the map to a page, under the same
    /// input check.
    /// </summary>
    public override void commonLeaveButton(UI_BaseButton obj)
    {
        if ((obj.sign == 0x4a) || ((obj.sign >= 10) && (obj.sign <= 0x46)))
        {
            if (UI_NotAllowToClick.instance.isAllow)
            {
                this.leaveMoveLevel();
            }
        }
    }

    /// <summary>
    /// Routes a tap by sign, checking from the highest range down, so the order of the checks
    /// matters. Signs from 100 up are boss tiles, 70 to 77 are screen controls, 10 to 69 are common
    /// tiles, and anything below 10 is one of the four drop slots.
    /// </summary>
    public override void commonTapButton(UI_BaseButton obj)
    {
        if (obj.sign >= 100)
        {
            this.showBossLevelDestribe(obj.sign);
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
        }
        else if (obj.sign >= 70)
        {
            if (obj.sign == 70)
            {
                this.back();
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            }
            else if (obj.sign == 0x47)
            {
                this.upgrade();
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            }
            else if (obj.sign == 0x48)
            {
                // Page buttons do nothing while a slide is running.
                if (this.isCanClick)
                {
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_THREE);
                    this.chooseLevelMove(-1);
                }
            }
            else if (obj.sign == 0x49)
            {
                if (this.isCanClick)
                {
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_THREE);
                    this.chooseLevelMove(1);
                }
            }
            else if (obj.sign == 0x4b)
            {
                this.howToGetStarTips();
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            }
            else if (obj.sign == 0x4c)
            {
                // Only the 380-diamond price is checked here; when the player has fewer diamonds,
                // the diamond purchase panel opens instead.
                if (DocFileData.diamondCount >= 380)
                {
                    this.buyWarplaneArmament();
                }
                else
                {
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.diamond);
                }
            }
            else if (obj.sign == 0x4d)
            {
                // Closing the bundle panel reports the same spend type as back does when it closes
                // the panel.
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                NGUITools.SetActive(this.buyWarplaneArmamentObj, false);
                PlatformCenter.diamondSpendType(7, 0);
                this.isBuyWarplaneArmament = false;
            }
        }
        else if (obj.sign >= 10)
        {
            this.showLevelDestribe(obj.sign);
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
        }
        else
        {
            this.showPieceItem(obj.sign);
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Records the target state and builds it. When neither this screen nor the shared
    /// ResourceUnloadScenc cache holds the mission prefab yet, a loading circle is shown and
    /// showRightNow runs one second later through Invoke; otherwise it runs immediately.
    /// </summary>
    public void show(STATE myState)
    {
        this.myState = myState;
        if ((this.taskInfoUnit == null) && (ResourceUnloadScenc.instance.TaskUnit == null))
        {
            UI_NotAllowToClick.instance.startLoadingCircle();
            Invoke("showRightNow", 1f);
        }
        else
        {
            this.showRightNow();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Builds the level map for the current page. It positions both layers, refreshes all 42 common
    /// and 18 boss tiles and the page indicators, then either runs the tutorial or shows one
    /// pending notice and the guidance arrow. It needs init to have filled taskInfoUnit.
    /// </summary>
    public void showChooseLevel()
    {
        this.taskInfoUnit.gameObject.SetActive(true);
        NGUITools.SetActive(this.taskInfoUnit.taskChooseParentObj, true);
        this.taskGuiUnit.allLevelUIParent.SetActiveRecursively(true);
        NGUITools.SetActive(this.taskInfoUnit.lightStarUnit, false);
        NGUITools.SetActive(this.taskInfoUnit.unLightStarUnit, false);
        // The map x is -page * width while the GUI layer uses -page in page units, so both layers
        // start on the same page.
        this.taskInfoUnit.chooseLevelParentObj.transform.localPosition = new Vector3(
            (-this.chooseLevelPageIndex) * GunshipGameData.ngui_scale_vec.x,
            0f,
            0f);
        // Stored as the resting point that the next swipe is measured against.
        this.oldChooseLevelParentX = this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.x;
        this.taskGuiUnit.allLevelUIParent.transform.localPosition = new Vector3(
            (-this.chooseLevelPageIndex),
            0f,
            0f);
        All_Powerful_Func.setParentPostionToAnchor(this.taskInfoUnit.chooseLevelParentObj.transform);
        this.showLevelUnit(this.taskInfoUnit.commonLevelUnitArray, 0, 42);
        this.showLevelBossUnit(this.taskInfoUnit.bossLevelUnitArray, 0, 18);
        this.showLevelPage();
        // Until the battle UI tutorial is passed, the teaching overlay points at the newest
        // unlocked tile, index levelPass - 1, and the arrow stays hidden.
        if (!DocFileData.checkHavePassBattleUI())
        {
            NGUITools.SetActive(this.taskInfoUnit.arrowFlag, false);
            UI_Teach.instance.levelStart(this.taskInfoUnit.commonLevelUnitArray[DocFileData.levelPass - 1].mapSprite,
                DocFileData.levelPass, this.taskInfoUnit.TeachPanel);
        }
        else
        {
            PlatformCenter.showFreatureView(-1);
            // At most one notice appears per visit. The bundle offer takes priority and clears its
            // flag. Then, unless isToLift is set, a new-helicopter tip is shown, and failing that
            // a chapter-finished tip.
            if (GunshipGameData.isBuyPlaneWeaponCombine)
            {
                NGUITools.SetActive(this.buyWarplaneArmamentObj, true);
                this.isBuyWarplaneArmament = true;
                GunshipGameData.isBuyPlaneWeaponCombine = false;
            }
            else if (!GunshipGameData.isToLift)
            {
                if (DocFileData.canBuyPlane == 1)
                {
                    DocFileData.haveSeeCanbuyWarplane(DocFileData.canBuyPlaneIndex);
                    DocFileData.haveSeeLockBigMap();
                    DocFileData.haveSeeLockNewWarplane();
                    UI_OneItem.instance.showTipsItem(
                        WarplaneLoadCvsReader.instance.planeDesList[DocFileData.canBuyPlaneIndex],
                        "You can buy new helicopter!",
                        UI_OneItem.TIPS_STATE.goStore);
                }
                else if (DocFileData.lockBigMap == 1)
                {
                    DocFileData.haveSeeLockBigMap();
                    // The chapter number is levelPass / 7 in integer division, so levelPass 15
                    // gives chapter 2.
                    UI_OneItem.instance.showEasyTipsItem("Congratulation! Chapter " +
                                                         (DocFileData.levelPass / 7) +
                                                         " completed. Get more star to deblocking boss level");
                }
            }
            // A value of -1 means there is no level to point at; any other value is a common tile
            // index for the arrow.
            if (GunshipGameData.howToGetCommonLevel == -1)
            {
                NGUITools.SetActive(this.taskInfoUnit.arrowFlag, false);
            }
            else
            {
                // Unity keeps world position when a parent is assigned. The arrow is therefore
                // first placed among the tile's siblings at the tile's local position, then made a
                // child of the tile, which leaves it on the tile and moving with it.
                this.taskInfoUnit.arrowFlag.transform.parent =
                    this.taskInfoUnit.commonLevelUnitArray[GunshipGameData.howToGetCommonLevel].mapSprite.transform
                        .parent;
                this.taskInfoUnit.arrowFlag.transform.localPosition =
                    this.taskInfoUnit.commonLevelUnitArray[GunshipGameData.howToGetCommonLevel].mapSprite.transform
                        .localPosition;
                this.taskInfoUnit.arrowFlag.transform.parent =
                    this.taskInfoUnit.commonLevelUnitArray[GunshipGameData.howToGetCommonLevel].mapSprite.transform;
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Opens the description for boss tile sign - 100. Tiles map to level 101 + index / 3 + (index
    /// % 3) * 8, so index 0 is 101, 1 is 109, 2 is 117 and 4 is 110. In the editor every tile
    /// opens; otherwise only tiles below BosslevelPass_xt do, so BosslevelPass_xt 3 opens tiles 0
    /// to 2.
    /// </summary>
    public void showBossLevelDestribe(int index)
    {
        int levelIndex = index - 100;
        if (GunshipGameData.isEditor)
        {
            GunshipGameData.level = this.missionbossStart + (levelIndex / 3) + ((levelIndex % 3) * 8);
            this.playChooseLevelAni(false);
            this.show(STATE.missionDestribe);
        }
        else if (levelIndex <= (DocFileData.BosslevelPass_xt - 1))
        {
            GunshipGameData.level = this.missionbossStart + (levelIndex / 3) + ((levelIndex % 3) * 8);
            this.playChooseLevelAni(false);
            this.show(STATE.missionDestribe);
        }
        else
        {
            UI_OneItem.instance.showEasyTipsItem("Complete the previous level to unlock.");
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Opens the description for common tile sign - 10, whose level number is index + 1. Outside
    /// the editor the tile index must be below levelPass: with levelPass 5, tiles 0 to 4 (levels 1
    /// to 5) open, and tile 5 shows the unlock tip.
    /// </summary>
    public void showLevelDestribe(int index)
    {
        int levelIndex = index - 10;
        if (GunshipGameData.isEditor)
        {
            GunshipGameData.level = levelIndex + 1;
            this.playChooseLevelAni(false);
            this.show(STATE.missionDestribe);
        }
        else if (levelIndex <= (DocFileData.levelPass - 1))
        {
            GunshipGameData.level = levelIndex + 1;
            this.playChooseLevelAni(false);
            this.show(STATE.missionDestribe);
        }
        else
        {
            UI_OneItem.instance.showEasyTipsItem("Complete the previous level to unlock.");
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Lights the indicator of the current page and dims the other five. It also hides the previous
    /// button on page 0 and the next button on page 5. It runs again after every finished slide
    /// through moveOver.
    /// </summary>
    private void showLevelPage()
    {
        int i;
        for (i = 0; i < 6; i++)
        {
            if (i == this.chooseLevelPageIndex)
            {
                NGUITools.SetActive(this.taskInfoUnit.pageArray[i].lightObj, true);
                NGUITools.SetActive(this.taskInfoUnit.pageArray[i].unLightObj, false);
            }
            else
            {
                NGUITools.SetActive(this.taskInfoUnit.pageArray[i].lightObj, false);
                NGUITools.SetActive(this.taskInfoUnit.pageArray[i].unLightObj, true);
            }
        }
        if (this.chooseLevelPageIndex == 0)
        {
            NGUITools.SetActive(this.taskInfoUnit.setBeforePageButton, false);
            NGUITools.SetActive(this.taskInfoUnit.setNextPageButton, true);
        }
        else if (this.chooseLevelPageIndex == (6 - 1))
        {
            NGUITools.SetActive(this.taskInfoUnit.setBeforePageButton, true);
            NGUITools.SetActive(this.taskInfoUnit.setNextPageButton, false);
        }
        else
        {
            NGUITools.SetActive(this.taskInfoUnit.setBeforePageButton, true);
            NGUITools.SetActive(this.taskInfoUnit.setNextPageButton, true);
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Draws one boss tile, using the same level formula as showBossLevelDestribe and reading stars
    /// at level - 1. passLevel &lt; newlevel holds when levelPass - 1 is a positive multiple of 7:
    /// for levelPass 8, passLevel is 0 and newlevel is 1. The boss stars needed are 14 + 20 *
    /// bossnum, which gives 14, 34, 54 and so on.
    /// </summary>
    public void showLevelBossUnit(LevelInfoUnit unit, int bosslevel)
    {
        NGUITools.SetActive(unit.gameObject, true);
        int level = this.missionbossStart + (bosslevel / 3) + ((bosslevel % 3) * 8);
        int count = DocFileData.getLevelStarCount(level - 1);
        int passLevel = (DocFileData.levelPass - 2) / 7;
        int newlevel = (DocFileData.levelPass - 1) / 7;
        int bossnum = bosslevel / 3;
        int bossstarnum = 14 + ((bossnum * 2) * 10);
        // Tiles below the last boss reached are drawn unlocked, opaque and with stars, when the
        // player stands at a chapter start or passLevel has reached this boss's number. In that
        // case the method returns early.
        if (bosslevel < (DocFileData.BosslevelPass_xt - 1))
        {
            if ((passLevel < newlevel) || (passLevel >= bossnum))
            {
                Debug.Log("这个boss关卡显示来到这儿");
                unit.mapSprite.color = new Color(1f, 1f, 1f, 1f);
                unit.padlock.SetActive(false);
                if (bosslevel == (DocFileData.BosslevelPass_xt - 1))
                {
                    this.taskInfoUnit.redFlag.transform.parent = unit.mapSprite.transform.parent;
                    this.taskInfoUnit.redFlag.transform.localPosition = new Vector3(
                        unit.mapSprite.transform.localPosition.x +
                        ((16f * GunshipGameData.ngui_scale_vec.x) / 1280f),
                        unit.mapSprite.transform.localPosition.y + 50f,
                        unit.mapSprite.transform.localPosition.z);
                    this.taskInfoUnit.redFlag.transform.parent = unit.mapSprite.transform;
                }
                int i;
                // The first count star slots get a lit star, created from lightStarUnit on first
                // use; an existing object is reused by switching its sprite to star. The remaining
                // slots up to three get an unlit star only when they are empty.
                for (i = 0; i < count; i++)
                {
                    if (unit.starArr[i] == null)
                    {
                        GameObject tempObj = Instantiate(this.taskInfoUnit.lightStarUnit) as GameObject;
                        unit.starArr[i] = tempObj;
                        All_Powerful_Func.setUILoadCommon(unit.shineStarArr[i].transform, tempObj);
                    }
                    else
                    {
                        unit.starArr[i].GetComponent<UISprite>().spriteName = "star";
                    }
                }
                for (i = count; i < 3; i++)
                {
                    if (unit.starArr[i] == null)
                    {
                        GameObject tempObj = Instantiate(this.taskInfoUnit.unLightStarUnit) as GameObject;
                        unit.starArr[i] = tempObj;
                        All_Powerful_Func.setUILoadCommon(unit.shineStarArr[i].transform, tempObj);
                    }
                }
                // hideRedFlag runs before every return, so the red flag ends inactive after each
                // tile is drawn, even when it was just moved onto that tile.
                hideRedFlag();
                GunshipGameLogShow.Instance.FuncShowLogic();
                return;
            }
        }
        // The tile for the boss just reached is shown grey but opaque, with its stars, once the
        // player's total stars reach this boss's threshold.
        if ((bosslevel == (DocFileData.BosslevelPass_xt - 1)) &&
            (DocFileData.getAllStarCount() >= bossstarnum))
        {
            unit.mapSprite.color = new Color(160f / 255f, 160f / 255f, 160f / 255f, 1f);
            unit.padlock.SetActive(false);
            int i;
            for (i = 0; i < count; i++)
            {
                if (unit.starArr[i] == null)
                {
                    GameObject tempObj = Instantiate(this.taskInfoUnit.lightStarUnit) as GameObject;
                    unit.starArr[i] = tempObj;
                    All_Powerful_Func.setUILoadCommon(unit.shineStarArr[i].transform, tempObj);
                }
                else
                {
                    unit.starArr[i].GetComponent<UISprite>().spriteName = "star";
                }
            }
            for (i = count; i < 3; i++)
            {
                if (unit.starArr[i] == null)
                {
                    GameObject tempObj = Instantiate(this.taskInfoUnit.unLightStarUnit) as GameObject;
                    unit.starArr[i] = tempObj;
                    All_Powerful_Func.setUILoadCommon(unit.shineStarArr[i].transform, tempObj);
                }
            }
        }
        else
        {
            // Any other boss tile is made fully transparent; its padlock is left as it was.
            unit.mapSprite.color = new Color(160f / 255f, 160f / 255f, 160f / 255f, 0f);
        }
        hideRedFlag();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Draws common tile level, which is 0-based, so its level number is level + 1. Tiles at or
    /// past levelPass are locked: the padlock is shown and the sprite is made transparent. Unlocked
    /// tiles are fully lit only once the boss stage of their chapter is reached: level / 7 gives
    /// the chapter, and BosslevelPass_xt must exceed chapter * 3. So tile 7 (chapter 1) needs
    /// BosslevelPass_xt of at least 4; otherwise the tile is grey but opaque and still shows stars.
    /// </summary>
    public void showLevelUnit(LevelInfoUnit unit, int level)
    {
        NGUITools.SetActive(unit.gameObject, true);
        int count = DocFileData.getLevelStarCount(level);
        int bossnum = level / 7;
        if (level > (DocFileData.levelPass - 1))
        {
            unit.padlock.SetActive(true);
            unit.mapSprite.color = new Color(160f / 255f, 160f / 255f, 160f / 255f, 0f);
        }
        else
        {
            if (DocFileData.BosslevelPass_xt > (bossnum * 3))
            {
                unit.padlock.SetActive(false);
                unit.mapSprite.color = new Color(1f, 1f, 1f, 1f);
                // The newest unlocked tile gets the red flag, offset right by 16/1280 of the
                // screen width (16 units at a width of 1280, 24 at 1920) and 50 units up.
                if (level == (DocFileData.levelPass - 1))
                {
                    this.taskInfoUnit.redFlag.transform.parent = unit.mapSprite.transform.parent;
                    this.taskInfoUnit.redFlag.transform.localPosition = new Vector3(
                        unit.mapSprite.transform.localPosition.x +
                        ((16f * GunshipGameData.ngui_scale_vec.x) / 1280f),
                        unit.mapSprite.transform.localPosition.y + 50f,
                        unit.mapSprite.transform.localPosition.z);
                    this.taskInfoUnit.redFlag.transform.parent = unit.mapSprite.transform;
                }

                int i;
                for (i = 0; i < count; i++)
                {
                    if (unit.starArr[i] == null)
                    {
                        GameObject tempObj = Instantiate(this.taskInfoUnit.lightStarUnit) as GameObject;
                        unit.starArr[i] = tempObj;
                        All_Powerful_Func.setUILoadCommon(unit.shineStarArr[i].transform, tempObj);
                    }
                    else
                    {
                        unit.starArr[i].GetComponent<UISprite>().spriteName = "star";
                    }
                }

                for (i = count; i < 3; i++)
                {
                    if (unit.starArr[i] == null)
                    {
                        GameObject tempObj = Instantiate(this.taskInfoUnit.unLightStarUnit) as GameObject;
                        unit.starArr[i] = tempObj;
                        All_Powerful_Func.setUILoadCommon(unit.shineStarArr[i].transform, tempObj);
                    }
                }
            }
            else
            {
                unit.mapSprite.color = new Color(160f / 255f, 160f / 255f, 160f / 255f, 1f);
                unit.padlock.SetActive(false);
                for (int i = 0; i < count; i++)
                {
                    if (unit.starArr[i] == null)
                    {
                        GameObject tempObj = Instantiate(this.taskInfoUnit.lightStarUnit) as GameObject;
                        unit.starArr[i] = tempObj;
                        All_Powerful_Func.setUILoadCommon(unit.shineStarArr[i].transform, tempObj);
                    }
                    else
                    {
                        unit.starArr[i].GetComponent<UISprite>().spriteName = "star";
                    }
                }

                for (int i = count; i < 3; i++)
                {
                    if (unit.starArr[i] == null)
                    {
                        GameObject tempObj = Instantiate(this.taskInfoUnit.unLightStarUnit) as GameObject;
                        unit.starArr[i] = tempObj;
                        All_Powerful_Func.setUILoadCommon(unit.shineStarArr[i].transform, tempObj);
                    }
                }
            }
        }
        hideRedFlag();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Deactivates the shared red flag object.
    /// </summary>
    private void hideRedFlag()
    {
        this.taskInfoUnit.redFlag.SetActive(false);
    }

    /// <summary>
    /// Refreshes tiles start to end - 1 and passes the offset from start as the boss index, so the
    /// index matches the tile only when start is 0, as in showChooseLevel. Offsets of 18 or more
    /// are hidden instead of drawn.
    /// </summary>
    public void showLevelBossUnit(LevelInfoUnit[] levelUnitArray, int start, int end)
    {
        for (int i = 0; i < (end - start); i++)
        {
            NGUITools.SetActive(levelUnitArray[i + start].gameObject, true);
            int temp = i;
            if (temp < 18)
            {
                this.showLevelBossUnit(levelUnitArray[i + start], temp);
            }
            else
            {
                NGUITools.SetActive(levelUnitArray[i + start].gameObject, false);
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Same loop for common tiles: each tile is drawn with its offset from start as its index, and
    /// offsets of 42 or more are hidden.
    /// </summary>
    public void showLevelUnit(LevelInfoUnit[] levelUnitArray, int start, int end)
    {
        for (int i = 0; i < (end - start); i++)
        {
            NGUITools.SetActive(levelUnitArray[i + start].gameObject, true);
            int temp = i;
            if (temp < 42)
            {
                this.showLevelUnit(levelUnitArray[i + start], temp);
            }
            else
            {
                NGUITools.SetActive(levelUnitArray[i + start].gameObject, false);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Fills the description panel for GunshipGameData.level: name, text, energy cost, up to three
    /// tasks with their reward total, earned stars and four drop slots. The level entry is found by
    /// a linear search in which the last match wins, and index 0 is used when nothing matches.
    /// </summary>
    public void showTaskDes()
    {
        this.taskInfoUnit.gameObject.SetActive(true);
        if (!DocFileData.checkHavePassBattleUI())
        {
            UI_Teach.instance.levelEnd();
            UI_Teach.instance.startLevelStart();
        }
        else
        {
            PlatformCenter.showFreatureView(1);
        }
        NGUITools.SetActive(this.taskInfoUnit.taskDescribeParentObj, true);
        int levelIndex = 0;
        for (int i = 0; i < TaskCvsReader.instance.levelList.Count; i++)
        {
            if (TaskCvsReader.instance.levelList[i].levelIndex == GunshipGameData.level)
            {
                levelIndex = i;
            }
        }
        this.taskInfoUnit.taskName.text = TaskCvsReader.instance.levelList[levelIndex].levelName;
        this.taskInfoUnit.taskDes.text = TaskCvsReader.instance.levelList[levelIndex].levelDes;
        // Levels below 101 cost ENERGY_COUNT and boss levels cost BOSS_ENERGY_COUNT; upgrade uses
        // the same split when it checks the player's count.
        if (GunshipGameData.level < 101)
        {
            this.taskInfoUnit.stamiaLabel.text = "-" + GlobalDefineData.ENERGY_COUNT;
        }
        else
        {
            this.taskInfoUnit.stamiaLabel.text = "-" + GlobalDefineData.BOSS_ENERGY_COUNT;
        }
        int tempMoney = 0;
        // One label and circle per task; the loop after this one hides the slots from the task
        // count up to 3.
        for (int i = 0; i < TaskCvsReader.instance.levelList[levelIndex].task.Count; i++)
        {
            this.taskInfoUnit.taskDesArr[i].text = TaskCvsReader.instance.levelList[levelIndex].task[i].taskDes;
            NGUITools.SetActive(this.taskInfoUnit.taskDesArr[i].gameObject, true);
            NGUITools.SetActive(this.taskInfoUnit.taskCircle[i], true);
            // With UI animation enabled, each task line's position and alpha tweens restart from
            // the beginning so the lines animate in again.
            if (SO_MobileLayer.checkUIHaveAni())
            {
                TweenPosition tp = this.taskInfoUnit.taskDesArr[i].GetComponent<TweenPosition>();
                tp.enabled = true;
                tp.ResetToBeginning();
                TweenAlpha ta = this.taskInfoUnit.taskDesArr[i].GetComponent<TweenAlpha>();
                ta.enabled = true;
                ta.ResetToBeginning();
            }
            tempMoney = tempMoney + TaskCvsReader.instance.levelList[levelIndex].taskAward[i];
        }
        for (int j = TaskCvsReader.instance.levelList[levelIndex].task.Count; j < 3; j++)
        {
            NGUITools.SetActive(this.taskInfoUnit.taskDesArr[j].gameObject, false);
            NGUITools.SetActive(this.taskInfoUnit.taskCircle[j], false);
        }
        int count = DocFileData.getLevelStarCount(GunshipGameData.level - 1);
        // A level that already has a star pays half, truncated: awards 100 + 200 + 301 = 601 show
        // (int)300.5 = 300. An unstarred level shows the full 601.
        if (count != 0)
        {
            this.taskInfoUnit.totalAllTaskLabel.text = ((int) (tempMoney * 0.5f)) + string.Empty;
        }
        else
        {
            this.taskInfoUnit.totalAllTaskLabel.text = tempMoney + string.Empty;
        }
        // Lit stars for the first count slots and grey ones for the rest, up to three.
        for (int i = 0; i < count; i++)
        {
            NGUITools.SetActive(this.taskInfoUnit.starUnitArray[i].starGrayObj, false);
            NGUITools.SetActive(this.taskInfoUnit.starUnitArray[i].starLightObj, true);
        }
        for (int i = count; i < 3; i++)
        {
            NGUITools.SetActive(this.taskInfoUnit.starUnitArray[i].starLightObj, false);
            NGUITools.SetActive(this.taskInfoUnit.starUnitArray[i].starGrayObj, true);
        }
        // Four drop slots. An itemIndex of 0 hides the slot; otherwise the slot's icon is set, and
        // when the item matches GunshipGameData.howToGetIndex its marker is shown. The highlight
        // object is hidden first, and ExchangePixelUnit.change receives it by ref.
        for (int j = 0; j < 4; j++)
        {
            int itemIndex = TaskCvsReader.instance.levelList[levelIndex].dropIndex[j];
            NGUITools.SetActive(this.taskInfoUnit.missionDescribeHowToGet[j], false);
            if (this.taskInfoUnit.taskDescribePicecButtonLight[j] != null)
            {
                NGUITools.SetActive(this.taskInfoUnit.taskDescribePicecButtonLight[j].gameObject, false);
            }
            if (itemIndex == 0)
            {
                NGUITools.SetActive(this.taskInfoUnit.taskDescribePicecButton[j].gameObject, false);
                NGUITools.SetActive(this.taskInfoUnit.taskDescribePicecButtonBackground[j].gameObject, false);
            }
            else
            {
                if ((GunshipGameData.howToGetIndex != -1) && (itemIndex == GunshipGameData.howToGetIndex))
                {
                    NGUITools.SetActive(this.taskInfoUnit.missionDescribeHowToGet[j], true);
                }
                NGUITools.SetActive(this.taskInfoUnit.taskDescribePicecButton[j].gameObject, true);
                NGUITools.SetActive(this.taskInfoUnit.taskDescribePicecButtonBackground[j].gameObject, true);
                OneItemCvsReader.ItemProperty item = OneItemCvsReader.instance.getItemProperty(itemIndex);
                // Items that are not pieces are typed by casting the item index itself to
                // Prize_TYPE.
                GlobalDefineData.Prize_TYPE type = GlobalDefineData.Prize_TYPE.PIECE;
                if (item.myItemType != OneItemCvsReader.ItemType.PIECE)
                {
                    type = (GlobalDefineData.Prize_TYPE) itemIndex;
                }
                this.taskInfoUnit.taskDescribePicecButton[j].spriteName = UI_Main.instance.getPrizeSpringName(itemIndex
                    , type);
                ExchangePixelUnit exchangePixelUnit =
                    this.taskInfoUnit.taskDescribePicecButton[j].gameObject.GetComponent<ExchangePixelUnit>();
                // The component is added on first use and reused on later visits.
                if (exchangePixelUnit == null)
                {
                    exchangePixelUnit =
                        this.taskInfoUnit.taskDescribePicecButton[j].gameObject.AddComponent<ExchangePixelUnit>();
                }
                exchangePixelUnit.change(UI_Main.instance.prizeAtlas, 40f,
                    ref this.taskInfoUnit.taskDescribePicecButtonLight[j], itemIndex, type);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Hides the energy cost and the parent of the how-to-get-star button.
    /// </summary>
    private void HideStamia()
    {
        this.taskInfoUnit.stamiaObj.SetActive(false);
        this.taskInfoUnit.howToGetStarButton.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows an info tip for drop slot index (0 to 3, the sign of the tapped button) of the current
    /// level. It finds the level entry the same way showTaskDes does and derives the prize type the
    /// same way.
    /// </summary>
    private void showPieceItem(int index)
    {
        int levelIndex = 0;
        for (int i = 0; i < TaskCvsReader.instance.levelList.Count; i++)
        {
            if (TaskCvsReader.instance.levelList[i].levelIndex == GunshipGameData.level)
            {
                levelIndex = i;
            }
        }
        int itemIndex = TaskCvsReader.instance.levelList[levelIndex].dropIndex[index];
        OneItemCvsReader.ItemProperty item = OneItemCvsReader.instance.getItemProperty(itemIndex);
        GlobalDefineData.Prize_TYPE type = GlobalDefineData.Prize_TYPE.PIECE;
        if (item.myItemType != OneItemCvsReader.ItemType.PIECE)
        {
            type = (GlobalDefineData.Prize_TYPE) itemIndex;
        }
        UI_OneItem.DestribeItem unit = new UI_OneItem.DestribeItem();
        unit.itemSprite = UI_Main.instance.getPrizeSpringName(itemIndex, type);
        unit.itemName = string.Empty + UI_Main.instance.getPrizeName(itemIndex, type);
        unit.itemCount = UI_Main.instance.getPrizeCount(itemIndex, type);
        unit.itemDes = item.itemDestribe;
        unit.itemIndex = item.itemIndex;
        unit.itemType = GlobalDefineData.Prize_TYPE.PIECE;
        UI_OneItem.instance.showTipsItem(unit, UI_OneItem.TIPS_STATE.other);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Loads the prefabs on first use, refreshes UI_OneItem for the main screen's state, and builds
    /// the panel that myState selects; any other state builds nothing here.
    /// </summary>
    public void showRightNow()
    {
        if (this.taskInfoUnit == null)
        {
            this.init();
        }
        UI_OneItem.instance.show(UI_Main.instance.myState);
        switch (this.myState)
        {
            case STATE.chooseCommonLevel:
                this.showChooseLevel();
                break;
            case STATE.missionDestribe:
                //显示关卡的具体情况
                this.showTaskDes();
                break;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Moves the map by the drag delta x and the GUI layer by x / width, then clamps both to the
    /// six-page range: map x within [-5 * width, 0] and GUI x within [-5, 0]. With a width of 1280,
    /// a drag of -300 from -2560 gives -2860, and the GUI layer moves to -2.234. It then sets
    /// isDrag so the release will snap to a page.
    /// </summary>
    public void dragMoveLevel(float x)
    {
        if (this.checkCanDrag(x))
        {
            Transform parent = this.taskInfoUnit.chooseLevelParentObj.transform;
            parent.localPosition +=
                new Vector3(x, 0f, 0f);
            Transform guiParent = this.taskGuiUnit.allLevelUIParent.transform;
            guiParent.localPosition =
                guiParent.localPosition + new Vector3(x / GunshipGameData.ngui_scale_vec.x, 0f, 0f);
            Vector3 localPosition = this.taskInfoUnit.chooseLevelParentObj.transform.localPosition;
            if (localPosition.x >= 0f)
            {
                this.taskInfoUnit.chooseLevelParentObj.transform.localPosition = new Vector3(
                    0f,
                    this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.y,
                    this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.z);
                this.taskGuiUnit.allLevelUIParent.transform.localPosition = new Vector3(
                    0f,
                    0f,
                    0f);
            }
            else
            {
                Vector3 position = this.taskInfoUnit.chooseLevelParentObj.transform.localPosition;
                if (position.x <= ((-(6 - 1)) * GunshipGameData.ngui_scale_vec.x))
                {
                    this.taskInfoUnit.chooseLevelParentObj.transform.localPosition = new Vector3(
                        ((-(6 - 1)) * GunshipGameData.ngui_scale_vec.x),
                        this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.y,
                        this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.z);
                    this.taskGuiUnit.allLevelUIParent.transform.localPosition = new Vector3(
                        (-(6 - 1)),
                        0f,
                        0f);
                }
            }
            this.isDrag = true;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Leaves for the shop: hides this screen, switches the main state to store and shows the shop.
    /// </summary>
    public void goShop()
    {
        this.unShow();
        UI_Main.instance.myState = UI_Main.STATE.store;
        UI_Shop.instance.show();
        PlatformCenter.hideFreatureView();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// levelStar holds the goals earned on the current level as flags: 1 for mission completed, 2
    /// for no death, 4 for all enemies killed. Each sum is decoded into three booleans, so 6 = 2 +
    /// 4 marks the second and third goals. A value of 0, or any value outside 1 to 7, marks none.
    /// </summary>
    public void howToGetStarTips()
    {
        int level = DocFileData.levelStar[GunshipGameData.level - 1];
        string[] desStr = new string[] {"1.Mission completed", "2.No death", "3.Kill all enemies"};
        bool[] isWin = new bool[3];
        switch (level)
        {
            case 1:
                isWin[0] = true;
                break;
            case 2:
                isWin[1] = true;
                break;
            case 4:
                isWin[2] = true;
                break;
            case 3:
                isWin[0] = isWin[1] = true;
                break;
            case 5:
                isWin[0] = isWin[2] = true;
                break;
            case 6:
                isWin[1] = isWin[2] = true;
                break;
            case 7:
                isWin[0] = isWin[1] = isWin[2] = true;
                break;
        }
        UI_OneItem.instance.showTipsItem(desStr, isWin, UI_OneItem.TIPS_STATE.other);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Gets the mission and missionUI prefab instances, loading them from Resources only when
    /// ResourceUnloadScenc has no cached copy, and stores new ones in that cache. Both instances
    /// are left inactive until showChooseLevel or showTaskDes turns parts on. init then binds every
    /// button to the sign that the common*Button overrides dispatch on.
    /// </summary>
    public void init()
    {
        GameObject tempObj = null;
        if (ResourceUnloadScenc.instance.TaskUnit == null)
        {
            tempObj = Resources.Load("ngui/logic/mission") as GameObject;
            tempObj = Instantiate(tempObj) as GameObject;
            ResourceUnloadScenc.instance.TaskUnit = tempObj;
        }
        else
        {
            tempObj = ResourceUnloadScenc.instance.TaskUnit;
        }
        this.taskInfoUnit = tempObj.GetComponent<TaskInfoUnit>();
        All_Powerful_Func.setUILoadCommon(this.taskParent.transform, tempObj);

        NGUITools.SetActive(tempObj, false);
        if (ResourceUnloadScenc.instance.TaskUnitUI == null)
        {
            tempObj = Resources.Load("ngui/logic/missionUI") as GameObject;
            tempObj = Instantiate(tempObj) as GameObject;
            ResourceUnloadScenc.instance.TaskUnitUI = tempObj;
        }
        else
        {
            tempObj = ResourceUnloadScenc.instance.TaskUnitUI;
            // A cached UI instance is re-parented next to ResourceUnloadScenc before use.
            tempObj.transform.parent = ResourceUnloadScenc.instance.transform.parent;
        }
        this.taskGuiUnit = tempObj.GetComponent<TaskUIInfoUnit>();
        NGUITools.SetActive(tempObj, false);
        this.initButton(this.taskInfoUnit.taskDescribeNextButton, ref this.nguiMissionDestribeNextButton, 0x47, false);
        this.initButton(this.taskInfoUnit.howToGetStarButton, ref this.nguiHowToGet, 0x4b, false);
        for (int i = 0; i < 4; i++)
        {
            this.initButton(this.taskInfoUnit.taskDescribePicecButton[i].gameObject,
                ref this.nguiMissionDestribePieceButton[i], 0 + i, false);
        }
        // The map must be active here because GetComponentsInChildren skips inactive children by
        // default. Common tiles are children named 1 to 42 and boss tiles boss1 to boss18, each
        // stored at its number - 1.
        NGUITools.SetActive(this.taskInfoUnit.chooseLevelParentObj, true);
        Transform[] allTransform = this.taskInfoUnit.chooseLevelParentObj.GetComponentsInChildren<Transform>();
        for (int i = 0; i < 42; i++)
        {
            for (int j = 0; j < allTransform.Length; j++)
            {
                if (allTransform[j].name.Equals((i + 1) + string.Empty))
                {
                    this.taskInfoUnit.commonLevelUnitArray[i] = allTransform[j].GetComponent<LevelInfoUnit>();
                }
            }
            this.initButton(this.taskInfoUnit.commonLevelUnitArray[i].mapSprite.gameObject,
                ref this.nguiLevelUnitButton[i], 10 + i, false);
        }
        for (int i = 0; i < 18; i++)
        {
            for (int j = 0; j < allTransform.Length; j++)
            {
                if (allTransform[j].name.Equals("boss" + (i + 1)))
                {
                    this.taskInfoUnit.bossLevelUnitArray[i] = allTransform[j].GetComponent<LevelInfoUnit>();
                }
            }
            this.initButton(this.taskInfoUnit.bossLevelUnitArray[i].mapSprite.gameObject,
                ref this.nguiLevelUnitButton[i], 100 + i, false);
        }
        // Page controls use 72 for previous, 73 for next and 74 for the drag strip; the bundle buy
        // button uses 76 and its close button 77.
        this.initButton(this.taskInfoUnit.setBeforePageButton, ref this.nguiBeforeLevelPageButton, 0x48, false);
        this.initButton(this.taskInfoUnit.setNextPageButton, ref this.nguiNextLevelPageButton, 0x49, false);
        this.initButton(this.taskInfoUnit.dragPageButton, ref this.nguiDragLevelPageButton, 0x4a, false);
        this.initButton(this.buyWarplaneArmamentBtn, ref this.nguiHowToGet, 0x4c, false);
        this.initButton(this.buywarplaneArmamentBtnClose, ref this.nguiHowToGet, 0x4d, false);
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// On release after a drag, snaps to a neighbouring page. The nested checks skip the snap when
    /// page 0 was pulled right, page 5 was pulled left, or the map has not moved. Otherwise any
    /// movement flips one page in the drag direction, and the slide time is the remaining distance
    /// in page widths times 0.25 s. Example: width 1280, resting at -1280 (page 1), released at
    /// -1000: the target is 0, the page becomes 0, and the time is 1000 / 1280 * 0.25 ≈ 0.195 s.
    /// </summary>
    public void leaveMoveLevel()
    {
        if (this.isDrag && !this.isChooseLevelMove)
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_THREE);
            this.moveStart = this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.x;
            if ((this.chooseLevelPageIndex != 0) || (this.moveStart <= this.oldChooseLevelParentX))
            {
                if ((this.chooseLevelPageIndex != (6 - 1)) || (this.moveStart >= this.oldChooseLevelParentX))
                {
                    if (this.moveStart != this.oldChooseLevelParentX)
                    {
                        this.isChooseLevelMove = true;
                        this.moveStartTime = Time.time;
                        if (this.moveStart > this.oldChooseLevelParentX)
                        {
                            this.moveEnd = GunshipGameData.ngui_scale_vec.x + this.oldChooseLevelParentX;
                            this.chooseLevelPageIndex--;
                        }
                        else
                        {
                            this.moveEnd = this.oldChooseLevelParentX - GunshipGameData.ngui_scale_vec.x;
                            this.chooseLevelPageIndex++;
                        }
                        this.moveAllTime =
                            Mathf.Abs((((this.moveEnd - this.moveStart) / GunshipGameData.ngui_scale_vec.x) *
                                               0.25f));
                        // Input stays blocked 0.1 s longer than the slide.
                        UI_NotAllowToClick.instance.startNotAllow(this.moveAllTime + 0.1f);
                    }
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Runs when a slide ends: records the new resting x, refreshes the page indicators and clears
    /// isDrag.
    /// </summary>
    public void moveOver()
    {
        this.oldChooseLevelParentX = this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.x;
        this.showLevelPage();
        this.isDrag = false;
    }

    /// <summary>
    /// Shows or hides the map root according to isEnter, but always deactivates the GUI layer;
    /// showChooseLevel reactivates that layer.
    /// </summary>
    public void playChooseLevelAni(bool isEnter)
    {
        NGUITools.SetActive(this.taskInfoUnit.taskChooseParentObj, isEnter);
        this.taskGuiUnit.allLevelUIParent.SetActiveRecursively(false);
    }

    public void playTaskDesAni(bool isEnter)
    {
        NGUITools.SetActive(this.taskInfoUnit.taskDescribeParentObj, isEnter);
    }

    /// <summary>
    /// Sets up a fixed 0.25 s slide by dis from the current map x and blocks input for 0.35 s.
    /// Update picks the slide up on the next frame.
    /// </summary>
    public void setMoveMessage(float dis, bool isBounds)
    {
        this.isChooseLevelMove = true;
        this.moveStartTime = Time.time;
        this.moveStart = this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.x;
        this.moveEnd = this.moveStart + dis;
        this.moveAllTime = 0.25f;
        UI_NotAllowToClick.instance.startNotAllow(0.35f);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Picks the starting page on the first visit only. Arriving from a level selects the unlocked
    /// big map page if lockBigMap is 1, the newest level's page after a boss level, or otherwise
    /// the page of the current level: level 15 gives (15 - 1) / 7 = 2. Any other arrival uses
    /// levelPass. It also preloads through init when UI animation is enabled.
    /// </summary>
    public void startInit()
    {
        if (this.isFirstToLevel)
        {
            this.isFirstToLevel = false;
            if (GunshipGameData.isToLevel || GunshipGameData.isToNextLevel)
            {
                if (DocFileData.lockBigMap == 1)
                {
                    this.chooseLevelPageIndex = DocFileData.lockBigMapIndex;
                }
                else if (GunshipGameData.level >= 101)
                {
                    this.chooseLevelPageIndex = (DocFileData.levelPass - 1) / 7;
                }
                else
                {
                    this.chooseLevelPageIndex = (GunshipGameData.level - 1) / 7;
                }
            }
            else
            {
                this.chooseLevelPageIndex = (DocFileData.levelPass - 1) / 7;
            }
        }
        // A levelPass of 43 gives page (43 - 1) / 7 = 6, one past the last page, so the page is
        // clamped to 5.
        if (this.chooseLevelPageIndex == 6)
        {
            this.chooseLevelPageIndex = 6 - 1;
        }
        if (SO_MobileLayer.checkUIHaveAni())
        {
            this.init();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Exchanges two ints through a temporary.
    /// </summary>
    public void swap(ref int a, ref int b)
    {
        int i = a;
        a = b;
        b = i;
    }

    /// <summary>
    /// Hides the description panel, the map root and the whole GUI layer.
    /// </summary>
    public void unShow()
    {
        NGUITools.SetActive(this.taskInfoUnit.taskDescribeParentObj, false);
        NGUITools.SetActive(this.taskInfoUnit.taskChooseParentObj, false);
        this.taskGuiUnit.allLevelUIParent.SetActiveRecursively(false);
    }

    /// <summary>
    /// Advances a slide each frame while one is running.
    /// </summary>
    private void Update()
    {
        if (this.isChooseLevelMove)
        {
            this.updateChooseLeveMove();
        }
    }

    /// <summary>
    /// Linear tween: x = moveStart + (moveEnd - moveStart) * elapsed / moveAllTime, so halfway
    /// through a 0.25 s slide from 0 to -1280 the map is at -640. The GUI layer follows at x /
    /// width. Once elapsed reaches moveAllTime, both layers snap to moveEnd, clicks are allowed
    /// again and moveOver stores the new resting position.
    /// </summary>
    public void updateChooseLeveMove()
    {
        if ((Time.time - this.moveStartTime) < this.moveAllTime)
        {
            this.taskInfoUnit.chooseLevelParentObj.transform.localPosition = new Vector3(
                this.moveStart + ((this.moveEnd - this.moveStart) * (Time.time - this.moveStartTime)) / this.moveAllTime,
                this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.y,
                this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.z);
            this.taskGuiUnit.allLevelUIParent.transform.localPosition = new Vector3(
                (this.moveStart + ((this.moveEnd - this.moveStart) * (Time.time - this.moveStartTime)) / this.moveAllTime) /
                GunshipGameData.ngui_scale_vec.x,
                0f,
                0f);
            this.isCanClick = false;
        }
        else
        {
            this.taskInfoUnit.chooseLevelParentObj.transform.localPosition = new Vector3(this.moveEnd,
                this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.y,
                this.taskInfoUnit.chooseLevelParentObj.transform.localPosition.z);
            this.taskGuiUnit.allLevelUIParent.transform.localPosition = new Vector3(this.moveEnd / GunshipGameData.ngui_scale_vec.x,
                0f, 0f);
            this.isChooseLevelMove = false;
            this.isCanClick = true;
            this.moveOver();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Starts the chosen level by going to the upgrade screen. The energy cost is the common or
    /// boss amount, depending on whether the level is below 101. If DocFileData.enemyCount is at
    /// least that cost, the description panel is hidden and UI_Upgrade opens from the mission;
    /// otherwise UI_OneItem.showEnemy is shown.
    /// </summary>
    public void upgrade()
    {
        int energyCount = 0;
        if (GunshipGameData.level < 101)
        {
            energyCount = GlobalDefineData.ENERGY_COUNT;
        }
        else
        {
            energyCount = GlobalDefineData.BOSS_ENERGY_COUNT;
        }
        if (DocFileData.enemyCount >= energyCount)
        {
            PlatformCenter.hideFreatureView();
            this.playTaskDesAni(false);
            UI_Main.instance.myState = UI_Main.STATE.upgrade;
            UI_Upgrade.instance.display(UI_Upgrade.FROM.mission);
        }
        else
        {
            UI_OneItem.instance.showEnemy();
        }
        // Before the battle UI tutorial is passed, the tutorial steps advance whether or not the
        // energy check succeeded.
        if (!DocFileData.checkHavePassBattleUI())
        {
            UI_Teach.instance.startLevelEnd();
            UI_Teach.instance.startBattleStart();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
