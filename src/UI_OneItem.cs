/*
 * Runs the shared top bar and pop-up layer in the menu scene (index 1) and the play scene (index
 * 2). It covers the coin, diamond and enemy counters, the purchase panel with coin and diamond
 * tabs, the enemy refill dialog, three kinds of tips dialog, a self-closing short tip, the
 * extra-purchase offer and the in-play item shop. Button taps arrive in commonTapButton keyed by
 * each button's sign. Opening a dialog saves the screen state into oldState or oldPlayState,
 * closing restores it, and back() routes by that same state. Prefabs load lazily on first use, and
 * Update drives counter animations and timers.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

public class UI_OneItem : UI_BaseLogic
{
    public enum TIPS_STATE
    {
        other = 0,
        goStore
    }

    public enum PURCHASE_STATE
    {
        coin = 0,
        diamond,
    }

    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance is the one every other screen
    /// reaches through this field.
    /// </summary>
    public static UI_OneItem instance;

    /// <summary>
    /// FormerlySerializedAs lets Unity load values saved under the older field names, so the scene
    /// references survive the rename; dropping the attribute would leave these fields empty in
    /// existing scenes.
    /// </summary>
    [FormerlySerializedAs("allItemParent")] public GameObject allItemParentGo;
    [FormerlySerializedAs("itemParent")] public GameObject itemParentGo;
    [FormerlySerializedAs("baseItemParent")] public GameObject baseItemParentGo;
    [FormerlySerializedAs("settingParent")] public GameObject settingParentGo;
    [FormerlySerializedAs("backParent")] public GameObject backParentGo;
    [FormerlySerializedAs("destribeStateLabel")] public UILabel describeStateLabel;
    public Tool_TweenPositionAdaptor itemThor;
    [FormerlySerializedAs("coinAddButton")] public GameObject coinAddBtn;
    [FormerlySerializedAs("diamondAddButton")] public GameObject diamondAddBtn;
    [FormerlySerializedAs("enemyAddButton")] public GameObject enemyAddBtn;
    [FormerlySerializedAs("backButton")] public GameObject backBtn;
    [FormerlySerializedAs("settingButton")] public GameObject settingBtn;
    [FormerlySerializedAs("coin")] public UILabel coinLab;
    [FormerlySerializedAs("diamond")] public UILabel diamondLab;
    [FormerlySerializedAs("enemy")] public UILabel enemyLab;
    public GameObject CoinObj;
    public GameObject DiamondObj;
    public GameObject EnemyObj;
    public TweenScale coinScale;
    public TweenScale diamondScale;
    /// <summary>
    /// Coin counter animation state read by updateCoin while isCoinAdd is true: the counts to
    /// interpolate between, the Time.time the run began and its length in seconds.
    /// </summary>
    public int coinStartCount;
    public int coinEndCount;
    public float coinAddStartTime;
    public float coinAddAllTime;
    public bool isCoinAdd;
    /// <summary>
    /// Diamond counter animation state, used by addDiamond and updateDiamond the same way as the
    /// coin fields above.
    /// </summary>
    public int diamondStartCount;
    public int diamondEndCount;
    [FormerlySerializedAs("diamondAddStartTime")] public float diamondAddStartTimeValue;
    [FormerlySerializedAs("diamondAddAllTime")] public float diamondAddAllTimeValue;
    public bool isDiamondAdd;
    [FormerlySerializedAs("purchaseItemParent")] public GameObject purchaseItemParentGo;
    /// <summary>
    /// Wrappers created by initButton for the six coin pack buttons (signs 0–5) and the six diamond
    /// pack buttons (signs 6–11), filled when each pack panel is first loaded.
    /// </summary>
    UI_BaseButton[] nguiCoinPurchaseButton = new UI_BaseButton[6];
    UI_BaseButton[] nguiDiamondPurchaseButton = new UI_BaseButton[6];
    UI_BaseButton[] nguiLiftPurchaseButton = new UI_BaseButton[4];
    /// <summary>
    /// Wrappers for the purchase panel's tab buttons, wired with signs 86, 87 and 88 in
    /// showPurchase.
    /// </summary>
    UI_BaseButton[] nguiPurchaseChooseButton = new UI_BaseButton[3];

    /// <summary>
    /// Seconds left on the enemy refill countdown at the moment it was last started; updateEnemy
    /// sets it, and updateDisplayEnemy resets it to 360 when it runs out.
    /// </summary>
    public int enemyLastFreshTime;
    [FormerlySerializedAs("enemyItemParent")] public GameObject enemyItemParentGo;
    [FormerlySerializedAs("enemyItemCloseButton")] public GameObject enemyItemCloseBtn;
    [FormerlySerializedAs("enemyItemOkButton")] public GameObject enemyItemOkBtn;
    public Tool_TweenAlphaAdaptor enemyParentAlphaAdaptor;
    public Tool_TweenAlphaAdaptor enemyBackAlphaAdaptor;
    public Tool_TweenScaleAdaptor enemyParentScaleAdaptor;
    public UILabel enemySpendLabel;
    public UILabel enemyPurchaseLastCountLabel;
    [FormerlySerializedAs("enemyFreshTime")] public UILabel enemyFreshTimeLab;
    /// <summary>
    /// Realtime at which the current enemy countdown began; updateDisplayEnemy subtracts the time
    /// elapsed since then from enemyLastFreshTime.
    /// </summary>
    [FormerlySerializedAs("enemyDisplayTime")] public float enemyShowTimeValue;
    /// <summary>
    /// While true, updateDisplayEnemy refreshes the countdown label every frame; showEnemy sets it
    /// and unShowEnemy clears it.
    /// </summary>
    [FormerlySerializedAs("isEnemyDislay")] public bool isEnemyShow;

    /// <summary>
    /// Diamond price of each enemy refill, indexed by DocFileData.enemyPurchaseCount: the first two
    /// cost 50 and the third to fifth cost 100. With five entries, a count of 5 or more means no
    /// refills remain, which addEnemy and showEnemy both check before indexing.
    /// </summary>
    int[] enemySpendCount = { 50, 50, 100, 100, 100 };

    [FormerlySerializedAs("tipsParentItem")] public GameObject tipsParentItemGo;
    /// <summary>
    /// Set by each showTipsItem overload; when it is goStore, the tips OK button (sign 92) also
    /// sends the player to the shop through UI_Task2.
    /// </summary>
    public TIPS_STATE tipsState;

    [FormerlySerializedAs("easyTipsParentItem")] public GameObject easyTipsParentItemGo;
    public Tool_TweenAlphaAdaptor easyTipsBackAlphaAdaptor;
    [FormerlySerializedAs("easyTipDestribe")] public UILabel easyTipDesLab;

    public GameObject extraPurchaseParentObj;
    UI_BaseButton nguiExtraPurchaseOkButton;
    UI_BaseButton nguiExtraPurchaseCloseButton;
    /// <summary>
    /// Stays false until the first showExtraPurchase call, which skips the fade-in tweens; every
    /// later call plays them.
    /// </summary>
    bool isExtraPurchaseDisplay;

    public GameObject purchaseParentObj;
    [FormerlySerializedAs("purchaseCoinLabel")] public UILabel purchaseCoinLab;
    [FormerlySerializedAs("purchaseDiamondLabel")] public UILabel purchaseDiamondLab;
    [FormerlySerializedAs("purchaseEnemyLabel")] public UILabel purchaseEnemyLab;
    [FormerlySerializedAs("healthHaveLabel")] public UILabel healthHaveLab;
    [FormerlySerializedAs("weaponHaveLabel")] public UILabel weaponHaveLab;
    [FormerlySerializedAs("buyHealthButton")] public GameObject buyHealthBtn;
    [FormerlySerializedAs("buyWeaponButton")] public GameObject buyWeaponBtn;
    [FormerlySerializedAs("purchaseClostButton")] public GameObject purchaseClostBtn;
    UI_BaseButton nguiBuyHealthButton;
    UI_BaseButton nguiBuyWeaponButton;
    UI_BaseButton nguiPurchaseCloseButton;

    /// <summary>
    /// One-level state stack for the menu scene. Dialogs opened over the purchase panel switch to
    /// enemyInPurchase or tipsInPurchase instead of pushing, so oldState keeps the screen that lies
    /// under the purchase panel and unShowPurchase can still return to it.
    /// </summary>
    public UI_Main.STATE state;
    public UI_Main.STATE oldState;
    public UI_Play.STATE playState;
    public UI_Play.STATE oldPlayState;

    /// <summary>
    /// Realtime of the last updateEnemy call; Update polls again once two seconds have passed since
    /// this value.
    /// </summary>
    private float checkEnemyTime;
    /// <summary>
    /// Mirrors (int)purchaseState, so 0 selects the coin tab and 1 the diamond tab in
    /// showPurchaseChoose.
    /// </summary>
    private int chooseIndex;
    private PURCHASE_STATE purchaseState;
    /// <summary>
    /// Passed by ref to ExchangePixelUnit.change, so whatever that call stores here is kept across
    /// later openings of the item tips dialog.
    /// </summary>
    private UISprite destribeItemSignLight;
    private OneItemInfoUnit itemDesUnit;

    /// <summary>
    /// Full pixel widths of the four plane stat bars, computed once in init from the UI scale and
    /// only outside the play scene; otherwise they stay at their default of 0.
    /// </summary>
    private int HP_LENGTH;
    private int TOP_SPEED_LENGTH;
    private int TURN_RATE_LENGTH;
    private int AUTO_AIM_LENGTH;

    public GameObject projectorCamera;
    public SO_CharacterShadow shadow;

    /// <summary>
    /// Data for the item tips dialog: itemSprite names the sprite, itemCount fills the "Have:"
    /// label, itemName and itemDes fill the text, and itemIndex with itemType go to
    /// ExchangePixelUnit.change.
    /// </summary>
    public class DestribeItem
    {
        public string itemSprite;
        public int itemCount;
        public string itemName;
        public string itemDes;

        public int itemIndex;
        public GlobalDefineData.Prize_TYPE itemType;
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Starts or extends the coin counter animation. When idle, it runs from startCount to
    /// startCount + addCount over 0.05 s if the change is at most 5 either way, or 0.3 s otherwise.
    /// During a run each further call raises the target and adds 0.15 s. Example: addCoin(3, 100)
    /// aims at 103 over 0.05 s; addCoin(20, x) before it ends makes the target 123 and the length
    /// 0.2 s.
    /// </summary>
    public void addCoin(int addCount, int startCount)
    {
        // These two accumulations only matter while a run is already in progress; on the first
        // call the branch below overwrites both values.
        coinEndCount += addCount;
        coinAddAllTime += 0.15f;
        // The scale pulse restarts on every call, including calls that only extend a running
        // animation.
        coinScale.enabled = true;
        coinScale.ResetToBeginning();
        if (isCoinAdd == false)
        {
            isCoinAdd = true;
            coinAddStartTime = Time.time;
            coinStartCount = startCount;
            coinEndCount = coinStartCount + addCount;
            if (Mathf.Abs(addCount) <= 5)
            {
                coinAddAllTime = 0.05f;
            }
            else
            {
                coinAddAllTime = 0.3f;
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Same scheme as addCoin for the diamond counter, except the short 0.05 s run is used only
    /// when the change is at most 1 either way.
    /// </summary>
    public void addDiamond(int addCount, int startCount)
    {
        diamondEndCount += addCount;
        diamondAddAllTimeValue += 0.15f;
        diamondScale.enabled = true;
        diamondScale.ResetToBeginning();
        if (isDiamondAdd == false)
        {
            isDiamondAdd = true;
            diamondAddStartTimeValue = Time.time;
            diamondStartCount = startCount;
            diamondEndCount = diamondStartCount + addCount;
            if (Mathf.Abs(addCount) <= 1)
            {
                diamondAddAllTimeValue = 0.05f;
            }
            else
            {
                diamondAddAllTimeValue = 0.3f;
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Buys one enemy refill of 60 for diamonds, at most five times, with the price taken from
    /// enemySpendCount. Example: with enemyPurchaseCount at 2, it costs 100 diamonds and the count
    /// becomes 3. When the count is already 5 or more, nothing changes and only the log call runs.
    /// </summary>
    public void addEnemy()
    {
        if (DocFileData.enemyPurchaseCount < 5)
        {
            // The guard above keeps the index within the five entries of enemySpendCount.
            int spendCount = enemySpendCount[DocFileData.enemyPurchaseCount];
            int addCount = 60;

            // In the editor the refill costs nothing, so the diamond check always passes.
            if (GunshipGameData.isEditor)
            {
                spendCount = 0;
            }

            if (DocFileData.diamondCount >= spendCount)
            {
                // The purchase count is raised and persisted before the diamonds are deducted and
                // the enemy points are added.
                DocFileData.enemyPurchaseCount += 1;
                DocFileData.setEnemyPurchaseCount();

                DocFileData.saveDiamond(-spendCount);
                DocFileData.saveEnemy(addCount, true);

                // show() refreshes the counter labels from the saved data (menu scene only) before
                // the dialog closes.
                show();
                unShowEnemy();

                // Reports the spend to PlatformCenter with type 0 and the new purchase count;
                // buyHealthItem and buyArmamentItem report types 2 and 3.
                PlatformCenter.diamondSpendType(0, DocFileData.enemyPurchaseCount);

                PlatformCenter.cancelNotification(0);
            }
            else
            {
                // When diamonds are short, the menu scene closes this dialog and opens the
                // purchase panel on the diamond tab; other scenes show the short tip instead.
                if (Application.loadedLevel == 1)
                {
                    unShowEnemy();
                    showPurchase(PURCHASE_STATE.diamond);
                    show();
                }
                else
                {
                    unShowEnemy();
                    showEasyTipsItem("Sorry! Lack diamonds!");
                }
            }
        }

       GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Once DocFileData.isAdFree is nonzero, it hides the adFree markers on whichever pack panels
    /// have been loaded; a panel not yet loaded is skipped. Both panel loaders call it after
    /// showing a tab, so the markers stay hidden after the panel is re-activated.
    /// </summary>
    public void adFreePost()
    {
        if (DocFileData.isAdFree != 0)
        {
            if (purchaseCoinUnit != null)
            {
                for (int i = 0; i < purchaseCoinUnit.adFree.Length; i++)
                {
                    NGUITools.SetActive(purchaseCoinUnit.adFree[i], false);
                }
            }

            if (purchaseDiamondUnit != null)
            {
                for (int i = 0; i < purchaseDiamondUnit.adFree.Length; i++)
                {
                    NGUITools.SetActive(purchaseDiamondUnit.adFree[i], false);
                }
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Handles a back request. The menu scene dispatches on state to the owning screen or dialog
    /// closer, and the play scene dispatches on playState. Every handled case returns, so the log
    /// call at the end runs only for states with no case. destrbieItem, easyTips and teach ignore
    /// back.
    /// </summary>
    public void back()
    {
        // In the menu scene the click sound plays before the switch, so it also plays for the
        // states that ignore back.
        if (Application.loadedLevel == 1)
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
            switch (state)
            {
                case UI_Main.STATE.start:
                    UI_Started.instance.back();
                    return;
                case UI_Main.STATE.main:
                    UI_Main.instance.back();
                    return;
                case UI_Main.STATE.award:
                    UI_Prize.instance.back();
                    return;
                case UI_Main.STATE.store:
                    UI_Shop.instance.back();
                    return;
                case UI_Main.STATE.upgrade:
                    UI_Upgrade.instance.back();
                    return;
                case UI_Main.STATE.battle:
                    UI_Task2.instance.back();
                    return;
                case UI_Main.STATE.setting:
                    UI_Setting.instance.back();
                    return;
                case UI_Main.STATE.purchase:
                    unShowPurchase();
                    return;
                case UI_Main.STATE.destrbieItem:
                case UI_Main.STATE.easyTips:
                case UI_Main.STATE.teach:
                    return;
                case UI_Main.STATE.enemy:
                    unShowEnemy();
                    return;
                case UI_Main.STATE.tips:
                    unShowTipsItem();
                    return;
                case UI_Main.STATE.enemyInPurchase:
                    unShowEnemy();
                    return;
                case UI_Main.STATE.tipsInPurchase:
                    unShowTipsItem();
                    return;
                case UI_Main.STATE.bounds:
                    UI_Border.instance.unShow();
                    return;
                case UI_Main.STATE.extraPurchase:
                    unShowExtraPurchase();
                    return;
                case UI_Main.STATE.boss:
                    BossOfEnemyUI.instance.back();
                    return;
            }
        }
        else
        {
            switch (playState)
            {
                case UI_Play.STATE.play:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    UI_Play.instance.pauseStart();
                    return;
                case UI_Play.STATE.play_buy_weapon_plane:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    UI_Play.instance.buyWarplaneWeaponEnd();
                    return;
                case UI_Play.STATE.play_teach_help:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    UI_Pause.instance.helpTeachOver();
                    return;
                case UI_Play.STATE.pause:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    if (UI_Pause.instance.isInHelp == false)
                    {
                        UI_Pause.instance.resume();
                    }
                    else
                    {
                        UI_Pause.instance.helpUnDisplay();
                    }
                    return;
                case UI_Play.STATE.buyItem:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    unShowPurchaseBuyItem();
                    return;
                // Declining the bring-back offer moves to over, so a second back request goes to
                // the over branch instead of repeating this one.
                case UI_Play.STATE.die:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    UI_End.instance.endBringBackNo();
                    playState = UI_Play.STATE.over;
                    return;
                // In over, back closes the platform screen view when it is showing; otherwise it
                // only closes the rate prompt, and only if UI_End reports one.
                case UI_Play.STATE.over:
                    if (PlatformCenter.checkScreenViewIsShowing() == false)
                    {
                        if (UI_End.instance.isRate)
                        {
                            UI_End.instance.endRate();
                        }
                    }
                    else
                    {
                        PlatformCenter.closeScreenView();
                    }
                    return;
                case UI_Play.STATE.purchase:
                    unShowPurchase();
                    return;
                case UI_Play.STATE.energy:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    unShowEnemy();
                    return;
                case UI_Play.STATE.tips:
                    unShowTipsItem();
                    return;
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Trades 5 diamonds for one resume-health item, reports spend type 2, refreshes the item shop
    /// labels through showPurchaseBuyItem and blocks input for 0.2 s. With fewer than 5 diamonds it
    /// only shows the short tip. Reached through button sign 94.
    /// </summary>
    public void buyHealthItem()
    {
        int spendDiamondCount = 5;

        if (DocFileData.diamondCount >= spendDiamondCount)
        {
            PlatformCenter.diamondSpendType(2, 0);

            DocFileData.saveDiamond(-spendDiamondCount);
            DocFileData.saveResumeHealth(1);
            showPurchaseBuyItem();
            UI_NotAllowToClick.instance.startNotAllow(0.2f);
        }
        else
        {
            showEasyTipsItem("Sorry! Lack diamonds!");
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Same as buyHealthItem but for one resume-weapon item, with spend type 3; reached through
    /// button sign 95.
    /// </summary>
    public void buyArmamentItem()
    {
        int spendDiamondCount = 5;
        if (DocFileData.diamondCount >= spendDiamondCount)
        {
            PlatformCenter.diamondSpendType(3, 0);

            DocFileData.saveDiamond(-spendDiamondCount);
            DocFileData.saveResumeWeapon(1);
            showPurchaseBuyItem();
            UI_NotAllowToClick.instance.startNotAllow(0.2f);
        }
        else
        {
            showEasyTipsItem("Sorry! Lack diamonds!");
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// The refill countdown label is hidden when enemyCount is at or above enemyMaxCount and shown
    /// otherwise.
    /// </summary>
    public void checkShowedEnemy()
    {
        if (DocFileData.enemyCount >= DocFileData.enemyMaxCount)
        {

            NGUITools.SetActive(enemyFreshTimeLab.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(enemyFreshTimeLab.gameObject, true);
        }
    }

    /// <summary>
    /// Every sign from 0 to 13 goes to Afford.affordStart with this component: the coin packs use
    /// 0–5 and the diamond packs 6–11. Signs 14–79 are ignored. Signs from 80 drive the fixed bar
    /// buttons and dialogs. Every listed case returns, so the closing log call runs only for signs
    /// below 80 or without a case.
    /// </summary>
    public override void commonTapButton(UI_BaseButton obj)
    {
        if (obj.sign < 80)
        {
            if (obj.sign < 14)
            {
                if (obj.sign >= 6)
                {
                    Afford.instance.affordStart(obj.sign, this);
                }
                else if (obj.sign >= 0)
                {
                    Afford.instance.affordStart(obj.sign, this);
                }
            }
        }
        else
        {
            switch (obj.sign)
            {
                case 80:
                    showPurchase(PURCHASE_STATE.coin);
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 81:
                    showPurchase(PURCHASE_STATE.diamond);
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 82:
                    showEnemy();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 83:
                    UI_Setting.instance.show();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 84:
                    back();
                    return;
                case 85:
                    unShowPurchase();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case 86:
                    // Switching tabs inside an open purchase panel only changes the selection; the
                    // state stack is left as it is.
                    purchaseState = PURCHASE_STATE.coin;
                    chooseIndex = (int)purchaseState;
                    showPurchaseChoose();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 87:
                    purchaseState = PURCHASE_STATE.diamond;
                    chooseIndex = (int)purchaseState;
                    showPurchaseChoose();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 88:
                // The third tab (88) and sign 89 have no action.
                case 89:
                    return;
                case 90:
                    addEnemy();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 91:
                    unShowEnemy();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case 92:
                    // Both branches close the dialog; with goStore the OK button then also opens
                    // the shop.
                    if (tipsState != TIPS_STATE.goStore)
                    {
                        unShowTipsItem();
                        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    }
                    else
                    {
                        unShowTipsItem();
                        UI_Task2.instance.goShop();
                        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    }
                    
                    return;
                case 93:
                    unShowTipsItem();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case 94:
                    buyHealthItem();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 95:
                    buyArmamentItem();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 96:
                    unShowPurchaseBuyItem();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case 97:
                    extraPurchaseStart();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 98:
                    back();
                    return;
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Refreshes the three counters from DocFileData, only in the menu scene; enemy shows as count
    /// over cap, for example "45/60".
    /// </summary>
    public void show()
    {
        if (Application.loadedLevel == 1)
        {
            coinLab.text = DocFileData.coinCount + string.Empty;
            diamondLab.text = DocFileData.diamondCount + string.Empty;
            enemyLab.text = DocFileData.enemyCount + "/" + DocFileData.enemyMaxCount;
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Moves the coin and diamond groups to their local origin, hides the coin and diamond add
    /// buttons and hides the enemy group entirely.
    /// </summary>
    void correctItem()
    {
        CoinObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        DiamondObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        coinAddBtn.gameObject.SetActive(false);
        diamondAddBtn.gameObject.SetActive(false);
        EnemyObj.SetActive(false);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Calls init first so the bar buttons exist, records the screen state, and shows the settings
    /// button on the main screen or the back button everywhere else before setting the title.
    /// </summary>
    public void show(UI_Main.STATE state)
    {
        init();
        this.state = state;

        NGUITools.SetActive(baseItemParentGo, true);
        baseItemParentGo.SetActive(true);

        if (state == UI_Main.STATE.main)
        {
            NGUITools.SetActive(backParentGo, false);
            NGUITools.SetActive(settingParentGo, true);
        }
        else
        {
            NGUITools.SetActive(settingParentGo, false);
            NGUITools.SetActive(backParentGo, true);
        }

        showTitlLabel(state);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// In the play scene only the state is recorded; the menu layout and title logic are skipped.
    /// </summary>
    public void show(UI_Play.STATE state)
    {
        init();
        playState = state;
    }

    public void showAll()
    {
        NGUITools.SetActive(allItemParentGo, true);
        init();
    }

    /// <summary>
    /// Called directly or, on first use, by name through Invoke, so a rename must also change the
    /// string in showPurchaseChoose. The first call instantiates the coin pack prefab under the
    /// purchase panel's coin parent, wires the six buttons as signs 0–5 and fills amounts from
    /// Afford.addCoin and fixed price labels. It relies on purchaseItemunit, which showPurchase
    /// creates first.
    /// </summary>
    public void showCoinInvoke()
    {
        if (purchaseCoinUnit == null)
        {
            GameObject coinItem = Resources.Load("ngui/logic/CoinItem") as GameObject;
            coinItem = Instantiate(coinItem) as GameObject;

            purchaseCoinUnit = coinItem.GetComponent<AffordCoinUnit>();

            All_Powerful_Func.setUILoadCommon(purchaseItemunit.coinAffordParentObj.transform, coinItem);

            for (int i = 0; i < 6; i++)
            {
                initButton(purchaseCoinUnit.coinAffordButton[i], ref nguiCoinPurchaseButton[i], 0 + i, false);

                purchaseCoinUnit.coinAffordGetCountLabel[i].text = string.Empty + Afford.instance.addCoin[i];
            }

            purchaseCoinUnit.coinAffordSpendCountLabel[0].text = "$1.99";
            purchaseCoinUnit.coinAffordSpendCountLabel[1].text = "$4.99";
            purchaseCoinUnit.coinAffordSpendCountLabel[2].text = "$9.99";
            purchaseCoinUnit.coinAffordSpendCountLabel[3].text = "$19.99";
            purchaseCoinUnit.coinAffordSpendCountLabel[4].text = "$49.99";
            purchaseCoinUnit.coinAffordSpendCountLabel[5].text = "$99.99";
        }

        // The coin tab is shown and the diamond tab hidden on every call, then the ad-free markers
        // are re-applied.
        NGUITools.SetActive(purchaseItemunit.coinAffordParentObj, true);
        NGUITools.SetActive(purchaseItemunit.diamondAffordParentObj, false);
        adFreePost();

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Diamond counterpart of showCoinInvoke: on first use it loads the diamond pack prefab, wires
    /// the buttons as signs 6–11 and takes amounts from Afford.addDiamond; it is also invoked by
    /// name.
    /// </summary>
    public void showDiamondInvoke()
    {
        if (purchaseDiamondUnit == null)
        {
            GameObject diamondItem = Resources.Load("ngui/logic/DiamondItem") as GameObject;
            diamondItem = Instantiate(diamondItem) as GameObject;

            purchaseDiamondUnit = diamondItem.GetComponent<PurchaseDiamondUnit>();

            All_Powerful_Func.setUILoadCommon(purchaseItemunit.diamondAffordParentObj.transform, diamondItem);
            for (int i = 0; i < 6; i++)
            {
                initButton(purchaseDiamondUnit.diamondAffordButton[i], ref nguiDiamondPurchaseButton[i], 6 + i, false);
                purchaseDiamondUnit.diamondAffordGetCountLabel[i].text = string.Empty + Afford.instance.addDiamond[i];
            }

            purchaseDiamondUnit.diamondAffordSpendCountLabel[0].text = "$1.99";
            purchaseDiamondUnit.diamondAffordSpendCountLabel[1].text = "$4.99";
            purchaseDiamondUnit.diamondAffordSpendCountLabel[2].text = "$9.99";
            purchaseDiamondUnit.diamondAffordSpendCountLabel[3].text = "$19.99";
            purchaseDiamondUnit.diamondAffordSpendCountLabel[4].text = "$49.99";
            purchaseDiamondUnit.diamondAffordSpendCountLabel[5].text = "$99.99";
        }

        NGUITools.SetActive(purchaseItemunit.coinAffordParentObj, false);
        NGUITools.SetActive(purchaseItemunit.diamondAffordParentObj, true);
        adFreePost();

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Shows a short message that closes itself. The play scene pushes playState to tips; any other
    /// scene pushes state to easyTips, which back() ignores. Clicks are blocked for 1 s, and Update
    /// closes it once 1.5 s of real time have passed, so it also closes while Time.timeScale is 0.
    /// </summary>
    public void showEasyTipsItem(string s)
    {
        if (Application.loadedLevel == 2)
        {
            oldPlayState = playState;
            playState = UI_Play.STATE.tips;
        }
        else
        {
            oldState = state;
            state = UI_Main.STATE.easyTips;

            // Over the upgrade detail view, upgradeUpHaveShowed is called before the overlay
            // opens; unShowEasyTipsItem later calls showArmament(false) for the same case.
            if (oldState == UI_Main.STATE.upgrade)
            {
                if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                {
                    UI_Upgrade.instance.upgradeUpHaveShowed();
                }
            }
        }

        NGUITools.SetActive(easyTipsParentItemGo, true);
        easyTipDesLab.text = s;
        easyTipsBackAlphaAdaptor.play(true);
        UI_NotAllowToClick.instance.startNotAllow(1.0f);
        isEasyTipsShow = true;
        easyTipsShowStartTimeValue = Time.realtimeSinceStartup;

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

   /// <summary>
   /// Opens the enemy refill dialog, except on the award screen while the prize slot is running
   /// (slotIsNotStart returns false), where it only logs and returns. It polls the enemy data, then
   /// pushes state, using enemyInPurchase over the purchase panel so oldState still holds the
   /// screen beneath it.
   /// </summary>
   public void showEnemy()
    {
       if (Application.loadedLevel == 1 && UI_Main.instance.myState == UI_Main.STATE.award &&
           UI_Prize.instance.myState == UI_Prize.PrizeState.slot && UI_Slot.instance != null &&
           UI_Slot.instance.slotIsNotStart() == false)
       {
           GunshipGameLogShow.Instance.FuncShowLogic();
           return;
       }

        updateEnemy();
        init();

        if (Application.loadedLevel == 2)
        {
            oldPlayState = playState;
            playState = UI_Play.STATE.energy;
        }
        else
        {
            if (state != UI_Main.STATE.purchase)
            {
                oldState = state;
                state = UI_Main.STATE.enemy;

                if (oldState == UI_Main.STATE.upgrade)
                {
                    if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                    {
                        UI_Upgrade.instance.upgradeUpHaveShowed();
                    }
                }
            }
            else
            {
                state = UI_Main.STATE.enemyInPurchase;
            }
        }

        NGUITools.SetActive(enemyItemParentGo, true);
        // unShowEnemy plays the scale tween backwards; disabling the TweenScale and forcing scale
        // 1 makes the dialog open at full size before the alpha tweens fade it in.
        enemyParentScaleAdaptor.GetComponent<TweenScale>().enabled = false;
        enemyParentScaleAdaptor.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        enemyParentAlphaAdaptor.play(true);
        enemyBackAlphaAdaptor.play(true);

        // Once a day or more has passed since DocFileData.enemyPurchaseTime, that time is reset to
        // now. If the stored text cannot be parsed, getLastAddEnemyTime returns now, so the span
        // is zero and no reset happens on this call.
        if ((All_Powerful_Func.getNowTime() - getLastAddEnemyTime(DocFileData.enemyPurchaseTime)).TotalDays >= 1.0)
        {
            DocFileData.resetEnemyPurchaseTime(All_Powerful_Func.getNowTime().ToString());
        }

        // Chances left are 5 minus the purchase count, for example 3 after two purchases; a count
        // above 4 shows 0.
        if (DocFileData.enemyPurchaseCount <= 4)
        {
            enemyPurchaseLastCountLabel.text = "Tips: [FFFF00]" + (5 - DocFileData.enemyPurchaseCount) + "[-] bought chances left.";
        }
        else
        {
            enemyPurchaseLastCountLabel.text = "Tips: [FFFF00]" + (0) + "[-] bought chances left.";
        }

        // The price shown is the next entry of enemySpendCount, or 0 once all five refills are
        // used.
        if (DocFileData.enemyPurchaseCount <= 4)
        {
            int spendCount = enemySpendCount[DocFileData.enemyPurchaseCount];

            enemySpendLabel.text = spendCount + string.Empty;

        }
        else
        {
            enemySpendLabel.text = "0";
        }

        // Starts the per-frame countdown that updateDisplayEnemy keeps updating until unShowEnemy
        // clears isEnemyShow.
        if (enemyFreshTimeLab != null)
        {
            isEnemyShow = true;
            enemyFreshTimeLab.text = "Next point " + getLeftTime(enemyLastFreshTime) + string.Empty;
            checkShowedEnemy();
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    bool isAddEnemy;
    /// <summary>
    /// Opens the extra-purchase offer, loading its prefab and wiring OK (97) and close (98) on
    /// first use. isEnemyAdd picks the enemy-limit offer or the double coin reward offer and is
    /// kept in isAddEnemy for extraPurchaseStart. state is set directly without touching oldState,
    /// and unShowExtraPurchase always returns to main.
    /// </summary>
    public void showExtraPurchase(bool isEnemyAdd)
    {
        if (extraPurchaseUnit == null)
        {
            GameObject extraPurchaseItem = Resources.Load("ngui/logic/extraPurchase") as GameObject;
            extraPurchaseItem = Instantiate(extraPurchaseItem) as GameObject;

            extraPurchaseUnit = extraPurchaseItem.GetComponent<AddPurchaseUnit>();

            All_Powerful_Func.setUILoadCommon(extraPurchaseParentObj.transform, extraPurchaseItem);
            initButton(extraPurchaseUnit.addPurchaseOKButton, ref nguiExtraPurchaseOkButton, 97, false);
            initButton(extraPurchaseUnit.addPurchaseCloseButton, ref nguiExtraPurchaseCloseButton, 98, false);
        }

        isAddEnemy = isEnemyAdd;
        state = UI_Main.STATE.extraPurchase;
        NGUITools.SetActive(extraPurchaseParentObj, true);

        if (isExtraPurchaseDisplay)
        {
            extraPurchaseUnit.addPurchaseParentAlphaAdaptor.play(true);
            extraPurchaseUnit.addPurchaseBackAlphaAdaptor.play(true);
        }
        else
        {
            isExtraPurchaseDisplay = true;
        }

        // Each mode hides the other mode's picture and writes its own price and description.
        if (isEnemyAdd)
        {
            NGUITools.SetActive(extraPurchaseUnit.addPurchasePicDoubleCoin.gameObject, false);
            extraPurchaseUnit.addPurchaseCountLabel.text = "$1.99";
            extraPurchaseUnit.addPurchaseDesLabel.text = "Stamina limit increased to 90!";
        }
        else
        {
            NGUITools.SetActive(extraPurchaseUnit.addPurchasePicEnemy.gameObject, false);
            extraPurchaseUnit.addPurchaseCountLabel.text = "$4.99";
            extraPurchaseUnit.addPurchaseDesLabel.text = "Double completed level coins rewards!";
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    

    /// <summary>
    /// Opens the purchase panel on the given tab, except on the award screen while the prize slot
    /// is running. The panel prefab and its three tab buttons (86–88) load on first use. The
    /// parameter state is a PURCHASE_STATE and hides the field, so the screen state is reached as
    /// this.state.
    /// </summary>
    public void showPurchase(PURCHASE_STATE state)
    {
        if (Application.loadedLevel == 1 && UI_Main.instance.myState == UI_Main.STATE.award &&
            UI_Prize.instance.myState == UI_Prize.PrizeState.slot && UI_Slot.instance != null &&
            UI_Slot.instance.slotIsNotStart() == false)
        {
            GunshipGameLogShow.Instance.GameShowUpdate();
            return;
        }

        // The platform feature view opened here with -1 is hidden again in unShowPurchase.
        PlatformCenter.showFreatureView(-1);
        init();

        if (purchaseItemunit == null)
        {
            GameObject purchaseItem = Resources.Load("ngui/logic/PurchaseItem") as GameObject;
            purchaseItem = Instantiate(purchaseItem) as GameObject;

            purchaseItemunit = purchaseItem.GetComponent<AffordItemUnit>();

            initButton(purchaseItemunit.affordChooseBtnArr[0], ref nguiPurchaseChooseButton[0], 86, false);
            initButton(purchaseItemunit.affordChooseBtnArr[1], ref nguiPurchaseChooseButton[1], 87, false);
            initButton(purchaseItemunit.affordChooseBtnArr[2], ref nguiPurchaseChooseButton[2], 88, false);

            All_Powerful_Func.setUILoadCommon(purchaseItemParentGo.transform, purchaseItem);
        }

        NGUITools.SetActive(purchaseItemParentGo, true);

        // Pushing only when not already in purchase means reopening the panel, for example from
        // addEnemy, does not overwrite the saved state with purchase.
        if (Application.loadedLevel == 2)
        {
            if (playState != UI_Play.STATE.purchase)
            {
                oldPlayState = playState;
                playState = UI_Play.STATE.purchase;
            }
        }
        else
        {
            if (this.state != UI_Main.STATE.purchase)
            {
                oldState = this.state;
                this.state = UI_Main.STATE.purchase;
                // show(purchase) re-runs the bar layout: the back button appears and showTitlLabel
                // sets the PURCHASE title.
                show(this.state);

                if (oldState == UI_Main.STATE.upgrade)
                {
                    if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                    {
                        UI_Upgrade.instance.upgradeUpHaveShowed();
                    }
                }
            }
        }

        purchaseState = state;
        chooseIndex = (int) purchaseState;
        showPurchaseChoose();

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Opens the in-play item shop, fills its counters from DocFileData and freezes the game with
    /// Time.timeScale 0 and isGamePause until unShowPurchaseBuyItem. The buy methods call it again
    /// after each purchase to refresh the counts.
    /// </summary>
    public void showPurchaseBuyItem()
    {
        init();
        NGUITools.SetActive(purchaseParentObj, true);

        purchaseCoinLab.text = DocFileData.coinCount + string.Empty;
        purchaseDiamondLab.text = DocFileData.diamondCount + string.Empty;
        purchaseEnemyLab.text = DocFileData.enemyCount + string.Empty;

        healthHaveLab.text = DocFileData.resumeHealthCount + string.Empty;
        weaponHaveLab.text = DocFileData.resumeWeaponCount + string.Empty;

        Time.timeScale = 0.0f;
        GunshipGameData.isGamePause = true;

        playState = UI_Play.STATE.buyItem;

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Highlights the tab at chooseIndex among the first two tab objects and shows that tab's pack
    /// panel. The first time a pack panel is needed, a loading circle is started and the loader
    /// runs one second later through Invoke; after that the loader runs at once.
    /// </summary>
    public void showPurchaseChoose()
    {
        for (int i = 0; i < 2; i++)
        {
            if (i == chooseIndex)
            {
                NGUITools.SetActive(purchaseItemunit.affordChooseObjArr[i], true);
                NGUITools.SetActive(purchaseItemunit.affordUnChooseObjArr[i], false);
            }
            else
            {
                NGUITools.SetActive(purchaseItemunit.affordChooseObjArr[i], false);
                NGUITools.SetActive(purchaseItemunit.affordUnChooseObjArr[i], true);
            }
        }

        if (chooseIndex == 0)
        {
            if (purchaseCoinUnit == null)
            {
                UI_NotAllowToClick.instance.startLoadingCircle();
                Invoke("showCoinInvoke", 1.0f);
            }
            else
            {
                showCoinInvoke();
            }
        }
        else if (chooseIndex == 1)
        {
            if (purchaseDiamondUnit == null)
            {
                UI_NotAllowToClick.instance.startLoadingCircle();
                Invoke("showDiamondInvoke", 1.0f);
            }
            else
            {
                showDiamondInvoke();
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Item tips dialog. It pushes the state the same way as showEnemy, using tipsInPurchase over
    /// the purchase panel. tipsItemInit guarantees itemDesUnit exists before any of its children
    /// are touched.
    /// </summary>
    public void showTipsItem(DestribeItem item, TIPS_STATE tipsState)
    {
        this.tipsState = tipsState;

        if (Application.loadedLevel == 2)
        {
            oldPlayState = playState;
            playState = UI_Play.STATE.tips;
        }
        else
        {
            if (state != UI_Main.STATE.purchase)
            {
                oldState = state;
                state = UI_Main.STATE.tips;

                if (oldState == UI_Main.STATE.upgrade)
                {
                    if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                    {
                        UI_Upgrade.instance.upgradeUpHaveShowed();
                    }
                }
            }
            else
            {
                state = UI_Main.STATE.tipsInPurchase;
            }
        }

        tipsItemInit();
        NGUITools.SetActive(tipsParentItemGo, true);
        // Each overload shows its own sub-panel of the shared tips prefab and hides the other two.
        NGUITools.SetActive(itemDesUnit.describeItemTipsParent, true);
        NGUITools.SetActive(itemDesUnit.warplaneDesParent, false);
        NGUITools.SetActive(itemDesUnit.starItemTipsParent, false);

        itemDesUnit.describeItemSign.spriteName = item.itemSprite;
        // The pixel-exchange component is added to the sprite on first use and reused afterwards.
        ExchangePixelUnit exchangePixelUnit = itemDesUnit.describeItemSign.gameObject.GetComponent<ExchangePixelUnit>();
        if (exchangePixelUnit == null)
        {
            exchangePixelUnit = itemDesUnit.describeItemSign.gameObject.AddComponent<ExchangePixelUnit>();
        }
        // The play scene takes the atlas from UI_End and every other scene from
        // UI_Main.prizeAtlas.
        if (Application.loadedLevel == 2)
        {
            exchangePixelUnit.change(UI_End.instance.atlas, 70.0f, ref destribeItemSignLight, item.itemIndex, item.itemType);
        }
        else
        {
            exchangePixelUnit.change(UI_Main.instance.prizeAtlas, 70.0f, ref destribeItemSignLight, item.itemIndex, item.itemType);
        }

        // [FFFF00] and [-] are NGUI colour markup that show the count in yellow.
        itemDesUnit.describeItemCount.text = "Have:[FFFF00]" + item.itemCount + "[-]";
        itemDesUnit.describeItemDes.text = item.itemDes;
        itemDesUnit.describeItemName.text = item.itemName;
        itemDesUnit.tipsTitl.text = "ITEM";

        // Same reset as in showEnemy: the closing scale tween from unShowTipsItem is disabled and
        // scale forced to 1 before fading in.
        itemDesUnit.tipParentScaleAdaptor.GetComponent<TweenScale>().enabled = false;
        itemDesUnit.tipParentScaleAdaptor.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        itemDesUnit.tipParentAlphaAdaptor.play(true);
        itemDesUnit.tipBackAlphaAdaptor.play(true);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Plane details dialog. It pushes state like the item overload, shows the warplane sub-panel,
    /// uses the sprite "plane" plus planeIndex, writes the four stats and sizes their bars, and
    /// shows the cost with the matching currency icon.
    /// </summary>
    public void showTipsItem(WarplaneLoadCvsReader.PlaneDes planeDes, string planeDesTips, TIPS_STATE tipsState)
    {
        this.tipsState = tipsState;

        if (Application.loadedLevel == 2)
        {
            oldPlayState = playState;
            playState = UI_Play.STATE.tips;
        }
        else
        {
            if (state != UI_Main.STATE.purchase)
            {
                oldState = state;
                state = UI_Main.STATE.tips;

                if (oldState == UI_Main.STATE.upgrade)
                {
                    if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                    {
                        UI_Upgrade.instance.upgradeUpHaveShowed();
                    }
                }
            }
            else
            {
                state = UI_Main.STATE.tipsInPurchase;
            }
        }

        tipsItemInit();
        NGUITools.SetActive(tipsParentItemGo, true);
        NGUITools.SetActive(itemDesUnit.warplaneDesParent, true);
        NGUITools.SetActive(itemDesUnit.describeItemTipsParent, false);
        NGUITools.SetActive(itemDesUnit.starItemTipsParent, false);

        itemDesUnit.warplanePic.spriteName = "plane" + planeDes.planeIndex;

        ExchangeWeaponPixelUnit exchangePixelUnit = itemDesUnit.warplanePic.gameObject.GetComponent<ExchangeWeaponPixelUnit>();
        if (exchangePixelUnit == null)
        {
            exchangePixelUnit = itemDesUnit.warplanePic.gameObject.AddComponent<ExchangeWeaponPixelUnit>();
        }
        exchangePixelUnit.change(UI_Main.instance.prizeAtlas, 60.0f, 0.7f);

        itemDesUnit.warplaneSpeed.text = planeDes.planeSpeed + string.Empty;
        itemDesUnit.warplaneAutoAim.text = planeDes.planeAutoAim + string.Empty;
        itemDesUnit.warplaneHp.text = planeDes.planeHealth + string.Empty;
        itemDesUnit.warplaneFix.text = planeDes.planeFiexibility + string.Empty;

        // Each background bar takes the full length computed in init.
        itemDesUnit.hpBase.width = HP_LENGTH;
        itemDesUnit.topSpeedBack.width = TOP_SPEED_LENGTH;
        itemDesUnit.turnRateBack.width = TURN_RATE_LENGTH;
        itemDesUnit.autoAimBack.width = AUTO_AIM_LENGTH;

        // Each fill is its rate times the full length, truncated. Example: planeSpeedRate 0.5 with
        // TOP_SPEED_LENGTH 72 gives a 36-pixel bar.
        itemDesUnit.hpOutside.width = (int)(planeDes.planeHealthMinRate * HP_LENGTH);
        itemDesUnit.topSpeedUp.width = (int)(planeDes.planeSpeedRate * TOP_SPEED_LENGTH);
        itemDesUnit.turnRateUp.width = (int)(planeDes.planeFiexibilityRate * TURN_RATE_LENGTH);
        itemDesUnit.autoAimUp.width = (int)(planeDes.planeAutoAimRate * AUTO_AIM_LENGTH);

        itemDesUnit.warplaneDestribeLabel.text = planeDesTips + string.Empty;


        // The cost icon for the plane's currency is shown and the other one is hidden.
        if (planeDes.planeBuyType == GlobalDefineData.Prize_TYPE.COIN)
        {
            NGUITools.SetActive(itemDesUnit.warplaneCostCoin, true);
            NGUITools.SetActive(itemDesUnit.warplaneCostDiamond, false);
        }
        else
        {
            NGUITools.SetActive(itemDesUnit.warplaneCostDiamond, true);
            NGUITools.SetActive(itemDesUnit.warplaneCostCoin, false);
        }

        itemDesUnit.warplaneCostCount.text = planeDes.planeBuyCount + string.Empty;

        itemDesUnit.tipsTitl.text = planeDes.planeName;

        itemDesUnit.tipParentScaleAdaptor.GetComponent<TweenScale>().enabled = false;
        itemDesUnit.tipParentScaleAdaptor.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        itemDesUnit.tipParentAlphaAdaptor.play(true);
        itemDesUnit.tipBackAlphaAdaptor.play(true);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Star help dialog. des[i] fills starTipLabel[i], and isGet[i] lights or dims
    /// tipsStarLight[i]. Each input array must be no longer than the prefab's matching array,
    /// because the loops index the prefab arrays by the input lengths.
    /// </summary>
    public void showTipsItem(string[] des, bool[] isGet, TIPS_STATE tipsState)
    {
        this.tipsState = tipsState;

        if (Application.loadedLevel == 2)
        {
            oldPlayState = playState;
            playState = UI_Play.STATE.tips;
        }
        else
        {
            if (state != UI_Main.STATE.purchase)
            {
                oldState = state;
                state = UI_Main.STATE.tips;

                if (oldState == UI_Main.STATE.upgrade)
                {
                    if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                    {
                        UI_Upgrade.instance.upgradeUpHaveShowed();
                    }
                }
            }
            else
            {
                state = UI_Main.STATE.tipsInPurchase;
            }
        }

        tipsItemInit();
        NGUITools.SetActive(tipsParentItemGo, true);
        NGUITools.SetActive(itemDesUnit.starItemTipsParent, true);
        NGUITools.SetActive(itemDesUnit.warplaneDesParent, false);
        NGUITools.SetActive(itemDesUnit.describeItemTipsParent, false);

        for (int i = 0; i < des.Length; i++)
        {
            itemDesUnit.starTipLabel[i].text = des[i];
        }

        for (int i = 0; i < isGet.Length; i++)
        {
            if (isGet[i] == true)
            {
                NGUITools.SetActive(itemDesUnit.tipsStarLight[i], true);
            }
            else
            {
                NGUITools.SetActive(itemDesUnit.tipsStarLight[i], false);
            }
        }

        itemDesUnit.tipsTitl.text = "HELP";

        itemDesUnit.tipParentScaleAdaptor.GetComponent<TweenScale>().enabled = false;
        itemDesUnit.tipParentScaleAdaptor.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        itemDesUnit.tipParentAlphaAdaptor.play(true);
        itemDesUnit.tipBackAlphaAdaptor.play(true);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Sets the bar title for the screen state, the plane swing sound level (0 or
    /// DocFileData.sound) and, where shadows are supported, the shadow projector. States with no
    /// branch leave all three as they were, and upgrade leaves the sound level unchanged.
    /// </summary>
    public void showTitlLabel(UI_Main.STATE state)
    {
        if (state == UI_Main.STATE.purchase)
        {
            describeStateLabel.text = "PURCHASE";
            SO_Audio.instance.setPlaneSwingAudio(0.0f);
            // checkNotHaveShadow returning true skips the projector and shadow toggles, so on such
            // devices they keep whatever state they already had.
            if (SO_MobileLayer.checkNotHaveShadow() == false)
            {

                projectorCamera.active = false;
                shadow.enabled = false;
            }
        }
        else if (state == UI_Main.STATE.award)
        {
            describeStateLabel.text = "AWARD";
            SO_Audio.instance.setPlaneSwingAudio(0.0f);
            if (SO_MobileLayer.checkNotHaveShadow() == false)
            {

                projectorCamera.active = true;
                shadow.enabled = true;
            }
        }
        else if (state == UI_Main.STATE.store)
        {
            describeStateLabel.text = "STORE";
            SO_Audio.instance.setPlaneSwingAudio(DocFileData.sound);
            if (SO_MobileLayer.checkNotHaveShadow() == false)
            {

                projectorCamera.active = true;
                shadow.enabled = true;
            }
        }
        else if (state == UI_Main.STATE.upgrade)
        {
            describeStateLabel.text = "UPGRADE";
            if (SO_MobileLayer.checkNotHaveShadow() == false)
            {

                projectorCamera.active = true;
                shadow.enabled = true;
            }
        }
        else if (state == UI_Main.STATE.battle)
        {
            if (SO_MobileLayer.checkNotHaveShadow() == false)
            {

                projectorCamera.active = false;
                shadow.enabled = false;
            }

            // The battle screen title depends on whether UI_Task2 is choosing a common level.
            if (UI_Task2.instance.myState == UI_Task2.STATE.chooseCommonLevel)
            {
                describeStateLabel.text = "LEVEL";
            }
            else
            {
                describeStateLabel.text = "MISSION";
            }

            SO_Audio.instance.setPlaneSwingAudio(0.0f);
        }
        else if (state == UI_Main.STATE.main)
        {
            if (SO_MobileLayer.checkNotHaveShadow() == false)
            {

                projectorCamera.active = true;
                shadow.enabled = true;
            }

            describeStateLabel.text = "MENU";
            SO_Audio.instance.setPlaneSwingAudio(DocFileData.sound);
        }
        else if (state == UI_Main.STATE.boss)
        {
            if (SO_MobileLayer.checkNotHaveShadow() == false)
            {

                projectorCamera.active = false;
                shadow.enabled = false;
            }

            describeStateLabel.text = "BOSS";
            SO_Audio.instance.setPlaneSwingAudio(0.0f);
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void extraPurchaseOk()
    {
        UI_Main.instance.revonateExtraAwardButton();
    }

    /// <summary>
    /// Starts store product 12 for the enemy-limit offer unless enemyMaxCount is already 90, or
    /// product 13 for the double reward offer unless isAwardDouble is 1, and closes the offer in
    /// every case.
    /// </summary>
    public void extraPurchaseStart()
    {
        if (isAddEnemy)
        {
            if (DocFileData.enemyMaxCount != 90)
            {
                Afford.instance.affordStart(12, this);
            }
        }
        else
        {
            if (DocFileData.isAwardDouble != 1)
            {
                Afford.instance.affordStart(13, this);
            }
        }
        unShowExtraPurchase();

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Parses a saved time string. On failure it stores the current time through
    /// DocFileData.setEnemyTime and returns now, so callers measure a zero span. The log call runs
    /// before the return in both cases.
    /// </summary>
    System.DateTime getLastAddEnemyTime(string s)
    {
        System.DateTime dt = System.DateTime.Now;
        System.DateTime dtNow = System.DateTime.Now;
        try
        {
            dt = System.DateTime.Parse(s);
        }
        catch (Exception e)
        {
            DocFileData.setEnemyTime(dtNow.ToString());
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
        return dt;
    }

    /// <summary>
    /// Formats seconds as minutes and seconds, each padded to at least two digits. Example: 125
    /// gives m = 2 and s = 5, so "02:05"; 605 gives "10:05". Zero or negative input falls through
    /// to "00:00".
    /// </summary>
    public string getLeftTime(int left)
    {
        if (left > 0)
        {
            int m = left / 60;
            int s = left % 60;

            if (m < 10 && s < 10)
            {
                return 0 + string.Empty + m + ":0" + s;
            }
            else if (m < 10 && s >= 10)
            {
                return 0 + string.Empty + m + ":" + s;
            }
            else if (m >= 10 && s < 10)
            {
                return string.Empty + m + ":0" + s;
            }
            else if (m >= 10 && s >= 10)
            {
                return string.Empty + m + ":" + s;
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();

        return "00:00";
    }

    /// <summary>
    /// Wires the fixed buttons once, because the null check on the enemy OK wrapper fails after the
    /// first call. The enemy dialog buttons (90, 91) are always wired. The menu scene adds the bar
    /// buttons (80–84) and the stat bar lengths, while the play scene adds the item shop buttons
    /// (94–96). The first call also starts the enemy poll timer.
    /// </summary>
    public void init()
    {
        if (nguiEnmeyItemOkButton == null)
        {
            checkEnemyTime = Time.realtimeSinceStartup;

            initButton(enemyItemOkBtn, ref nguiEnmeyItemOkButton, 90, false);
            initButton(enemyItemCloseBtn, ref nguiEnemyItemCloseButton, 91, false);

            if (Application.loadedLevel != 2)
            {
                initButton(coinAddBtn, ref nguiCoinAddButton, 80, true);
                initButton(diamondAddBtn, ref nguiDiamondAddButton, 81, true);
                initButton(enemyAddBtn, ref nguiEnemyAddButton, 82, true);

                initButton(backBtn, ref nguiBackButton, 84, false);
                initButton(settingBtn, ref nguiSettingButton, 83, false);

                // The lengths scale with the UI scale relative to 800. Example: ngui_scale_vec.x
                // of 1600 gives 176, 144, 152 and 160 pixels.
                HP_LENGTH = (int)(88 * GunshipGameData.ngui_scale_vec.x / 800.0f);
                TOP_SPEED_LENGTH = (int)(72 * GunshipGameData.ngui_scale_vec.x / 800.0f);
                TURN_RATE_LENGTH = (int)(76 * GunshipGameData.ngui_scale_vec.x / 800.0f);
                AUTO_AIM_LENGTH = (int)(80 * GunshipGameData.ngui_scale_vec.x / 800.0f);
            }
            else
            {
                initButton(buyHealthBtn, ref nguiBuyHealthButton, 94, true);
                initButton(buyWeaponBtn, ref nguiBuyWeaponButton, 95, true);
                initButton(purchaseClostBtn, ref nguiPurchaseCloseButton, 96, true);
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    AffordCoinUnit purchaseCoinUnit;
    PurchaseDiamondUnit purchaseDiamondUnit;
    AffordLiftUnit purchaseLiftUnit;
    AffordItemUnit purchaseItemunit;
    AddPurchaseUnit extraPurchaseUnit;
    /// <summary>
    /// Asks the current menu screen to refresh its UI. While the purchase panel is open it uses
    /// oldState, so the screen underneath refreshes. Only main, store and upgrade respond.
    /// </summary>
    public void postUI()
    {
        if (Application.loadedLevel == 1)
        {
            UI_Main.STATE stateValue = (state != UI_Main.STATE.purchase) ? state : oldState;
            switch (stateValue)
            {
                case UI_Main.STATE.main:
                    UI_Main.instance.postUI();
                    break;
                case UI_Main.STATE.store:
                    UI_Shop.instance.postUI();
                    break;
                case UI_Main.STATE.upgrade:
                    UI_Upgrade.instance.postUI();
                    break;
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void playAni(bool isEnter)
    {
        itemThor.play(isEnter);
    }

    /// <summary>
    /// Runs init so the buttons are wired, then shows the GetPrizeItemAniUI item panel; startUnshow
    /// hides it again.
    /// </summary>
    public void startShow()
    {
        init();

        NGUITools.SetActive(GetPrizeItemAniUI.instance.itemUIPanelGo, true);
    }

    public void startUnshow()
    {
        NGUITools.SetActive(GetPrizeItemAniUI.instance.itemUIPanelGo, false);
    }

    /// <summary>
    /// Loads the shared tips prefab once under tipsParentItemGo and wires OK (92) and close (93).
    /// In the play scene the prefab is also moved to the "UI" layer.
    /// </summary>
    public void tipsItemInit()
    {
        if (itemDesUnit == null)
        {
            GameObject tipsItem = Resources.Load("ngui/logic/TipsItem") as GameObject;
            tipsItem = Instantiate(tipsItem) as GameObject;

            itemDesUnit = tipsItem.GetComponent<OneItemInfoUnit>();

            All_Powerful_Func.setUILoadCommon(tipsParentItemGo.transform, tipsItem);
            initButton(itemDesUnit.tipsToOKButton, ref nguiTipsOkButton, 92, false);
            initButton(itemDesUnit.tipsToCloseButton, ref nguiTipsCloseButton, 93, false);

            if (Application.loadedLevel == 2)
            {
                All_Powerful_Func.setLayer(tipsItem, "UI");
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    UI_BaseButton nguiBackButton;
    UI_BaseButton nguiSettingButton;
    UI_BaseButton nguiCoinAddButton;
    UI_BaseButton nguiDiamondAddButton;
    UI_BaseButton nguiEnemyAddButton;
    UI_BaseButton nguiTipsOkButton;
    UI_BaseButton nguiTipsCloseButton;

    UI_BaseButton nguiEnmeyItemOkButton;
    UI_BaseButton nguiEnemyItemCloseButton;

    public void unShow()
    {
        NGUITools.SetActive(itemParentGo, false);
    }

    public void unShowAll()
    {
        NGUITools.SetActive(allItemParentGo, false);
    }

    /// <summary>
    /// Called by updateEasyTipDisplay when the tip times out. It restores the saved state and
    /// re-shows the upgrade armament view that showEasyTipsItem closed.
    /// </summary>
    public void unShowEasyTipsItem()
    {
        NGUITools.SetActive(easyTipsParentItemGo, false);
        if (Application.loadedLevel == 2)
        {
            playState = oldPlayState;
        }
        else
        {
            state = oldState;

            if (state == UI_Main.STATE.upgrade)
            {
                if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                {
                    UI_Upgrade.instance.showArmament(false);
                }
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Stops the countdown and pops the state: from enemy it returns to oldState, and any other
    /// menu state, namely enemyInPurchase, returns to purchase. The dialog is closed by reversing
    /// its tweens rather than deactivating its parent, with clicks blocked for 0.3 s meanwhile.
    /// </summary>
    public void unShowEnemy()
    {
        isEnemyShow = false;
        if (Application.loadedLevel == 2)
        {
            playState = oldPlayState;
        }
        else
        {
            if (state == UI_Main.STATE.enemy)
            {
                state = oldState;
                if (state == UI_Main.STATE.upgrade)
                {
                    if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                    {
                        UI_Upgrade.instance.showArmament(false);
                    }

                }
            }
            else
            {
                state = UI_Main.STATE.purchase;
            }
        }

        enemyParentAlphaAdaptor.play(false);
        enemyParentScaleAdaptor.play(false);
        enemyBackAlphaAdaptor.play(false);
        UI_NotAllowToClick.instance.startNotAllow(0.3f);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Always returns to main regardless of where the offer was opened, then fades the offer out
    /// with a 0.3 s click block.
    /// </summary>
    public void unShowExtraPurchase()
    {
        state = UI_Main.STATE.main;
        extraPurchaseUnit.addPurchaseParentAlphaAdaptor.play(false);
        extraPurchaseUnit.addPurchaseBackAlphaAdaptor.play(false);
        UI_NotAllowToClick.instance.startNotAllow(0.3f);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Hides the feature view and pops the state. In the menu scene, show(state) re-runs the bar
    /// layout so the title and the back or settings button match the restored screen.
    /// </summary>
    public void unShowPurchase()
    {
        PlatformCenter.hideFreatureView();

        if (Application.loadedLevel == 2)
        {
            playState = oldPlayState;
        }
        else
        {
            state = oldState;
            show(state);

            if (state == UI_Main.STATE.upgrade)
            {
                if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                {
                    UI_Upgrade.instance.showArmament(false);
                }
            }
        }

        NGUITools.SetActive(purchaseItemParentGo, false);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Unfreezes time and forces playState to play, whatever state the shop was opened from, then
    /// restarts the plane sound and resets the weapon and item UI of UI_Play.
    /// </summary>
    public void unShowPurchaseBuyItem()
    {
        NGUITools.SetActive(purchaseParentObj, false);

        Time.timeScale = 1.0f;
        GunshipGameData.isGamePause = false;

        playState = UI_Play.STATE.play;
        SO_Audio.instance.warplaneStartSwing();
        UI_Play.instance.controler.uiWeaponShoot.reset();
        UI_Play.instance.showItem();

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Requires itemDesUnit, so it must follow a showTipsItem call. Tipping out of tipsInPurchase
    /// returns to purchase and leaves oldState alone; otherwise oldState is restored.
    /// </summary>
    public void unShowTipsItem()
    {
        itemDesUnit.tipParentAlphaAdaptor.play(false);
        itemDesUnit.tipParentScaleAdaptor.play(false);
        itemDesUnit.tipBackAlphaAdaptor.play(false);
        UI_NotAllowToClick.instance.startNotAllow(GlobalDefineData.ANI_INVOKE_TIME);

        if (Application.loadedLevel == 2)
        {
            playState = oldPlayState;
        }
        else
        {
            if (state == UI_Main.STATE.tipsInPurchase)
            {
                state = UI_Main.STATE.purchase;
            }
            else
            {
                state = oldState;

                if (state == UI_Main.STATE.upgrade)
                {
                    if (UI_Upgrade.instance.myState == UI_Upgrade.STATE.seeDetail)
                    {
                        UI_Upgrade.instance.showArmament(false);
                    }
                }
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    
    /// <summary>
    /// Polls the enemy data every two seconds of real time and runs the countdown, the counter
    /// animations and the tip timeout. The counter animations use Time.time, which stops while
    /// timeScale is 0, whereas the enemy and tip timers use realtimeSinceStartup and keep running.
    /// </summary>
    void Update()
    {
        if (Time.realtimeSinceStartup - checkEnemyTime >= 2.0f)
        {
            updateEnemy();
        }
        updateDisplayEnemy();
        if (isCoinAdd)
        {
            updateCoin();
        }
        if (isDiamondAdd == true)
        {
            updateDiamond();
        }

        if (isEasyTipsShow == true)
        {
            updateEasyTipDisplay();
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Interpolates the coin label between start and end counts by elapsed fraction, truncated.
    /// Example: 100 to 123 over 0.2 s gives 111 at 0.1 s. Once the time is up, the label shows the
    /// saved DocFileData.coinCount, which can differ from coinEndCount, and the run ends.
    /// </summary>
    public void updateCoin()
    {
        if (Time.time - coinAddStartTime <= coinAddAllTime)
        {
            float lerp = (Time.time - coinAddStartTime)/coinAddAllTime;
            int nowCount = (int)Mathf.Lerp(coinStartCount, coinEndCount, lerp);

            coinLab.text = nowCount + string.Empty;
        }
        else
        {
            coinLab.text = DocFileData.coinCount + string.Empty;
            isCoinAdd = false;
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Same interpolation as updateCoin for the diamond label, ending on the saved
    /// DocFileData.diamondCount.
    /// </summary>
    public void updateDiamond()
    {
        if (Time.time - diamondAddStartTimeValue <= diamondAddAllTimeValue)
        {
            float lerp = (Time.time - diamondAddStartTimeValue) / diamondAddAllTimeValue;
            int nowCount = (int)Mathf.Lerp(diamondStartCount, diamondEndCount, lerp);

            diamondLab.text = nowCount + string.Empty;
        }
        else
        {
            diamondLab.text = DocFileData.diamondCount + string.Empty;
            isDiamondAdd = false;
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Counts the refill timer down each frame. Example: enemyLastFreshTime 60 with 45 s elapsed
    /// leaves 15, shown as "00:15". At zero or below it polls updateEnemy, then restarts the
    /// countdown at 360 s from now, overwriting the values updateEnemy may have just set.
    /// </summary>
    public void updateDisplayEnemy()
    {
        if (isEnemyShow)
        {
            int nowLeftTime = enemyLastFreshTime - (int)(Time.realtimeSinceStartup - enemyShowTimeValue);

            if (nowLeftTime <= 0)
            {
                updateEnemy();
                enemyLastFreshTime = 360;
                enemyShowTimeValue = Time.realtimeSinceStartup;
            }

            enemyFreshTimeLab.text = "Next point " + getLeftTime(nowLeftTime) + string.Empty;
            checkShowedEnemy();
        }
        
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Realtime at which the short tip opened; updateEasyTipDisplay closes the tip 1.5 s later.
    /// </summary>
    [FormerlySerializedAs("easyTipsShowStartTime")] public float easyTipsShowStartTimeValue;
    public bool isEasyTipsShow;

    public void updateEasyTipDisplay()
    {
        if (Time.realtimeSinceStartup - easyTipsShowStartTimeValue >= 1.5f)
        {
            isEasyTipsShow = false;
            unShowEasyTipsItem();
        }
        
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Resets the two-second poll timer, then acts only when DocFileData.isFirstTimeLoading is
    /// nonzero. On device it reads the remaining seconds and the points gained from the platform
    /// activity, saving any positive gain. In the editor it grants one point per full ten minutes
    /// since lastAddEnemyTime and restarts that clock. Either path restarts the countdown base.
    /// </summary>
    public void updateEnemy()
    {
        checkEnemyTime = Time.realtimeSinceStartup;
        if (DocFileData.isFirstTimeLoading != 0)
        {
            if (GunshipGameData.isEditor == false)
            {
                // Without a platform activity object nothing is read, and the countdown keeps its
                // previous enemyLastFreshTime.
                if (PlatformCenter.currentActivity != null)
                {
                    enemyLastFreshTime = PlatformCenter.currentActivity.Call<int>("GetEnemyLastTime");
                    int diffTime = PlatformCenter.currentActivity.Call<int>("GetEnemyDiffTime");

                    if (diffTime > 0)
                    {
                        DocFileData.saveEnemy(diffTime, false);

                        if (Application.loadedLevel == 1)
                        {
                            show();
                        }
                    }
                }
            }
            else
            {
                enemyLastFreshTime = 60;
                TimeSpan timeSpan = All_Powerful_Func.getNowTime() - getLastAddEnemyTime(DocFileData.lastAddEnemyTime);
                if (timeSpan.TotalMinutes >= 10)
                {
                    // The cast applies before the division, so 35.7 minutes gives 35 / 10 = 3
                    // points. The stored time then becomes now, so the 5 leftover minutes do not
                    // count toward the next point.
                    int jumpCount = (int)timeSpan.TotalMinutes / 10;

                    DocFileData.saveEnemy(jumpCount, false);
                    DocFileData.setEnemyTime(All_Powerful_Func.getNowTime().ToString());
                    if (Application.loadedLevel == 1)
                    {
                        show();
                    }
                }
            }

            // The countdown shown by updateDisplayEnemy is measured from this moment.
            enemyShowTimeValue = Time.realtimeSinceStartup;
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
