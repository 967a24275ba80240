/*
 * Runs the aircraft shop screen. Opening the screen picks which plane to preview, builds an
 * eight-item carousel and fills in the stat panel. After that, taps, arrow buttons and carousel
 * centring all go through chooseWarplane, which swaps the 3D preview, redraws the description and
 * refreshes every carousel unit. Buying deducts coins or diamonds, marks the plane as owned both
 * in the save (DocFileData) and in the loaded plane table, and writes its default weapon load.
 * Shared state includes chooseWarplaneIndex, the isEnter sound guard and the isStartSpringPanel
 * flag, which blocks leaving the screen while the carousel is still moving.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

public class UI_Shop : UI_BaseLogic
{
    /// <summary>
    /// Resets both description backgrounds to a height of 200 and fills the weapon help texts
    /// before any show call can read them.
    /// </summary>
    private void Awake()
    {
        warplaneDestribeBackground.height = 200;
        warplaneDestribeBackground1.height = 200;
        
        // The first instance to wake becomes the static instance that other screens use; a later
        // copy does not replace it.
        if (instance == null)
            instance = this;

        // The entries are indexed by weapon load slot (0 to 4), the same slot index that
        // showWarplaneDestribe stores in warplaneWeaponDesIndex.
        warplaneWeaponDesStr[0] = "Available for Gun!";
        warplaneWeaponDesStr[1] = "Available for Explosive bombs!";
        warplaneWeaponDesStr[2] = "Available for Armor Piercing shell!";
        warplaneWeaponDesStr[3] = "Available for Tracking missile!";
        warplaneWeaponDesStr[4] = "Available for Rocket!";
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// showRightNow sets buyPlane, and back() only leaves the screen while the state is buyPlane.
    /// </summary>
    public enum STATE
    {
        buyPlane,
        lockLevel,
    }

    [FormerlySerializedAs("storeParentObj")]
    public GameObject shopParentGo;
    [FormerlySerializedAs("downAniObj")]
    public GameObject downAniGo;

    public Tool_TweenPositionAdaptor tweenPosition;
    public Tool_TweenAlphaAdaptor tweenAlpha;

    [FormerlySerializedAs("choosePlaneIndex")]
    public int chooseWarplaneIndex;
    public STATE myState;

    public UIScrollView scrollView;

    //按钮
    
    public const int BUTTON_BACK = 0;
    public const int BUTTON_BUY = 1;
    public const int BUTTON_UPGRADE = 2;
    public const int BUTTON_COUNT = 3;
    /// <summary>
    /// Button signs share one number space. Signs 0 to 7 are carousel units, 30 to 34 are weapon
    /// help buttons, and from 40 up: 40 back, 41 buy, 42 upgrade, 43 and 44 do nothing, 45
    /// previous, 46 next. commonTapButton tests the ranges from the top down, so these bands must
    /// not overlap.
    /// </summary>
    const int BUTTON_SIGN_BASE = 40;
    [FormerlySerializedAs("buyButton")]
    public GameObject buybtn;
    [FormerlySerializedAs("upgradeButton")]
    public GameObject upgradeBtn;

    //飞机描述
    [FormerlySerializedAs("planeDesParentWidget")]
    public GameObject warplaneDesParentWidget;
    [FormerlySerializedAs("planeDesParent")]
    public GameObject warplaneDesParent;

    //飞机特性背景
    [FormerlySerializedAs("planeDestribeBackground")]
    public UISprite warplaneDestribeBackground;
    [FormerlySerializedAs("planeDestribeBackground1")]
    public UISprite warplaneDestribeBackground1;

    //飞机速度
    [FormerlySerializedAs("planeSpeed")]
    public UILabel warplaneSpeed;
    //飞机血量
    [FormerlySerializedAs("planeHp")]
    public UILabel warplaneHp;
    //飞机重装
    [FormerlySerializedAs("planeAutoAim")]
    public UILabel warplaneAutoAim;
    //飞机灵活
    [FormerlySerializedAs("planeFix")]
    public UILabel warplaneFix;
    //飞机名
    [FormerlySerializedAs("planeName")]
    public UILabel warplaneName;

    public UISprite hpUp;
    public UISprite hpBack;
    public UISprite topSpeedUp;
    public UISprite topSpeedBack;
    public UISprite turnRateUp;
    public UISprite turnRateBack;
    public UISprite autoAimUp;
    public UISprite autoAimBack;

    //锁等级
    [FormerlySerializedAs("planeLockReason")]
    public UILabel warplaneLockReason;

    //消耗数量和类型
    [FormerlySerializedAs("planeCostCount")]
    public UILabel warplaneCostCount;
    [FormerlySerializedAs("planeCostTypeCoin")]
    public UISprite warplaneCostTypeCoin;
    [FormerlySerializedAs("planeCostTypeDiamond")]
    public UISprite warplaneCostTypeDiamond;

    //描述武器的按钮
    [FormerlySerializedAs("planeWeaponDes")]
    public UISprite[] warplaneWeaponDesArr = new UISprite[5];

    [FormerlySerializedAs("planeWeaponDesParent")]
    public GameObject[] warplaneWeaponDesParentArr = new GameObject[5];

    /// <summary>
    /// Maps each visible help button to the load slot it describes, because empty slots are skipped
    /// and the buttons that remain are packed to the left.
    /// </summary>
    [FormerlySerializedAs("planeWeaponDesIndex")]
    public int[] warplaneWeaponDesIndex = new int[5];
    [FormerlySerializedAs("planeWeaponDesStr")]
    public string[] warplaneWeaponDesStr = new string[5];
    [FormerlySerializedAs("planeWeaponDesButton")]
    public GameObject[] warplaneWeaponDesButton = new GameObject[5];

    /// <summary>
    /// Holds one unit per plane, with the fixed count of 8 used by every loop here. It is filled
    /// lazily from the children of warplaneParentObj in showWarplaneScrollView.
    /// </summary>
    WarplaneInfoUnit[] planeArray = new WarplaneInfoUnit[8];
    [FormerlySerializedAs("planeScrollViewObj")]
    public GameObject warplaneScrollViewObj;
    [FormerlySerializedAs("planeParentObj")]
    public GameObject warplaneParentObj;
    [FormerlySerializedAs("planeBaseObj")]
    public GameObject warplaneBaseObj;
    /// <summary>
    /// Spacing between carousel units at a reference width of 1280; it is scaled by
    /// ngui_scale_vec.x / 1280 wherever it is used.
    /// </summary>
    int stepDiff = 250;

    [FormerlySerializedAs("beforePlaneButton")]
    public GameObject beforeWarplaneButton;
    [FormerlySerializedAs("nextPlaneButton")]
    public GameObject nextWarplaneButton;

    public UICenterOnChild uiCenterOnChild;



    public SpringPanel springPanel;
    /// <summary>
    /// Set by springPanelStart while the carousel is springing and cleared when centring finishes
    /// or the screen is shown, so back() is ignored in mid-scroll.
    /// </summary>
    public bool isStartSpringPanel = false;

    [FormerlySerializedAs("buyPlaneDestribeLabel")]
    public UILabel buyWarplaneDestribeLab;

    bool haveInit = false;

    int orgX;

    public static UI_Shop instance;

    /// <summary>
    /// Full bar widths in pixels for the four stat bars, computed in show() from the screen scale.
    /// They stay 0 until show() runs.
    /// </summary>
    int HP_LENGTH;
    int TOP_SPEED_LENGTH;
    int TURN_RATE_LENGTH;
    int AUTO_AIM_LENGTH;

    /// <summary>
    /// Does nothing while another state is active or the carousel is still springing, apart from
    /// the log update, which always runs.
    /// </summary>
    public void back()
    {
        if (myState == STATE.buyPlane && isStartSpringPanel == false)
        {
            playAni(false);
            showMain();
        }
        
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    float autoScrollAllTime;
    float autoScrollEnd;

    float autoScrollStart;
    float autoScrollStartTime;

    UI_BaseButton nguiBuyButton;

    bool isAutoScroll = false;

    float startScrollViewPosition;
    float endScrollViewPosition;

    float startScrollViewTime;

    /// <summary>
    /// When true, the next centring that finishes sets it back to false and plays no switch sound.
    /// show() and plane taps set it.
    /// </summary>
    bool isEnter = false;
    
    /// <summary>
    /// Each length is truncated to an int. For example, with ngui_scale_vec.x = 1920: 80*1920/1280
    /// = 120, 70 gives 105, 65 gives 97.5 and so 97, and 75 gives 112.5 and so 112.
    /// </summary>
    public void show()
    {        
        // These must be set before showRightNow, because showWarplaneDestribe scales its bars by
        // them.
        HP_LENGTH = (int)((80f * GunshipGameData.ngui_scale_vec.x / 1280f));
        TOP_SPEED_LENGTH = (int)((70f * GunshipGameData.ngui_scale_vec.x / 1280f));
        TURN_RATE_LENGTH = (int)((65f * GunshipGameData.ngui_scale_vec.x / 1280f));
        AUTO_AIM_LENGTH = (int)((75f * GunshipGameData.ngui_scale_vec.x / 1280f));

        showRightNow();

        isEnter = true;

        isStartSpringPanel = false;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    bool isBounds;

    /// <summary>
    /// Buys the selected plane at its regular price, using planeBuyType and planeBuyCount.
    /// </summary>
    public void buyWarplane()
    {
        WarplaneLoadCvsReader.PlaneDes planeDes = WarplaneLoadCvsReader.instance.planeDesList[chooseWarplaneIndex];
        // While the plane's level is not passed, this path only plays a click; the early price is
        // handled by lockLevelBuyWarplane.
        if (planeDes.planeBuyLevel > DocFileData.levelPass)
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            
        }
        else
        {
            if (planeDes.planeBuyType == GlobalDefineData.Prize_TYPE.DIAMOND)
            {
                if (DocFileData.diamondCount < planeDes.planeBuyCount)
                {

                    UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.diamond);


                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;

                }
                else
                {
                    // The display is updated with the balance from before saving. For example,
                    // with 500 diamonds and a price of 200, addDiamond(-200, 500) runs first and
                    // then saveDiamond(-200).
                    UI_OneItem.instance.addDiamond(-planeDes.planeBuyCount, DocFileData.diamondCount);
                    DocFileData.saveDiamond(-planeDes.planeBuyCount);
                }

            }
            else
            {
                if (DocFileData.coinCount < planeDes.planeBuyCount)
                {
                    UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.coin);

                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                }
                else
                {
                    UI_OneItem.instance.addCoin(-planeDes.planeBuyCount, DocFileData.coinCount);
                    DocFileData.saveCoin(-planeDes.planeBuyCount);
                }

            }
            // Only reached after payment succeeds; the early returns above skip everything from
            // here, including the final log update.
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.PLANE_BUY);
            PlatformCenter.buyPlane(chooseWarplaneIndex);
            DocFileData.buyWarplane(chooseWarplaneIndex);
            WarplaneLoadCvsReader.instance.planeDesList[chooseWarplaneIndex].isHavePlane = true;

            buyWarplaneSetLoadArmament(chooseWarplaneIndex);

            showWarplaneDestribe(WarplaneLoadCvsReader.instance.planeDesList[chooseWarplaneIndex], chooseWarplaneIndex);

            for (int i = 0; i < 8; i++)
            {
                showWarplaneUnit(i, planeArray[i], WarplaneLoadCvsReader.instance.planeDesList[i]);
            }

            SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.BUY_PLANE);
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Raises the plane's saved health level, copies it onto its weapon property, and stores the
    /// first weapon of each load slot as a string separated by pipes.
    /// </summary>
    public void buyWarplaneSetLoadArmament(int index)
    {
        DocFileData.addWarplaneHealthLevel(index);
        ArmamentPropertyCvsReader.instance.getWeaponProperty((WarplaneLoadCvsReader.instance.planeDesList[index].planeIndex + 1)).level = DocFileData.planeHealthLevel[index];
        string weapons = string.Empty;
        List<List<string>> loadWeapon = WarplaneLoadCvsReader.instance.planeDesList[index].planeLoad;
        // Each slot adds its first weapon id and a pipe, and an empty slot adds only a pipe. For
        // example, slots ["3","5"], [], ["7"] give "3|" + "|" + "7|" = "3||7|". autoLockArmament
        // runs for each id that is written.
        for (int j = 0; j < loadWeapon.Count; j++)
        {
            if (loadWeapon[j].Count > 0)
            {
                weapons += loadWeapon[j][0] + "|";
                UI_Upgrade.instance.autoLockArmament(All_Powerful_Func.parseStrToInt(loadWeapon[j][0]));
            }
            else
            {

                weapons += "|";
            }
        }
        
        DocFileData.setWarplaneLoadWeaponBuy(index, weapons);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Registers the upgrade, buy, previous and next buttons plus the five weapon help buttons with
    /// the signs listed at BUTTON_SIGN_BASE. showRightNow calls it only once.
    /// </summary>
    public void init()
    {
        initButton(upgradeBtn, ref nguiBuyButton, BUTTON_SIGN_BASE + BUTTON_UPGRADE, false);
        initButton(buybtn, ref nguiBuyButton, BUTTON_SIGN_BASE + BUTTON_BUY, false);
        initButton(beforeWarplaneButton, ref nguiBuyButton, BUTTON_SIGN_BASE + BUTTON_COUNT + 2, false);
        initButton(nextWarplaneButton, ref nguiBuyButton, BUTTON_SIGN_BASE + BUTTON_COUNT + 3, false);
        for (int i = 0; i < 5; i++)
        {
            initButton(warplaneWeaponDesButton[i], ref nguiBuyButton, 30 + i, false);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Recomputes isCanBuy and isCanUpgrade for all eight planes from the current save and
    /// balances, for use by the carousel units.
    /// </summary>
    public void setWarplaneBuyUpgradeMessage()
    {
        //遍历每一种飞机，看是否可解锁或可升级
        for (int i = 0; i < 8; i++)
        {
            // Both flags are cleared first, so a plane that can no longer be bought or upgraded
            // loses its flag.
            WarplaneLoadCvsReader.instance.planeDesList[i].isCanBuy = false;
            WarplaneLoadCvsReader.instance.planeDesList[i].isCanUpgrade = false;

            if (DocFileData.checkThisWarplaneBuy(i)) 
            {
                //该飞机买了
                for (int j = 0; j < WarplaneLoadCvsReader.instance.planeDesList[i].planeLoad.Count; j++)
                {
                    if (UI_Upgrade.instance.checkThisArmamentTypeCanUpgrade(WarplaneLoadCvsReader.instance.planeDesList[i].planeLoad[j]))
                    {
                        WarplaneLoadCvsReader.instance.planeDesList[i].isCanUpgrade = true;
                        break;
                    }
                }
            }
            else
            {
                // A plane whose level is passed is judged on its regular price. A plane that is
                // still locked is judged on its early unlock price, planeBuyTypeEarly and
                // planeBuyCountEarly.
                if (WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyLevel <= DocFileData.levelPass)
                {
                    if (All_Powerful_Func.checkCanGet(WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyType , WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyCount))
                    {
                        WarplaneLoadCvsReader.instance.planeDesList[i].isCanBuy = true;
                        continue;
                    }
                }
                else
                {
                    if (All_Powerful_Func.checkCanGet(WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyTypeEarly, WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyCountEarly))
                    {
                        WarplaneLoadCvsReader.instance.planeDesList[i].isCanBuy = true;
                        continue;
                    }
                }
                
            }

        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Shows the preview and description for any plane, but refreshes all units afterwards so lock
    /// states stay current.
    /// </summary>
    public void chooseWarplane(int index)
    {
        

        //设定飞机物体
        showWarplaneObj(index);
        //显示飞机描述
        showWarplaneDestribe(WarplaneLoadCvsReader.instance.planeDesList[index], index);
        //显示是否买了该飞机
        if (DocFileData.checkThisWarplaneBuy(index))
        {
            // Only an owned plane is saved as the chosen plane; browsing an unowned one leaves the
            // saved choice as it was.
            DocFileData.chooseWarplane(index);
        }

        //重设置飞机界面显示如锁什么的
        for (int i = 0; i < 8; i++)
        {
            showWarplaneUnit(i, planeArray[i], WarplaneLoadCvsReader.instance.planeDesList[i]);
        }


        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    /// <summary>
    /// Set by showWarplaneObj() and read later by showRightNow to decide which plane's description
    /// to show; 0 means the saved choice.
    /// </summary>
    int index = 0;

    /// <summary>
    /// 为初次进入刷新该显示的飞机物体
    /// </summary>
    public void showWarplaneObj()
    {
        index = 0;
        // Arriving from a "go to store" tip opens on canBuyPlaneIndex. The tip state is reset so
        // later visits open normally.
        if (UI_OneItem.instance.tipsState == UI_OneItem.TIPS_STATE.goStore)
        {
            index = DocFileData.canBuyPlaneIndex;
            UI_OneItem.instance.tipsState = UI_OneItem.TIPS_STATE.other;
        }
        
        // canBuyPlaneIndex 0 is treated the same as no tip, which falls back to the saved choice.
        if (index == 0)
        {
            showWarplaneObj(DocFileData.choosePlaneIndex);
        }
        else
        {
            showWarplaneObj(index);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Only raises the flag; scrollViewOnFinish lowers it.
    /// </summary>
    public void springPanelStart()
    {
        if (isStartSpringPanel == false)
        {
            isStartSpringPanel = true;
        }
    }

    /// <summary>
    /// Called by uiCenterOnChild when centring ends. It selects the unit that ended up within 10
    /// units of the centre.
    /// </summary>
    public void scrollViewOnFinish()
    {
        isStartSpringPanel = false;
        for (int i = 0; i < 8; i++)
        {
            Vector3 pos = planeArray[i].transform.localPosition;
            // The unit's x offset is its own local x plus those of its parent and grandparent.
            // That sum is near 0 only for the unit that sits at the scroll view's centre.
            if(Mathf.Abs(pos.x + planeArray[i].transform.parent.localPosition.x + planeArray[i].transform.parent.parent.localPosition.x) < 10)
            {
                 // The first centring after entry, or after a tap, plays no sound. A later swipe
                 // plays the sound only when the plane changes.
                 if (isEnter)
                 {
                     //表示初进入
                     isEnter = false;
                 }
                 else
                 {
                    if (chooseWarplaneIndex != i)
                    {
                        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_FOUR);
                    }
                }
                
                
                chooseWarplane(i);
                
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 显示特定飞机的描述
    /// </summary>
    /// <param name="planeDes"></param>
    public void showWarplaneDestribe(WarplaneLoadCvsReader.PlaneDes planeDes, int index)
    {     
        // Fills the name, the four stat numbers, the four bars, the price or upgrade controls and
        // the weapon help buttons for one plane.
        warplaneLockReason.text = "pass " + planeDes.planeBuyLevel + " to unlock!";
        warplaneDestribeBackground.height = 200;
        warplaneDestribeBackground1.height = 200;

        warplaneSpeed.text = planeDes.planeSpeed + "";
        warplaneAutoAim.text = planeDes.planeAutoAim + "";
        warplaneHp.text = planeDes.planeHealth + "";
        warplaneFix.text = planeDes.planeFiexibility + "";
        warplaneName.text = (planeDes.planeName) + "";

        hpBack.width = HP_LENGTH;
        topSpeedBack.width = TOP_SPEED_LENGTH;
        turnRateBack.width = TURN_RATE_LENGTH;
        autoAimBack.width = AUTO_AIM_LENGTH;


        if (planeDes.isHavePlane)
        {
            // Owned planes fill the health bar from min to max rate across levels 0 to 7. For
            // example, with min 0.3, max 0.9, level 2 and HP_LENGTH 80: (2/7*0.6+0.3)*80 = 37.7,
            // truncated to 37. Unowned planes show the min rate.
            hpUp.width = (int)(((float)DocFileData.planeHealthLevel[planeDes.planeIndex] / 7 * (planeDes.planeHealthMaxRate - planeDes.planeHealthMinRate) + planeDes.planeHealthMinRate) * HP_LENGTH);
        }
        else
        {
            hpUp.width = (int)((planeDes.planeHealthMinRate) * HP_LENGTH);
        }
        topSpeedUp.width = (int)((planeDes.planeSpeedRate) * TOP_SPEED_LENGTH);
        turnRateUp.width = (int)((planeDes.planeFiexibilityRate) * TURN_RATE_LENGTH);
        autoAimUp.width = (int)((planeDes.planeAutoAimRate) * AUTO_AIM_LENGTH);

        //如果是已买的飞机
        if (planeDes.isHavePlane)
        {
            NGUITools.SetActive(warplaneLockReason.gameObject, false);
            NGUITools.SetActive(warplaneCostCount.gameObject, false);
            NGUITools.SetActive(warplaneCostTypeCoin.gameObject, false);
            NGUITools.SetActive(warplaneCostTypeDiamond.gameObject, false);
            NGUITools.SetActive(buybtn, false);
            NGUITools.SetActive(upgradeBtn, true);
        }
        else 
        {
            //判断是否显示锁等级。
            if (planeDes.planeBuyLevel > DocFileData.levelPass)
            {
                NGUITools.SetActive(warplaneLockReason.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(warplaneLockReason.gameObject, false);
            }
            //显示解锁价格
            NGUITools.SetActive(warplaneCostCount.gameObject, true);
            NGUITools.SetActive(buybtn, true);
            NGUITools.SetActive(upgradeBtn, false);
            // The price shown is always the regular planeBuyCount and planeBuyType, even while the
            // level lock label is visible.
            warplaneCostCount.text = planeDes.planeBuyCount + "";
            
            if (planeDes.planeBuyType == GlobalDefineData.Prize_TYPE.COIN)
            {
                NGUITools.SetActive(warplaneCostTypeCoin.gameObject, true);
                NGUITools.SetActive(warplaneCostTypeDiamond.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(warplaneCostTypeCoin.gameObject, false);
                NGUITools.SetActive(warplaneCostTypeDiamond.gameObject, true);
            }


            
        }

        //显示武器描述按钮
        int buttonIndex = 0;
        // Non-empty load slots are packed into the first buttons. For example, if only slots 0 and
        // 3 are loaded, button 0 shows "wuqi1" and maps to slot 0, button 1 shows "wuqi4" and maps
        // to slot 3, and buttons 2 to 4 are hidden.
        for (int i = 0; i < 5; i ++)
        {
            //为空不显示
            if (planeDes.planeLoad[i].Count != 0)
            {
                NGUITools.SetActive(warplaneWeaponDesParentArr[buttonIndex].gameObject, true);
                warplaneWeaponDesArr[buttonIndex].spriteName = "wuqi" + (i + 1);
                warplaneWeaponDesIndex[buttonIndex] = i;
                buttonIndex++;
            }


            
        }
        //剩下的全不显示
        for (int i = buttonIndex; i < 5; i++)
        {
            NGUITools.SetActive(warplaneWeaponDesParentArr[i].gameObject, false);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    

    /// <summary>
    /// The argument is a direction, -1 or +1. Stepping past plane 0 or plane 7 does nothing.
    /// </summary>
    public void scrollViewWarplane(int index)
    {
        if (index == 1)
        {
            if (chooseWarplaneIndex >= 7)
            {
                GunshipGameLogShow.Instance.GameShowUpdate();
                return;
            }
        }
        if (index == -1)
        {
            if (chooseWarplaneIndex <= 0)
            {
                GunshipGameLogShow.Instance.GameShowUpdate();
                return;
            }
        }

        chooseWarplaneIndex += index;
        // Clicking the target unit's UICenterOnClick starts the carousel moving to it;
        // chooseWarplane then updates the panel straight away.
        planeArray[chooseWarplaneIndex].backgroundGo.GetComponent<UICenterOnClick>().OnClick();
        
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_FOUR);
        chooseWarplane(chooseWarplaneIndex);
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 点击按钮返回
    /// </summary>
    /// <param name="obj"></param>
    public override void commonTapButton(UI_BaseButton obj)
    {
        // Signs 40 and up are screen buttons, 30 to 39 are weapon help buttons, and anything lower
        // is a carousel unit whose sign is its plane index.
        if (obj.sign >= BUTTON_SIGN_BASE)
        {
            switch (obj.sign)
            {
                case BUTTON_SIGN_BASE + BUTTON_COUNT + 2:
                    scrollViewWarplane(-1);
                    return;
                case BUTTON_SIGN_BASE + BUTTON_COUNT + 3:
                    scrollViewWarplane(1);
                    return;
                case BUTTON_SIGN_BASE + BUTTON_BACK:
                    back();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case BUTTON_SIGN_BASE + BUTTON_BUY:
                    buyWarplane();
                    return;
                case BUTTON_SIGN_BASE + BUTTON_UPGRADE:
                    upgrade();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case BUTTON_SIGN_BASE + BUTTON_COUNT:
                    return;
                case BUTTON_SIGN_BASE + BUTTON_COUNT + 1:
                    return;

                default:
                    break;
            }
            
        }
        else if (obj.sign >= 30)
        {
            //描述问号
            int index = obj.sign - 30;
            // Maps the pressed button through warplaneWeaponDesIndex to its load slot, then to
            // that slot's text.
            UI_OneItem.instance.showEasyTipsItem(warplaneWeaponDesStr[warplaneWeaponDesIndex[index]]);
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
        }
        else
        {
            
            // The switch sound plays only when the tapped plane differs from the current one.
            if (chooseWarplaneIndex != obj.sign)
            {
                
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_FOUR);
            }
            // Setting isEnter stops the next centring that finishes from playing the switch sound
            // a second time.
            isEnter = true;
            chooseWarplane(obj.sign);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 锁等级解锁飞机
    /// </summary>
    public void lockLevelBuyWarplane()
    {
        // Unlocks the selected plane before its level is passed, paying its early price. Otherwise
        // it follows the same steps as buyWarplane, with no level check and no sounds.
        WarplaneLoadCvsReader.PlaneDes planeDes = WarplaneLoadCvsReader.instance.planeDesList[chooseWarplaneIndex];
        if (planeDes.planeBuyTypeEarly == GlobalDefineData.Prize_TYPE.DIAMOND)
        {
            if (DocFileData.diamondCount < planeDes.planeBuyCountEarly)
            {
                //如果钻石不够，提示购买
                UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.diamond);
                return;
            }
            else
            {
                UI_OneItem.instance.addDiamond(-planeDes.planeBuyCountEarly, DocFileData.diamondCount);
                DocFileData.saveDiamond(-planeDes.planeBuyCountEarly);
            }
            
        }
        else
        {
            if (DocFileData.coinCount < planeDes.planeBuyCountEarly)
            {
                UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.coin);
                return;
            }
            else
            {
                UI_OneItem.instance.addCoin(-planeDes.planeBuyCountEarly, DocFileData.coinCount);
                DocFileData.saveCoin(-planeDes.planeBuyCountEarly);
            }
            
        }

        //设置飞机为建了
        DocFileData.buyWarplane(chooseWarplaneIndex);
        WarplaneLoadCvsReader.instance.planeDesList[chooseWarplaneIndex].isHavePlane = true;

        //重新设置界面描述图
        showWarplaneDestribe(WarplaneLoadCvsReader.instance.planeDesList[chooseWarplaneIndex], chooseWarplaneIndex);

        //重新设置整套武器
        buyWarplaneSetLoadArmament(chooseWarplaneIndex);

        //刷新界面
        for (int i = 0; i < 8; i++)
        {
            showWarplaneUnit(i, planeArray[i], WarplaneLoadCvsReader.instance.planeDesList[i]);
        }

        SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.BUY_PLANE);

        GunshipGameLogShow.Instance.GameShowUpdate();


    }
    /// <summary>
    /// 为scroll生成
    /// </summary>
    public void showWarplaneScrollView()
    {
        // Shifts the parent so the selected unit lands at the view's reference position. For
        // example, with a scale of 1280 and index 3, the shift is 3*250 = 750, which exactly
        // cancels unit 3's x of 750.
        float viewPos = orgX - warplaneScrollViewObj.transform.localPosition.x - chooseWarplaneIndex * stepDiff * GunshipGameData.ngui_scale_vec.x / 1280f;
        warplaneParentObj.transform.localPosition = new Vector3(viewPos, 0, 0);
        
        for (int i = 0; i < 8; i++)
        {
            // Units are looked up, named, placed and given their button signs only once; later
            // calls only refresh them.
            if (planeArray[i] == null)
            {
                planeArray[i] = warplaneParentObj.transform.GetChild(i).gameObject.GetComponent<WarplaneInfoUnit>();
                planeArray[i].name = "plane" + i;
                planeArray[i].transform.localPosition = new Vector3(stepDiff * i * GunshipGameData.ngui_scale_vec.x / 1280f, 5f, 0);

                
                initButton(planeArray[i].backgroundGo.gameObject, ref nguiBuyButton, i, true);

            }
            
            showWarplaneUnit(i, planeArray[i], WarplaneLoadCvsReader.instance.planeDesList[i]);
        }
        // Hooks the centring callback that selects a plane after a swipe.
        uiCenterOnChild.onFinished = scrollViewOnFinish;

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Refreshes all eight carousel units; planeArray must already be filled by
    /// showWarplaneScrollView.
    /// </summary>
    public void postUI()
    {
        for (int i = 0; i < 8; i++)
        {
            showWarplaneUnit(i, planeArray[i], WarplaneLoadCvsReader.instance.planeDesList[i]);
        }
    }

    /// <summary>
    /// 为scrollView生成
    /// </summary>
    /// <param name="index"></param>
    /// <param name="unit"></param>
    /// <param name="des"></param>
    private void showWarplaneUnit(int index, WarplaneInfoUnit unit, WarplaneLoadCvsReader.PlaneDes des)
    {
        // Recomputes the buy and upgrade flags for every plane, so a full refresh runs this eight
        // times.
        setWarplaneBuyUpgradeMessage();
        

        // Only hides the lock, and only for owned planes.
        if (des.isHavePlane)
        {
            NGUITools.SetActive(unit.warplaneLock.gameObject, false);
        }

        unit.warplanePic.GetComponent<UITexture>().mainTexture = PlaneManager._instance.warplaneTextureArr[index];
        unit.warplanePic.GetComponent<UITexture>().height = 86;
        unit.warplanePic.GetComponent<UITexture>().width = 178;

        
        // The ExchangeWeaponPixelUnit component is added the first time only, so repeated
        // refreshes reuse one component.
        ExchangeWeaponPixelUnit pixUnit = unit.warplanePic.gameObject.GetComponent<ExchangeWeaponPixelUnit>();
        if (pixUnit == null)
        {
            pixUnit = unit.warplanePic.gameObject.AddComponent<ExchangeWeaponPixelUnit>();

        }
        pixUnit.change(UI_Main.instance.prizeAtlas, 100.0F, 0.78f);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 为飞机生成飞机物体
    /// </summary>
    /// <param name="index"></param>
    public void showWarplaneObj(int index)
    {
        // Also sets chooseWarplaneIndex, which the carousel offset and the arrow buttons depend
        // on. index must be from 0 to 7.
        chooseWarplaneIndex = index;
        for (int i = 0; i < index; i++)
        {
            UI_Main.instance.warplaneObj1[i].SetActiveRecursively(false);
        }
        for (int i = index + 1; i < 8; i++)
        {
            UI_Main.instance.warplaneObj1[i].SetActiveRecursively(false);
        }
        UI_Main.instance.warplaneObj1[index].SetActiveRecursively(true);
        // The active model takes its pose from its anchor object. The second set also copies
        // scale.
        UI_Main.instance.warplaneObj1[index].transform.position = UI_Main.instance.warplane1[index].transform.position;
        UI_Main.instance.warplaneObj1[index].transform.rotation = UI_Main.instance.warplane1[index].transform.rotation;
        for (int i = 0; i < index; i++)
        {
            UI_Main.instance.warplaneObj2[i].SetActiveRecursively(false);
        }
        for (int i = index + 1; i < 8; i++)
        {
            UI_Main.instance.warplaneObj2[i].SetActiveRecursively(false);
        }
        UI_Main.instance.warplaneObj2[index].SetActiveRecursively(true);
        UI_Main.instance.warplaneObj2[index].transform.position = UI_Main.instance.warplane2[index].transform.position;
        UI_Main.instance.warplaneObj2[index].transform.rotation = UI_Main.instance.warplane2[index].transform.rotation;
        UI_Main.instance.warplaneObj2[index].transform.localScale = UI_Main.instance.warplane2[index].transform.localScale;

        // Tells the camera and audio which plane is now on show.
        SO_CameraUI.instance.choosePlane(index);
        UI_Main.instance.warplaneSwingAudio(index);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// 飞机商店中显示所有，为了一屏加载量低
    /// </summary>
    public void showRightNow()
    {
        // Buttons are registered only on the first show.
        if (haveInit == false)
        {
            init();
            haveInit = true;
        }

        // Order matters: showWarplaneObj() sets chooseWarplaneIndex and index, the scroll view is
        // then positioned from chooseWarplaneIndex, and the description choice below reads index.
        myState = STATE.buyPlane;

        playAni(true);

        //设定飞机物体
        showWarplaneObj();

        //生成栏目
        showWarplaneScrollView();

        //显示飞机描述
        if (index == 0)
        {
            // Matches the plane chosen by showWarplaneObj(): the saved choice when index is 0,
            // otherwise canBuyPlaneIndex.
            showWarplaneDestribe(WarplaneLoadCvsReader.instance.planeDesList[DocFileData.choosePlaneIndex], DocFileData.choosePlaneIndex);
        }
        else
        {
            showWarplaneDestribe(WarplaneLoadCvsReader.instance.planeDesList[DocFileData.canBuyPlaneIndex], DocFileData.canBuyPlaneIndex);
        }
        


        //显示货币
        UI_OneItem.instance.show(UI_Main.instance.myState);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Shows or hides the shop root; the parameter decides which.
    /// </summary>
    public void playAni(bool isEnter)
    {
        NGUITools.SetActive(shopParentGo, isEnter);
    }

    /// <summary>
    /// showAll and startUnShowed toggle only the carousel parent, leaving the rest of the shop as
    /// it is.
    /// </summary>
    public void showAll()
    {
        NGUITools.SetActive(warplaneParentObj, true);
    }

    public void showMain()
    {
        UI_Main.instance.show();
        UI_Main.instance.playAni(true, false);
    }


    public void startUnShowed()
    {
        NGUITools.SetActive(warplaneParentObj, false);
    }

    /// <summary>
    /// 从商店界面到主界面
    /// </summary>
    public void unShowed()
    {
        // Hides the shop root without returning to the main screen; back() does both.
        NGUITools.SetActive(shopParentGo, false);
    }


    /// <summary>
    /// Switches the main state to upgrade, hides the shop and opens the upgrade screen marked as
    /// coming from the store.
    /// </summary>
    public void upgrade()
    {

        UI_Main.instance.myState = UI_Main.STATE.upgrade;
        playAni(false);

        UI_Upgrade.instance.display(UI_Upgrade.FROM.store);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
