/*
 * Shows the end-of-level screens for a plane death, a failed mission or a successful mission, and
 * moves the game on to the next level, a retry or the upgrade screen. endStart(STATE) is the entry
 * point: it records myState, pauses play, shows the matching panel, changes energy and saves. The
 * success path runs as a timed chain of Invoke calls (stars, shine bar, coin count-up, item drops,
 * then the buttons), and Update advances the counters that those calls switch on. Button taps
 * arrive in commonTapButton, which queues screen changes through the single pending slot of
 * setDelay, and updateDelay fires that slot on unscaled time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_End : UI_BaseLogic
{
    /// <summary>
    /// Sizes every drop-slot array. setPieceData writes the indices that randomPiece returns into
    /// arrays of this length, so a level's drop table can have at most four entries.
    /// </summary>
    private const int PIECE_COUNT = 4;
    /// <summary>
    /// Signature of the no-argument callback that setDelay stores and updateDelay runs once, after
    /// the delay has passed.
    /// </summary>
    public delegate void defer();
    [UnityEngine.Serialization.FormerlySerializedAs("delayDelegate")]
    public defer deferDelegate = null;//成功或失败立刻的动画结束后弹出的结果界面的延时调用
    [UnityEngine.Serialization.FormerlySerializedAs("isDelayStart")]
    public bool isDeferStart = false;//成功或失败立刻的动画延时状态
    [UnityEngine.Serialization.FormerlySerializedAs("startDelayTime")]
    public float startDeferTime = 0;//成功或失败立刻的动画延时开始时间
    [UnityEngine.Serialization.FormerlySerializedAs("allDelayTime")]
    public float allDeferTime = 0;//成功或失败立刻的动画延时时间

    public enum STATE
    { 
        nothing,
        Mission_Success,
        Mission_Faild,
        Plane_Die,
    }
    /// <summary>
    /// Set by endStart. playAni reads it to pick which panel to hide, and next reads it to choose
    /// resetPlane(true) or resetPlane(false).
    /// </summary>
    public STATE myState = STATE.nothing;//界面状态，分三种，成功，失败，飞机死亡
    //飞机死亡
    [UnityEngine.Serialization.FormerlySerializedAs("planeDieParentObj")]
    public GameObject warplaneDiedParentObj;
    [UnityEngine.Serialization.FormerlySerializedAs("buy")]
    public GameObject buyBtn;
    [UnityEngine.Serialization.FormerlySerializedAs("closeButton")]
    public GameObject exitBtn;
    public UILabel coinLabel;               //金币数
    public UILabel diamondLabel;            //钻石数
    public UILabel enemyLabel;              //能量数
    public UILabel spendDiamondLabel;       //购买损失钻石的数值Label
    [UnityEngine.Serialization.FormerlySerializedAs("dieTime")]
    public float diedTime = 0;
    //成功
    [UnityEngine.Serialization.FormerlySerializedAs("isSuccess")]
    public bool isSuccessed = false;
    /// <summary>
    /// Gates the success-panel buttons. displaySuccess clears it and successOver sets it, so taps
    /// made while the star and coin animation is still running are ignored.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("isSuccessDisplayOver")]
    public bool isSuccessedShowedOver = false;
    [UnityEngine.Serialization.FormerlySerializedAs("successParentObj")]
    public GameObject successParentGo;               //加载游戏成功UI界面
    [UnityEngine.Serialization.FormerlySerializedAs("successNext")]
    public GameObject successNextGo;                 //游戏成功界面“下一关”
    [UnityEngine.Serialization.FormerlySerializedAs("successRetry")]
    public GameObject successRetryGo;                //游戏成功界面“再来一次”
    [UnityEngine.Serialization.FormerlySerializedAs("successNextLevel")]
    public GameObject successNextLevelGo;            //直接进入下一关
    [UnityEngine.Serialization.FormerlySerializedAs("successStarTips")]
    public GameObject successStarTipsGo;             //获取星星的条件
    [UnityEngine.Serialization.FormerlySerializedAs("pieceParent")]
    public GameObject pieceParentGo;                 //获得图纸界面的父物体
    [UnityEngine.Serialization.FormerlySerializedAs("successAllAwardCount")]
    public UILabel successedAllPrizeCount;                //游戏成功计算的总收益
    [UnityEngine.Serialization.FormerlySerializedAs("successAwardCount")]
    public UILabel[] successedPrizeCount = new UILabel[2];              //游戏成功界面击杀奖励与拾取奖励
    [UnityEngine.Serialization.FormerlySerializedAs("tweenScaleAda")]
    public Tool_TweenScaleAdaptor[] tweenScaleAdaArr = new Tool_TweenScaleAdaptor[PIECE_COUNT];         //四张图纸的放大缩小动画
    [UnityEngine.Serialization.FormerlySerializedAs("piece")]
    public UISprite[] pieceArr = new UISprite[PIECE_COUNT];                  //四张图纸
    [UnityEngine.Serialization.FormerlySerializedAs("pieceLight")]
    public UISprite[] pieceLightArr = new UISprite[PIECE_COUNT];             //四张图纸背光
    [UnityEngine.Serialization.FormerlySerializedAs("pieceCount")]
    public UILabel[] pieceCountArr = new UILabel[PIECE_COUNT];               //四张图纸对应的数量
    [UnityEngine.Serialization.FormerlySerializedAs("successShine")]
    public UISprite successShineSpr;             //游戏成功进度上光照Sprite
    public GameObject successShineBack;          //游戏成功进度的背景
    public TweenAlpha successShineAlpha;         //游戏成功进度条闪动效果
    [UnityEngine.Serialization.FormerlySerializedAs("pieceBackground")]
    public GameObject[] pieceBgGoArr = new GameObject[PIECE_COUNT];        //四张图纸打开的背景
    [UnityEngine.Serialization.FormerlySerializedAs("star")]
    public GameObject[] starArr = new GameObject[3];                //三颗星星
    [UnityEngine.Serialization.FormerlySerializedAs("starBackScale")]
    public GameObject[] starBackScaleArr = new GameObject[3];       //三颗星星的背景图
    [UnityEngine.Serialization.FormerlySerializedAs("particleStar")]
    public GameObject[] particleStarArr = new GameObject[3];        //三颗星星绽放的粒子效果
    public float allStarAniTime = 0;                //三颗星星的动画时间
    public int allStar = 0;
    public UIPanel rootPanel;                       //rootPanel，用于在升级框显示后调用刷新，使光效消失
    public float successShineFillAllTime = 0f;      //游戏成功界面星光增长的时间
    public float successShineFillStartTime = 0;     //游戏成功界面星光增长的开始时间
    public bool isSuccessShineFill = false;         //是否显示星光增长
    public GameObject successDoubleCoinParent;      //“双倍金币”中奖标记父物体
    //失败
    [UnityEngine.Serialization.FormerlySerializedAs("failMissionLabel")]
    public UILabel[] failTaskLabelArr = new UILabel[3];              //任务说明
    [UnityEngine.Serialization.FormerlySerializedAs("failMissionLabelSprite")]
    public UISprite[] failTaskSprteArr = new UISprite[3];        //任务完成状态
    public GameObject failParentObj;                  //游戏失败
    public GameObject failNext;                 //失败界面“下一关”
    public GameObject failRetry;                //失败界面“再来一次”
    public GameObject failUpgrade;              //失败界面“升级战机”
    //私有
    private int[] getPieceIndex = new int[PIECE_COUNT];       //记录获得图纸的数组
    /// <summary>
    /// Number of filled drop slots. setPieceData recounts it from zero, and the slots from this
    /// index up to PIECE_COUNT are hidden.
    /// </summary>
    private int randomCount = 3;          //获得图纸的种类数
    //总结算
    [UnityEngine.Serialization.FormerlySerializedAs("caclulateCoinParent")]
    public GameObject calculateCoinParentGo;          //游戏总结算金币界面
    public float calculateCoinStartTime = 0.0f;     //游戏总结算开始时间
    public float calculateCoinAllTime = 0.0f;       //游戏总结算金币需花费时间
    public bool isCalculateCoin = false;            //是否显示金币动画
    public UILabel calculateCoinLabel;              //需要显示数字动画的Label
    //升级界面
    public bool isRate = false;//评价
    public bool isTeachUpgrade = false;
    //资源
    public UIAtlas atlas;
    /// <summary>
    /// Task-reward part and kill-plus-pickup part of the success payout, kept so that WatchSuccess
    /// can redraw both labels doubled.
    /// </summary>
    private int temp_successaward0;
    private int temp_successaward1;

      [UnityEngine.Serialization.FormerlySerializedAs("VideoDoubleCoin")]
     public GameObject VideoForDoubleCoinGo;
    /// <summary>
    /// Total coins paid for this win, after the optional double. updateCoin counts the label up to
    /// this value, and WatchSuccess credits it once more.
    /// </summary>
    private int coinCount = 0;
    /// <summary>
    /// Makes init wire the buttons only on its first call; later calls only reset state and hide
    /// panels.
    /// </summary>
    private bool haveInit = false;
    /// <summary>
    /// Lets updateCoin start the number-change sound once per count-up; endStart clears it on
    /// success and on failure.
    /// </summary>
    private bool isCoinAddAudio = false;
    /// <summary>
    /// Number of tasks in the current level row, read while the task rewards are summed in
    /// displaySuccess.
    /// </summary>
    private int missionCount = 0;
    /// <summary>
    /// Passed by ref to every initButton call, so after init it holds whatever the last call left
    /// there.
    /// </summary>
    private UI_BaseButton nguiBuy;
    /// <summary>
    /// Star result of the last win: first a bit mask built in passLevel, then the value returned by
    /// DocFileData.getStarCount, which drives starAnimationStar.
    /// </summary>
    private int starCount = 0;
    //Unity自有函数
    //初始化自身的instance
    public static UI_End instance;
    private void Awake()
    {
        instance = this;
    }
    //驱动弹出延时函数的update
    private void Update()
    {
        // The delayed screen change is checked first each frame, before the coin and shine
        // counters move.
        updateDelay();
        //如果是成功界面的增长条件
        if (isCalculateCoin)
        {
            updateCoin();
        }
        if (isSuccessShineFill)
        {
            updateSuccessShineFill();
        }
        // Escape closes the platform screen view only while the upgrade tutorial flag set in
        // displayFail is on and that view is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && isTeachUpgrade && PlatformCenter.checkScreenViewIsShowing())
        {
            PlatformCenter.closeScreenView();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// Builds the loadout string for a gifted plane: the first weapon id of each slot followed by a
    /// bar, with an empty slot adding a bar alone. For slots ["12","13"], [], ["7"] this gives
    /// "12||7|". It also unlocks each first weapon through autoLockArmament.
    /// </summary>
    private void buyWarplaneSetLoadArmament(int index)
    {
        //根据赠送的战机设置装备配备器
        string loadStr = string.Empty;
        List<List<string>> list = WarplaneLoadCvsReader.instance.planeDesList[index].planeLoad;
        for (int i = 0,n = list.Count; i < n; ++i)
        {
            if (list[i].Count > 0)
            {
                loadStr += (list[i][0] + "|");
                autoLockArmament(All_Powerful_Func.parseStrToInt(list[i][0]));
            }
            else
            {
                loadStr += "|";
            }
        }
        DocFileData.setWarplaneLoadWeaponBuy(index, loadStr);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// Only free weapons are touched. A free weapon for which checkThisWeaponIsLocked returns false
    /// is levelled up once and given a starting ammo count.
    /// </summary>
    private void autoLockArmament(int index)
    {
        ArmamentPropertyCvsReader.ArmamentProperty weapon = ArmamentPropertyCvsReader.instance.getWeaponProperty(index);
        if (weapon.getWay == ArmamentPropertyCvsReader.GET_WAY_STATE.free)
        {
            //适合全新用户，协议写入到了等级中
            if (!DocFileData.checkThisWeaponIsLocked(weapon.arrayIndex))
            {
                DocFileData.weaponLevelUp(weapon.arrayIndex);
                weapon.level = DocFileData.weaponTypeLevel[weapon.arrayIndex];
                // A clip of -1 is carried over as -1 into both the runtime weapon and the saved
                // data. Otherwise the stored ammo is capacityCount * clip, so a capacity of 3 and
                // a clip of 20 give 60.
                if(weapon.clip==-1)
                {
                    weapon.nowClip = -1;
                    DocFileData.setWeaponAddClip(weapon.arrayIndex, -1);
                }
                else
                {
                    weapon.nowClip = weapon.capacityCount * weapon.clip;
                    DocFileData.setWeaponAddClip(weapon.arrayIndex, weapon.capacityCount * weapon.clip);
                }
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    public override void commonTapButton(UI_BaseButton obj)
    {
        // Most cases return early. Only die_pay breaks out and reaches the shared sound and log
        // calls after the switch.
        switch (obj.sign)
        {
            //关闭自爆界面
            case (int)STATE_BUTTON.die_close:
                endBringBackNo();
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                return;
            //自爆界面的付费买血
            case (int)STATE_BUTTON.die_pay:
                //先算出需要花费的数量
                int sc = GlobalDefineData.DIE_BUY_HEALTH_SPEND_COUNT + WarplaneMine.instance.bringBackCount * 5;

                if (DocFileData.diamondCount < sc)
                {
                    UI_OneItem.instance.showEasyTipsItem("Lack diamonds");
                }
                else
                {
                    //记录这次钻石的消费数量
                    PlatformCenter.diamondSpendType(1, WarplaneMine.instance.bringBackCount + 1);


                    PlatformCenter.hideFreatureView();
                    // The diamonds are taken before the die panel is closed, and the revive itself
                    // runs only after ANI_INVOKE_TIME through setDelay.
                    DocFileData.saveDiamond(-sc);
                    unDisplayPlaneDie();
                    // dieToBringBack runs after the close animation. A later setDelay before then
                    // would replace it, because only one callback is pending at a time.
                    setDelay(dieToBringBack, GlobalDefineData.ANI_INVOKE_TIME);

                }
                // Leaves the switch instead of returning, so this case alone also plays BUTTON_ONE
                // after the BUTTON_TWO-free path and runs the log call below.
                break;
            //点击成功界面的“下一关”
            case (int)STATE_BUTTON.success_next:
                // Ignored until successOver has run, so Next cannot be pressed during the reward
                // animation.
                if (isSuccessedShowedOver)
                {
                    PlatformCenter.hideFreatureView();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    //渐出成功界面
                    playAni(false, myState);
                    //进入下一关
                    setDelay(next, GlobalDefineData.ANI_INVOKE_TIME);
                }
                return;
            //点击成功界面的“再来一次”
            case (int)STATE_BUTTON.success_retry:
                if (isSuccessedShowedOver)
                {
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    // A boss level needs both a remaining play chance and enough energy. A normal
                    // level needs only energy, and a shortfall opens the energy prompt instead.
                    if (DocFileData.checkIsBossLevel(GunshipGameData.level))
                    {
                        if (DocFileData.checkThisBossLevelCanPlay(GunshipGameData.level))
                        {
                            if (DocFileData.enemyCount >= GlobalDefineData.ENERGY_COUNT)
                            {
                                playAni(false, myState);
                                retry();
                                PlatformCenter.hideFreatureView();
                            }
                            else
                            {
                                UI_OneItem.instance.showEnemy();
                            }
                        }
                        else
                        {
                            UI_OneItem.instance.showEasyTipsItem("Run out chances,come back tomorrow.");
                        }

                    }
                    else
                    {
                        if (DocFileData.enemyCount >= GlobalDefineData.ENERGY_COUNT)
                        {
                            playAni(false, myState);
                            retry();
                            PlatformCenter.hideFreatureView();
                        }
                        else
                        {
                            UI_OneItem.instance.showEnemy();
                        }
                    }
                }
                return;
            //点击失败界面的“下一关”
            case (int)STATE_BUTTON.fail_next:
                PlatformCenter.hideFreatureView();
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                //渐出失败界面
                playAni(false, myState);
                //进入下一关
                setDelay(next, GlobalDefineData.ANI_INVOKE_TIME);
                return;
            case (int)STATE_BUTTON.fail_retry:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                // The fail panel is hidden only when retry will go ahead. Otherwise retry shows
                // the energy prompt and the panel stays up behind it.
                if (GunshipGameData.isFirstTimeLoadGame || DocFileData.enemyCount >= GlobalDefineData.ENERGY_COUNT)
                {
                    PlatformCenter.hideFreatureView();
                    playAni(false, myState);
                }
                retry();
                return;
            case (int)STATE_BUTTON.fail_upgrade:
                PlatformCenter.hideFreatureView();
                playAni(false, myState);
                setDelay(upgrade, GlobalDefineData.ANI_INVOKE_TIME);
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                // When the health-upgrade tutorial is active, tapping upgrade also ends that
                // tutorial step.
                if (GunshipGameData.isUpgradeHealth)
                {
                    SO_Teach.instance.teachHealthEnd();
                }
                return;
            case (int)STATE_BUTTON.piece_one:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                displayPiece(0);
                return;
            case (int)STATE_BUTTON.piece_two:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                displayPiece(1);
                return;
            case (int)STATE_BUTTON.piece_three:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                displayPiece(2);
                return;
            case (int)STATE_BUTTON.piece_four:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                displayPiece(3);
                return;
            case (int)STATE_BUTTON.success_nextLevel:
                if (isSuccessedShowedOver)
                {
                    PlatformCenter.hideFreatureView();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    //渐出成功界面
                    playAni(false, myState);
                    //进入下一关
                    setDelay(nextLevel, GlobalDefineData.ANI_INVOKE_TIME);
                }
                return;
            case (int)STATE_BUTTON.success_getStar:
                if (isSuccessedShowedOver)
                {
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    howToGetStarTips();
                }
                return;
            case (int)STATE_BUTTON.rate_cancle:
                startRate();
                return;
            case (int)STATE_BUTTON.rate_dedermine:
                endRate();
                return;
            // Sign 100 is the rewarded-video double-coin button wired at the end of init.
            case 100:
                WatchVideo();
                return;
            default: return;
        }
        // Reached only from die_pay after a failed or successful purchase, because every other
        // case returns.
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 死亡自爆去回血界面关闭后直接失败
    /// </summary>
    public void endBringBackNo()
    {
        // Closes the die panel and, after the panel animation delay, turns the death into a normal
        // mission failure through dieToFail.
        PlatformCenter.hideFreatureView();
        unDisplayPlaneDie();
        setDelay(dieToFail, GlobalDefineData.ANI_INVOKE_TIME);
    }
    /// <summary>
    /// 死亡自爆去回血
    /// </summary>
    public void dieToBringBack()
    {
        // Restarts play from the point of death: the start UI restarts, the task UI applies the
        // revive, and the play state goes back to play.
        UI_Start.instance.restart();
        UI_Task.instance.bringBack();
        UI_OneItem.instance.playState = UI_Play.STATE.play;
    }

    /// <summary>
    /// 死亡回血界面的界面关闭后直接失败
    /// </summary>
    public void dieToFail()
    {
        // Re-enters endStart with a failure, so declining a revive costs the same energy and shows
        // the same panel as a plain failure.
        endStart(STATE.Mission_Faild);
    }
    /// <summary>
    /// 开始显示成功界面
    /// </summary>
    /// <param name="myState"></param>
    public void endStart(STATE myState)
    {
        //需要设置状态，游戏结束
        GunshipGameData.isGameEnd = true;
        // The parameter hides the field, so this line stores it. It is written before any display
        // call, because playAni and next read the field later.
        this.myState = myState;
        SO_Audio.instance.stopAll();
        //暂停游戏
        UI_Play.instance.pausePlay();
        //根据传来的状态开始判断
        if (myState == STATE.Mission_Faild)
        {
            // The platform over-screen view is shown only when the saved flag isOverDisplayView is
            // 1.
            if (DocFileData.isOverDisplayView == 1)
            {
                PlatformCenter.overScreenShowView();
            }
            UI_OneItem.instance.playState = UI_Play.STATE.over;
            displayFail();
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_FAIL);
            isCoinAddAudio = false;
            // Time scale is restored after the pause, so the Invoke timers and Time.time-based
            // counters in the result screens run at normal speed.
            UnityEngine.Time.timeScale = 1f;
            //当前最小扣除的耐久
            DocFileData.saveEnemy(-GlobalDefineData.MIN_ENERGY_COUNT, false);
            //失败事件
            PlatformCenter.levelDiff(2, GunshipGameData.level);
        }
        else if (myState == STATE.Mission_Success)
        {
            UI_OneItem.instance.playState = UI_Play.STATE.over;
            displaySuccess();
            // Levels from 101 up cost the boss energy amount on success. A failure always costs
            // MIN_ENERGY_COUNT, whatever the level.
            if (GunshipGameData.level < 101)
            {
                DocFileData.saveEnemy(-GlobalDefineData.ENERGY_COUNT, false);
            }
            else
            {
                DocFileData.saveEnemy(-GlobalDefineData.BOSS_ENERGY_COUNT, false);
            }
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_SUCC);
            isCoinAddAudio = false;
            UnityEngine.Time.timeScale = 1f;
            //成功事件
            PlatformCenter.levelDiff(1, GunshipGameData.level);
        }
        else if (myState == STATE.Plane_Die)
        {
            // A death only opens the revive panel; energy, sounds and time scale stay unchanged
            // until the player revives or declines.
            displayPlaneDie();
        }
        SO_Plane.instance.speedLineParent.SetActiveRecursively(false);
        // Saving runs for every state, after any energy and coin changes made above.
        DocFileData.save();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 结束开始界面
    /// </summary>
    public void endStart()
    {
        // Ends a run without showing a result panel: it hides the play HUD, resets health and
        // radius UI and clears myState.
        GunshipGameData.isGameEnd = true;
        NGUITools.SetActive(UI_Play.instance.playParentGo, false);
        UI_Health.instance.reset();
        UI_Radiu.instance.reset();
        myState = STATE.nothing;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void init()
    {
        // Called before each run. coinCount is cleared so that a later count-up never starts from
        // the last win's total.
        myState = STATE.nothing;
        
        coinCount = 0;
        if (!haveInit)
        {
            haveInit = true;
            // Each panel button is bound once to a STATE_BUTTON sign. commonTapButton switches on
            // these signs, so a new button needs both a binding here and a case there.
            initButton(exitBtn, ref nguiBuy, (int)STATE_BUTTON.die_close, false);
            initButton(buyBtn, ref nguiBuy, (int)STATE_BUTTON.die_pay, false);
            initButton(successNextGo, ref nguiBuy, (int)STATE_BUTTON.success_next, false);
            initButton(successNextLevelGo, ref nguiBuy, (int)STATE_BUTTON.success_nextLevel, false);
            initButton(successStarTipsGo, ref nguiBuy, (int)STATE_BUTTON.success_getStar, false);
            initButton(successRetryGo, ref nguiBuy, (int)STATE_BUTTON.success_retry, false);
            initButton(pieceBgGoArr[0], ref nguiBuy, (int)STATE_BUTTON.piece_one, false);
            initButton(pieceBgGoArr[1], ref nguiBuy, (int)STATE_BUTTON.piece_two, false);
            initButton(pieceBgGoArr[2], ref nguiBuy, (int)STATE_BUTTON.piece_three, false);
            initButton(pieceBgGoArr[3], ref nguiBuy, (int)STATE_BUTTON.piece_four, false);
            initButton(failNext, ref nguiBuy, (int)STATE_BUTTON.fail_next, false);
            initButton(failRetry, ref nguiBuy, (int)STATE_BUTTON.fail_retry, false);
            initButton(failUpgrade, ref nguiBuy, (int)STATE_BUTTON.fail_upgrade, false);
            initButton(VideoForDoubleCoinGo, ref nguiBuy, 100, false);
        }
        //初始化界面
        NGUITools.SetActive(warplaneDiedParentObj, false);
        // All three result panels start hidden; endStart turns on the one that matches the
        // outcome.
        NGUITools.SetActive(successParentGo, false);
        NGUITools.SetActive(failParentObj, false);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 开始显示死亡界面
    /// </summary>
    public void displayPlaneDie()
    {
        // playAni ignores Plane_Die, so the die panel is shown directly here and hidden directly
        // in unDisplayPlaneDie.
        NGUITools.SetActive(warplaneDiedParentObj, true);

        playAni(true, myState);
        UI_OneItem.instance.show(UI_Play.STATE.die);

        //label的赋值
        coinLabel.text = DocFileData.coinCount + string.Empty;
        diamondLabel.text = DocFileData.diamondCount + string.Empty;
        enemyLabel.text = DocFileData.enemyCount + string.Empty;
        diedTime = Time.time;
        //计算出用来购买的钻石数
        int spendValue = GlobalDefineData.DIE_BUY_HEALTH_SPEND_COUNT + WarplaneMine.instance.bringBackCount * 5;
        // The price label uses the same formula as the die_pay charge, so the shown price and the
        // amount taken stay equal.
        spendDiamondLabel.text = spendValue + string.Empty;

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 消除死亡界面
    /// </summary>
    public void unDisplayPlaneDie()
    {
        // Hides the die panel. The playAni call afterwards does nothing while myState is
        // Plane_Die.
        NGUITools.SetActive(warplaneDiedParentObj, false);
        playAni(false, myState);
    }
    /// <summary>
    /// 是否显示游戏成功界面
    /// </summary>
    public void displaySuccess()
    {
        
        NGUITools.SetActive(warplaneDiedParentObj, false);
        SO_CameraShotFarAndNear.instance.over();
        SO_Scene.instance.disappearBounds();
        SO_Plane.instance.planeParent.SetActiveRecursively(false);
        // Cleared here and set again by successOver once the timed reward sequence has finished.
        isSuccessedShowedOver = false;
        // isSuccessed becomes true one second after the panel opens, and successOver clears it
        // again.
        Invoke("setSuccessState", 1f);
        NGUITools.SetActive(successParentGo, true);
        //游戏成功界面显示击杀奖励与拾取奖励
        int levelIndex = 0;
        // Finds the row for the current level. The last matching row wins, and row 0 is used when
        // no row matches.
        for (int i = 0; i < TaskCvsReader.instance.levelList.Count; ++i)
        {
            if (TaskCvsReader.instance.levelList[i].levelIndex == GunshipGameData.level)
            {
                levelIndex = i;
            }
        }
        missionCount = TaskCvsReader.instance.levelList[levelIndex].task.Count;
        int allTaskAward = 0;
        for (int i = 0,n = missionCount; i < n; ++i)
        {
            allTaskAward += TaskCvsReader.instance.levelList[levelIndex].taskAward[i];
        }
        // The stored star record is read before passLevel overwrites it, so a replay of a level
        // that already has stars earns half the task reward. For example, 300 becomes 150.
        if (DocFileData.levelStar[GunshipGameData.level - 1] != 0)
        {
            allTaskAward = (int)(0.5f * allTaskAward);
        }
        successedPrizeCount[0].text = allTaskAward + string.Empty;
        temp_successaward0 = allTaskAward;
        //击杀奖励
        int otherAwardValue = 0;
        otherAwardValue += SO_Result.instance.destroyedPrize;
        //拾取的金币奖励
        otherAwardValue += SO_Result.instance.pickUpItemCoinPrize;
        successedPrizeCount[1].text = otherAwardValue + string.Empty;
        temp_successaward1 = otherAwardValue;
        // The coins credited now are the task reward plus the kill and pickup prizes. With the
        // double flag on, both the saved amount and coinCount are twice that sum.
        coinCount = otherAwardValue + allTaskAward;//保留下来，如果有双倍奖励则加上，没有则随结束时飞行赚得的金币

        if (DocFileData.isAwardDouble == 1)
        {
            DocFileData.saveCoin(coinCount * 2);
            coinCount = coinCount * 2;
        }
        else
        {
            DocFileData.saveCoin(coinCount);
        }
        //通关奖励和击杀奖励，这样才是能赚到钱啊
        //任务奖励的大小

        successedAllPrizeCount.text = 0 + string.Empty;
        // The count-up label starts at zero, and updateCoin raises it to coinCount once
        // caclulateCoin starts the counter.
        calculateCoinLabel = successedAllPrizeCount;
        // Set before passLevel, because starAnimationStar adds this value to the time at which
        // successOver is scheduled.
        calculateCoinAllTime = 0.6f;
        // passLevel works out the stars, progress and unlocks, and schedules the whole star, shine
        // and drop sequence.
        passLevel();
        //每个武器reduceWeaponNowClip
        reduceClip();
        NGUITools.SetActive(pieceParentGo, false);

        NGUITools.SetActive(calculateCoinParentGo, false);

        if (GunshipGameData.isTeach && GunshipGameData.level == 1)
        {
            DocFileData.passLevelOne();
        }

        //完成关卡，弹出视频接口,默认隐藏按钮
        if (CytarenSdk.IsReady("rewardedVideo"))
        {
            // The double-coin video button is shown only when the SDK reports a rewarded video as
            // ready.
            VideoForDoubleCoinGo.SetActive(true);
        }
        else
        {
            VideoForDoubleCoinGo.SetActive(false);
        }
        CytarenSdk.Instance.ShowInterstitial();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    public void WatchVideo()
    {
        // WatchSuccess is passed as the callback to run when the video finishes.
        CytarenSdk.PlayVideo(new Action(WatchSuccess));


    }
    private void WatchSuccess()
    {
        // Redraws each part and the total at twice their values and credits coinCount once more,
        // so the player gets 2 * coinCount in all. If the double flag already applied, coinCount
        // was doubled beforehand.
        VideoForDoubleCoinGo.SetActive(false);
        successedPrizeCount[0].text = temp_successaward0 * 2+ string.Empty;
        successedPrizeCount[1].text = temp_successaward1 * 2 + string.Empty;
        successedAllPrizeCount.text = coinCount*2 + string.Empty;
        DocFileData.saveCoin(coinCount);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 游戏成功开始方法
    /// </summary>
    private void passLevel()
    {
        //保留本次游戏前的三星数量
        int oldCount = DocFileData.getAllStarCount();
        //记录前游戏关卡
        int nowlev = GunshipGameData.level - 1;
        // Boss and normal levels build the same three-bit star mask: bit 0 for clearing, bit 1 for
        // no revives, bit 2 for no ground enemies left.
        if (DocFileData.checkIsBossLevel(GunshipGameData.level))
        {
            starCount = 0;
            //boss的星星记录
            //保存上次的boss过关信息
            int oldStarBoss = DocFileData.levelStar[nowlev];
            // setLevelStar is called for each earned bit with the bit's position (0, 1, 2),
            // writing into the level's record in that order.
            starCount |= 0x1;
            DocFileData.setLevelStar(nowlev, 0);
            if (WarplaneMine.instance.bringBackCount == 0)
            {
                starCount |= 0x2;
                DocFileData.setLevelStar(nowlev, 1);
            }
            if (Hostile_AI.instance.grounpAIList.Count == 0)
            {
                starCount |= 0x4;
                DocFileData.setLevelStar(nowlev, 2);
            }
            int nowStar0 = All_Powerful_Func.getBitIndex(starCount, 0);
            int nowStar0Old = All_Powerful_Func.getBitIndex(oldStarBoss, 0);
            int nowStar1 = All_Powerful_Func.getBitIndex(starCount, 1);
            int nowStar1Old = All_Powerful_Func.getBitIndex(oldStarBoss, 1);
            int nowStar2 = All_Powerful_Func.getBitIndex(starCount, 2);
            int nowStar2Old = All_Powerful_Func.getBitIndex(oldStarBoss, 2);
            // The mask goes through DocFileData.getStarCount, and the result is what
            // starAnimationStar uses as the number of stars to animate.
            starCount = DocFileData.getStarCount(starCount);

            starAnimationStar(starCount);

            //如果当前过的boss是boss关的第一个则设置通过数据
            int nowLevel = 101 + ((DocFileData.BosslevelPass_xt - 1) / 3) + (DocFileData.BosslevelPass_xt - 1) % 3 * 8;
            // Boss clears unlock in the order this formula gives: with pass counter p, the level
            // is 101 + (p-1)/3 + ((p-1)%3)*8. So p = 1, 2, 3, 4 map to 101, 109, 117, 102. Only
            // clearing that exact level moves the counter on.
            if (nowLevel == GunshipGameData.level)
            {
                DocFileData.BosslevelPass_xt++;
                DocFileData.setBossLevelPass();
                // After every third boss the counter reaches 4, 7 and so on. (p-1)%3 is then 0, so
                // map (p-1)/3 is unlocked. For example, clearing 117 takes p from 3 to 4 and
                // unlocks map 1.
                if ((DocFileData.BosslevelPass_xt - 1) % 3 == 0)
                {
                    DocFileData.haveLockBigMap((DocFileData.BosslevelPass_xt - 1) / 3);
                    SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.PASS_MAP);
                }

            }
        }
        else
        {
            starCount = 0;
            //保存上次的普通过关信息
            int oldStar = DocFileData.levelStar[nowlev];
            starCount |= 0x1;
            DocFileData.setLevelStar(nowlev, 0);
            if (WarplaneMine.instance.bringBackCount == 0)
            {
                starCount |= 0x2;
                DocFileData.setLevelStar(nowlev, 1);
            }
            if (Hostile_AI.instance.grounpAIList.Count == 0)
            {
                starCount |= 0x4;
                DocFileData.setLevelStar(nowlev, 2);
            }
            // Progress moves on only when the level just cleared is the furthest one reached;
            // replays of earlier levels leave levelPass unchanged.
            if (DocFileData.levelPass == GunshipGameData.level)
            {
                DocFileData.levelPass++;
                DocFileData.setLevelPass();
            }
            // Checks the planes in list order and marks the first unbought plane that is unlocked
            // by levelPass and affordable with coins or diamonds. A plane the player cannot afford
            // is skipped, and the search stops at the first match.
            for (int i = 0, n = WarplaneLoadCvsReader.instance.planeDesList.Count; i < n; ++i)
            {
                if (!DocFileData.checkThisWarplaneBuy(i) && WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyLevel <= DocFileData.levelPass)
                {
                    //是否可以购买的判断
                    if (WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyType == GlobalDefineData.Prize_TYPE.COIN)
                    { if (WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyCount > DocFileData.coinCount)
                            continue;
                        //购买成功后会发生的动作
                        DocFileData.haveCanBuyWarplane(i);
                        break;
                    
                    }
                    else
                    { if (WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyCount > DocFileData.diamondCount)
                            continue;
                        DocFileData.haveCanBuyWarplane(i);
                        break;
                    }                    
                }
            }
            // Normal levels run the same star conversion and animation as boss levels.
            starCount = DocFileData.getStarCount(starCount);
            starAnimationStar(starCount);
        }

        // Compares the total star count from before this win with the total after it. The first
        // bossLockStar threshold that was crossed is reported, and the break stops at one per win.
        int nowAllStarSum = DocFileData.getAllStarCount();
        for (int i = 0; i < BossOfEnemyUI.bossLockStar.Length; ++i)
        {
            if (oldCount < BossOfEnemyUI.bossLockStar[i] && nowAllStarSum >= BossOfEnemyUI.bossLockStar[i])
            {
                PlatformCenter.bossLock(i + 1);
                break;
            }
        }

        //如果是过了关的话成就系统检查
        if (GunshipGameData.level >= 101)
        {
            SO_DailyTask.instance.checkDailyTaskComplete(DailyTaskCvsReader.Task_TYPE.CHALLENGE_IN_BOSS);
            SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.KILL_BOSS);
            SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.PLAY_GAME_DAY);
        }
        else
        {
            SO_DailyTask.instance.checkDailyTaskComplete(DailyTaskCvsReader.Task_TYPE.SUCCESS_IN_MISSION);
        }
        // Boss data is stored only when the isPlayBoss flag is 1 and the level is a boss level.
        if (DocFileData.isPlayBoss == 1 && DocFileData.checkIsBossLevel(GunshipGameData.level))
        {
            DocFileData.setBossData(GunshipGameData.level);
        }
        //boss关次数重置
        if ((DocFileData.levelPass > 7) && DocFileData.isPlayBoss == 0)
        {
            // The boss chance reset needs levelPass above 7 and isPlayBoss at 0. It uses the
            // server's weekly day when a server time is known, and the phone's day otherwise.
            if (PlatformCenter.serverTime != 0)
            {
                //用服务器重置boss次数
                DocFileData.resetBoss(PlatformCenter.weeklyDayIndex);
            }
            else
            {
                DocFileData.resetBoss(PlatformCenter.getNowPhoneDay());
            }
        }
        //取消按钮和文字显示
        NGUITools.SetActive(successNextGo, false);
        // The result buttons stay hidden until successOver shows them at the end of the animation.
        NGUITools.SetActive(successRetryGo, false);
        NGUITools.SetActive(successNextLevelGo, false);
        NGUITools.SetActive(successStarTipsGo, false);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// Run through Invoke from displaySuccess; the name string must match this method.
    /// </summary>
    public void setSuccessState()
    {
        isSuccessed = true;
    }
    /// <summary>
    /// 星星增加动画
    /// </summary>
    /// <param name="starCount"></param>
    public void starAnimationStar(int starCount)
    {
        //停止星星进度条动画
        NGUITools.SetActive(successShineSpr.gameObject, false);
        NGUITools.SetActive(successShineBack, false);
        //停止双倍奖励标示
        NGUITools.SetActive(successDoubleCoinParent, false);
        // Timings for starCount 3: each star slot lasts 0.35 s. The stars appear at 0.30, 0.65 and
        // 1.00 s, and their back-scale effects start at 0.60, 0.95 and 1.30 s.
        float starEffectRiseTime = 0.05f;//星星出现的时间
        float starAniTime = 0.3f + starEffectRiseTime;//每颗星星出现的时间和动画时间
        float starStopTime = 0.25f;//星星播放动画暂停时间
        // The fill time stretches to the last star's entry. For 3 stars it is 2*0.35+0.05+0.25 =
        // 1.0 s, and allStarAniTime is 1.2 s; for 1 star the values are 0.3 s and 0.5 s.
        successShineFillAllTime = (starCount - 1) * starAniTime + starEffectRiseTime + starStopTime;
        allStarAniTime = successShineFillAllTime + 0.2f;

        // With the 0.6 s count-up set in displaySuccess, 3 stars enable the buttons at 1.8 s.
        // Every Invoke here names a method by string, so renaming a target stops its step without
        // any error.
        Invoke("successOver", allStarAniTime + calculateCoinAllTime);
        // The coin counter is armed after 0.05 s and waits a further 0.5 s before counting, so the
        // count runs from about 0.55 s to 1.15 s.
        Invoke("caclulateCoin", 0.05f);

        // All three stars and their effects are hidden first, so that a star not earned this time
        // stays hidden from an earlier win.
        for (int i = 0; i < 3; ++i)
        {
            NGUITools.SetActive(starArr[i].gameObject, false);
            NGUITools.SetActive(starBackScaleArr[i].gameObject, false);
            NGUITools.SetActive(particleStarArr[i].gameObject, false);
        }

        // Star i is shown at i*0.35+0.30 s and its back effect at (i+1)*0.35+0.25 s. Any index
        // from 2 up uses the third star's methods.
        for (int i = 0; i < starCount; ++i)
        {
            switch (i)
            {
                case 0:
                    Invoke("starOneAni", i * starAniTime + starEffectRiseTime + starStopTime);
                    Invoke("starOneBackScaleAni", (i + 1) * starAniTime + starStopTime);
                    break;
                case 1:
                    Invoke("starTwoAni", i * starAniTime + starEffectRiseTime + starStopTime);
                    Invoke("starTwoBackScaleAni", (i + 1) * starAniTime + starStopTime);
                    break;
                default:
                    Invoke("starThreeAni", i * starAniTime + starEffectRiseTime + starStopTime);
                    Invoke("starThreeBackScaleAni", (i + 1) * starAniTime + starStopTime);
                    break;
            }
        }
        //星星进度框
        Invoke("successShineStart", starAniTime + starStopTime);
        // For 3 stars the shine bar starts filling at 0.6 s, blinks at 0.35+1.0+0.1 = 1.45 s, and
        // the drop panel opens at 1.2+1.5 = 2.7 s.
        Invoke("successShineAni", starAniTime + successShineFillAllTime + 0.1f);
        Invoke("pieceDisplay", allStarAniTime + 1.5f);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// Shows star slot 0 and plays its "overStar" clip and star sound; the next two methods do the
    /// same for slots 1 and 2.
    /// </summary>
    public void starOneAni()
    {
        NGUITools.SetActive(starArr[0].gameObject, true);
        starArr[0].animation.Play("overStar");
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_STAR);
    }
    /// <summary>
    /// Starts the particles and back-scale clip of star slot 0, one star slot after the star itself
    /// appears.
    /// </summary>
    public void starOneBackScaleAni()
    {
        NGUITools.SetActive(particleStarArr[0].gameObject, true);
        NGUITools.SetActive(starBackScaleArr[0].gameObject, true);
        starBackScaleArr[0].animation.Play("overStarBackScale");
    }
    public void starTwoAni()
    {
        NGUITools.SetActive(starArr[1].gameObject, true);
        starArr[1].animation.Play("overStar");
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_STAR);
    }
    public void starTwoBackScaleAni()
    {
        NGUITools.SetActive(particleStarArr[1].gameObject, true);
        NGUITools.SetActive(starBackScaleArr[1].gameObject, true);
        starBackScaleArr[1].animation.Play("overStarBackScale");
    }
    public void starThreeAni()
    {
        NGUITools.SetActive(starArr[2].gameObject, true);
        starArr[2].animation.Play("overStar");
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_STAR);
    }
    public void starThreeBackScaleAni()
    {
        NGUITools.SetActive(particleStarArr[2].gameObject, true);
        NGUITools.SetActive(starBackScaleArr[2].gameObject, true);
        starBackScaleArr[2].animation.Play("overStarBackScale");
    }

    /// <summary>
    /// 开始动画播放成功，失败导致的播放结果界面
    /// </summary>
    /// <param name="isEnter">动画进（true） 退（false）</param>
    /// <param name="state">渐出的界面</param>
    public void playAni(bool isEnter, STATE state)
    {
        // The die state is left alone. The fail state toggles the fail panel, and every other
        // state, nothing included, toggles the success panel.
        if (state != STATE.Plane_Die)
        {
            if (state == STATE.Mission_Faild)
            {
                NGUITools.SetActive(failParentObj, isEnter);
            }
            else
            {
                NGUITools.SetActive(successParentGo, isEnter);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 下一关
    /// </summary>
    public void next()
    {
        //如果是第一次进游戏则跳到主界面
        if (GunshipGameData.isFirstTimeLoadGame)
        {
            // Where the jump leads is decided before loading starts. A first-time player goes to
            // the main screen, and anyone else gets jumpToLevel.
            GunshipGameData.jumpToMain();
        }
        else
            GunshipGameData.jumpToLevel();
        UI_OneItem.instance.playState = UI_Play.STATE.loading;
        UI_Play.instance.resumePlay();
        UI_Start.instance.load();
        // myState chooses the resetPlane argument: true after a win, false after a failure. A win
        // on level 5 without the lift tutorial done also sets isToLift.
        if (myState == STATE.Mission_Success)
        {
            controler.so_game.resetPlane(true);
            if (GunshipGameData.level == 5 && !DocFileData.checkTeachUseLift())
            {
                GunshipGameData.isToLift = true;
            }
        }
        else
        {
            controler.so_game.resetPlane(false);
        }
        // Loading starts only after the jump target, play state and plane reset are set.
        AppLoadWithMessage.load(1);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 失败
    /// </summary>
    public void displayFail()
    {
        // Shows the fail panel after hiding the die panel, ending the camera shot and hiding the
        // bounds and the plane, the same teardown displaySuccess does.
        NGUITools.SetActive(warplaneDiedParentObj,false);
        SO_CameraShotFarAndNear.instance.over();
        SO_Scene.instance.disappearBounds();
        SO_Plane.instance.planeParent.SetActiveRecursively(false);
        NGUITools.SetActive(failParentObj, true);
        //将需要显示任务失败的次数展现出来
        for (int i = 0, n = SO_Task.instance.allTask.missionDes.Count; i < n; ++i)
        {
            // Copies each task text from the task UI. This assumes at most three tasks, the length
            // of the fail label and sprite arrays.
            failTaskLabelArr[i].text = UI_Task.instance.taskDesLabelArr[i].text;
            // The two sprite names differ only in a trailing dot. The first marks a finished task
            // and the second an unfinished one.
            if (SO_Task.instance.allTask.missionIsComplete[i] == SO_Task.TASK_COMPLETE.SUCCESS)
            {
                failTaskSprteArr[i].spriteName = "yemayuanquan";
            }
            else
            {
                failTaskSprteArr[i].spriteName = "yemayuanquan.";
            }
        }
        // Hides the rows past the task count, so a two-task level shows two rows.
        for (int i = SO_Task.instance.allTask.missionDes.Count; i < 3; ++i)
        {
            NGUITools.SetActive(failTaskLabelArr[i].gameObject, false);
            NGUITools.SetActive(failTaskSprteArr[i].gameObject, false);
        }
        reduceClip();
        // The health-upgrade tutorial starts on the first failure that finds it not yet done, and
        // the Escape check in Update then becomes active.
        if (!DocFileData.checkHaveTeachAddHealth())
        {
            SO_Teach.instance.teachHealthStart();
            isTeachUpgrade = true;
        }
        CytarenSdk.Instance.ShowInterstitial(); 
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 下一关
    /// </summary>
    public void nextLevel()
    {
        //如果是第一次进游戏则跳到主界面
        if (GunshipGameData.isFirstTimeLoadGame)
        {
            // A first-time player goes to the main screen. Level 13 uses jumpToLevel instead of
            // jumpToNextLevel, and level 5 does the same when the lift tutorial is not yet done,
            // after setting isToLift.
            GunshipGameData.jumpToMain();
        }
        else if (GunshipGameData.level == 13)
        {
            GunshipGameData.jumpToLevel();
        }
        else if (GunshipGameData.level == 5 && !DocFileData.checkTeachUseLift())
        {
            GunshipGameData.isToLift = true;
            GunshipGameData.jumpToLevel();
        }
        else
        {
            GunshipGameData.jumpToNextLevel();
        }
        UI_OneItem.instance.playState = UI_Play.STATE.loading;
        UI_Play.instance.resumePlay();
        UI_Start.instance.load();
        // Unlike next, this always resets the plane with true, because it is reached only from the
        // success panel.
        controler.so_game.resetPlane(true);
        AppLoadWithMessage.load(1);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 重试
    /// </summary>
    public void retry()
    {
        //如果是第一次进游戏则重新进入游戏场景
        if (GunshipGameData.isFirstTimeLoadGame)
        {
            // A first-time player is routed through next, which sends them to the main screen
            // instead of restarting the level.
            next();
        }
        else if (DocFileData.enemyCount >= GlobalDefineData.ENERGY_COUNT)
        {
            UI_OneItem.instance.playState = UI_Play.STATE.loading;
            UI_Play.instance.resumePlay();
            // Back-dates the loading start by three seconds before the game resets in place,
            // without a scene load.
            GunshipGameData.startLoadingTime = Time.realtimeSinceStartup - 3;
            controler.so_game.reset();
        }
        else
        {
            // Too little energy only opens the energy prompt; the panel and play state stay as
            // they are.
            UI_OneItem.instance.showEnemy();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 需要金币升级
    /// </summary>
    public void upgrade()
    {
        // Jumps to the upgrade screen and then loads it with the same sequence next uses, with
        // resetPlane(false).
        GunshipGameData.jumpToUpgrade();
        UI_OneItem.instance.playState = UI_Play.STATE.loading;
        UI_Play.instance.resumePlay();
        UI_Start.instance.load();
        controler.so_game.resetPlane(false);
        AppLoadWithMessage.load(1);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 评价界面开启
    /// </summary>
    public void startRate()
    {
    }
    /// <summary>
    /// 评价界面关闭
    /// </summary>
    public void endRate()
    {
    }
    /// <summary>
    /// 是否显示评分界面
    /// </summary>
    public void displayRate()
    {
    }
    /// <summary>
    /// 显示获取图纸界面
    /// </summary>
    public void pieceDisplay()
    {
        // Runs 1.5 s after the stars finish. The panel is shown before setPieceData fills and
        // animates the slots.
        NGUITools.SetActive(pieceParentGo, true);
        setPieceData();
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.PIECE_GET);
    }
    /// <summary>
    /// 随机需要显示几种图纸，随机显示哪些图纸，同时数值添加进数据包
    /// </summary>
    public void setPieceData()
    {
        // The same last-match row search as displaySuccess, so both methods read the same level
        // row.
        int levelIndex = 0;
        for (int i = 0,n = TaskCvsReader.instance.levelList.Count; i < n; ++i)
        {
            if (TaskCvsReader.instance.levelList[i].levelIndex == GunshipGameData.level)
            {
                levelIndex = i;
            }
        }
        //随机总个数
        int allPiece = UnityEngine.Random.Range(TaskCvsReader.instance.levelList[levelIndex].dropCountMin,
            TaskCvsReader.instance.levelList[levelIndex].dropCountMax + 1);
        //用于最终显示的下标，从0开始
        randomCount = 0;
        //记录获得的掉落物出现了几次，掉落物的个数
        int[] getCountArr = new int[PIECE_COUNT];
        //实际得到的个数
        int[] displayCountArr = new int[PIECE_COUNT];
        //这里是得到最终显示的图纸下标和对应图纸值
        for (int i = 0; i < allPiece; ++i)
        {
            // Each drop draws one weighted table index, and repeated draws of the same index add
            // to its count. For example, drawing 3 pieces might give counts {2,0,1,0}.
            int index = randomPiece(TaskCvsReader.instance.levelList[levelIndex].dropIndex,
                TaskCvsReader.instance.levelList[levelIndex].dropRate);
            getCountArr[index] += 1;
        }
        // Packs the non-zero counts into the front slots. Counts {2,0,1,0} give getPieceIndex
        // {dropIndex[0], dropIndex[2]}, display counts {2,1} and randomCount 2.
        for (int i = 0; i < getCountArr.Length; ++i)
        {
            //如果大于0则表示得到了这类物品
            if (getCountArr[i] != 0)
            {
                getPieceIndex[randomCount] = TaskCvsReader.instance.levelList[levelIndex].dropIndex[i];
                displayCountArr[randomCount] = getCountArr[i];
                randomCount += 1;
            }
        }
        //显示每个图片和对应的数值
        for (int i = 0; i < randomCount; ++i)
        {
            OneItemCvsReader.ItemProperty itemProperty = OneItemCvsReader.instance.getItemProperty(getPieceIndex[i]);
            GlobalDefineData.Prize_TYPE type = GlobalDefineData.Prize_TYPE.PIECE;
            // Items that are not pieces have their item id cast straight to Prize_TYPE, so those
            // ids must equal the prize type values for the icon, crediting and tips to match.
            if (itemProperty.myItemType != OneItemCvsReader.ItemType.PIECE)
            {
                type = (GlobalDefineData.Prize_TYPE)getPieceIndex[i];
            }
            pieceArr[i].spriteName = getAwardSpringName(getPieceIndex[i], type);
            ExchangePixelUnit exchangePixelUnit = pieceArr[i].gameObject.GetComponent<ExchangePixelUnit>();
            // The pixel-exchange component is added the first time a slot needs it and reused on
            // later wins.
            if (exchangePixelUnit == null)
            {
                exchangePixelUnit = pieceArr[i].gameObject.AddComponent<ExchangePixelUnit>();
            }
            exchangePixelUnit.change(atlas, 35f, ref pieceLightArr[i], getPieceIndex[i], type);
            pieceCountArr[i].text = displayCountArr[i] + string.Empty;

            // Only pieces, health restores and weapon restores are credited here. Other types are
            // shown in the slot but not saved by this switch.
            switch (type)
            {
                case GlobalDefineData.Prize_TYPE.PIECE:
                    DocFileData.addPieceCount(OneItemCvsReader.instance.getItemProperty(getPieceIndex[i]).arrayIndex,
                        displayCountArr[i]);
                    break;
                case GlobalDefineData.Prize_TYPE.RESUME_HEALTH:
                    DocFileData.saveResumeHealth(displayCountArr[i]);
                    break;
                case GlobalDefineData.Prize_TYPE.RESUME_WEAPON:
                    DocFileData.saveResumeWeapon(displayCountArr[i]);
                    break;
                default:
                    break;
            }
        }
        //通过动画显示
        for (int i = 0; i < randomCount; ++i)
        {
            // Only the filled slots play their scale-in tween.
            tweenScaleAdaArr[i].play(true);
        }
        //隐藏剩下的部分
        for (int i = randomCount; i < PIECE_COUNT; ++i)
        {
            // The unused slots are hidden, together with their background buttons, so they cannot
            // be tapped.
            NGUITools.SetActive(pieceArr[i].gameObject, false);
            NGUITools.SetActive(pieceLightArr[i].gameObject, false);
            NGUITools.SetActive(pieceCountArr[i].gameObject, false);
            NGUITools.SetActive(pieceBgGoArr[i].gameObject, false);
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    /// <summary>
    /// 按出现几率随机获得掉落的物品下标
    /// </summary>
    /// <param name="dropIndex">掉落物品数组</param>
    /// <param name="dropRate">出现几率数组</param>
    /// <returns></returns>
    public int randomPiece(int[] dropIndex, int[] dropRate)
    {
        // Weighted pick that skips entries whose item id is 0. For ids {5,0,7,9} with rates
        // {10,50,30,60}, the total is 100; a roll of 25 passes 10 at index 0, skips index 1, and
        // returns 2 at 40.
        int total = 0;
        for (int i = 0,n = dropIndex.Length; i < n; ++i)
        {
            if (dropIndex[i] != 0)
            {
                total += dropRate[i];
            }
        }
        // The upper bound is exclusive, so the roll is 0 to total-1 and every roll falls inside
        // one entry's cumulative range.
        int range = UnityEngine.Random.Range(0, total);
        int nowRate = 0;
        for (int i = 0,n = dropIndex.Length; i < n; i++)
        {
            // A zero id adds neither to the total nor to the running sum, so its rate has no
            // effect on the pick.
            if (dropIndex[i] == 0) continue;
            nowRate += dropRate[i];
            if (range < nowRate)
            {
                return i;
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        // Reached only when no entry is picked, for example when every id is 0. Index 0 is then
        // returned.
        return 0;
    }
    /// <summary>
    /// 游戏成功延迟函数调用
    /// </summary>
    public void successOver()
    {
        // Last step of the success sequence: it opens the gate used by commonTapButton and shows
        // the four result buttons.
        isSuccessedShowedOver = true;
        isSuccessed = false;
        NGUITools.SetActive(successNextGo, true);
        NGUITools.SetActive(successRetryGo, true);
        NGUITools.SetActive(successNextLevelGo, true);
        NGUITools.SetActive(successStarTipsGo, true);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 游戏成功结束时统计的金币
    /// </summary>
    public void caclulateCoin()
    {
        // Arms the count-up that Update drives. The count starts half a second after this call and
        // takes 0.6 s.
        isCalculateCoin = true;
        calculateCoinAllTime = 0.6f;
        calculateCoinStartTime = Time.time + 0.5f;
        NGUITools.SetActive(calculateCoinParentGo, true);
        // The double-coin badge follows the same saved flag that decided whether displaySuccess
        // doubled the payout.
        if (DocFileData.isAwardDouble == 1)
        {
            NGUITools.SetActive(successDoubleCoinParent, true);
        }
        else
        {
            NGUITools.SetActive(successDoubleCoinParent, false);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 更新显示数字
    /// </summary>
    public void updateCoin()
    {
        //防止两次动画的结尾
        if (Time.time - calculateCoinStartTime >= 0)
        {
            // Counts the label up in proportion to elapsed time. With coinCount 300 and 0.3 s of
            // 0.6 s gone, it shows 150. Before the start time nothing changes.
            if (Time.time - calculateCoinStartTime <= calculateCoinAllTime)
            {
                calculateCoinLabel.text = (int)((Time.time - calculateCoinStartTime) / calculateCoinAllTime * coinCount) + string.Empty;
                // The number-change sound starts on the first counting frame only, guarded by
                // isCoinAddAudio.
                if (!isCoinAddAudio)
                {
                    isCoinAddAudio = true;
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.NUMBER_CHANGE);
                }
            }
            else
            {
                // Once the time is up, the label is set to the exact total, the sound stops and
                // the counter turns off, so truncation never leaves it one short.
                SO_Audio.instance.stop(SO_Audio.AUDIO_TYPE.NUMBER_CHANGE);
                calculateCoinLabel.text = coinCount + string.Empty;
                isCalculateCoin = false;
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    /// <summary>
    /// 设置延时调用
    /// </summary>
    /// <param name="delayFunc">延时的函数</param>
    /// <param name="allTime">延时时间</param>
    public void setDelay(defer delayFunc, float allTime)
    {
        // Only one delayed call is held; a second setDelay before the first fires replaces its
        // callback and restarts the timer.
        deferDelegate = delayFunc;
        isDeferStart = true;
        // Measured in real time since startup, so the delay does not depend on Time.timeScale.
        startDeferTime = Time.realtimeSinceStartup;
        allDeferTime = allTime;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 用于动画延时函数的调用
    /// </summary>
    public void updateDelay()
    {
        if (isDeferStart)
        {
            // The flag is cleared before the callback runs, so the callback can queue a new delay
            // without it being cancelled.
            if (Time.realtimeSinceStartup - startDeferTime >= allDeferTime)
            {
                isDeferStart = false;
                //调用弹出的延时方法
                deferDelegate();
            }
        }
    }

    /// <summary>
    /// 星星进度框光效
    /// </summary>
    public void successShineStart()
    {
        //显示图标与底框
        successShineFillStartTime = Time.time;
        // Starts the shine fill that updateSuccessShineFill drives. The fill is reset to 0, and
        // draw calls are rebuilt after the sprites are switched on.
        isSuccessShineFill = true;
        NGUITools.SetActive(successShineBack, true);
        NGUITools.SetActive(successShineSpr.gameObject, true);
        successShineSpr.fillAmount = 0;
        successShineBack.animation.Play("overShineBack");
        rootPanel.RebuildAllDrawCalls();
        // The blink tween stays off while the bar fills and is restarted by successShineAni.
        successShineAlpha.enabled = false;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 星星进度更新闪动
    /// </summary>
    public void updateSuccessShineFill()
    {
        // Fill is elapsed time over the fill time. With 1.0 s in total and 0.4 s gone, it is 0.4.
        // After that it is set to 1 and the update stops.
        if (Time.time - successShineFillStartTime <= successShineFillAllTime)
        {
            successShineSpr.fillAmount = (Time.time - successShineFillStartTime) / successShineFillAllTime;
        }
        else
        {
            isSuccessShineFill = false;
            successShineSpr.fillAmount = 1f;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 游戏成功进度上光照条闪动
    /// </summary>
    public void successShineAni()
    {
        // Resetting the tween after enabling it makes the blink start from its first frame.
        successShineAlpha.enabled = true;
        successShineAlpha.ResetToBeginning();
    }
    public void displayPiece(int index)
    {
        // Reads the item id stored for this slot by the last setPieceData and turns it into a
        // prize type the same way that method does.
        int itemIndex = getPieceIndex[index];
        OneItemCvsReader.ItemProperty itemPro = OneItemCvsReader.instance.getItemProperty(itemIndex);
        GlobalDefineData.Prize_TYPE type = GlobalDefineData.Prize_TYPE.PIECE;
        if (itemPro.myItemType != OneItemCvsReader.ItemType.PIECE)
        {
            type = (GlobalDefineData.Prize_TYPE)itemIndex;
        }
        UI_OneItem.DestribeItem des = new UI_OneItem.DestribeItem();
        des.itemSprite = getAwardSpringName(itemIndex, type);
        des.itemName = string.Empty + getAwardName(itemIndex, type);
        des.itemCount = getAwardCount(itemIndex, type);
        des.itemDes = itemPro.itemDestribe;
        des.itemIndex = itemPro.itemIndex;
        // The tip is tagged as a piece whatever the prize type, and its count is the player's
        // current total from getAwardCount, not this drop's count.
        des.itemType = GlobalDefineData.Prize_TYPE.PIECE;

        UI_OneItem.instance.showTipsItem(des, UI_OneItem.TIPS_STATE.other);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 如何获得三星提示
    /// </summary>
    public void howToGetStarTips()
    {
        // Uses the same three checks as the star mask in passLevel; the first line always counts
        // as done.
        string[] tipString = {"1.Mission completed","2.No death", "3.Kill all enemies"};
        bool[] isSuccess = new bool[3];
        isSuccess[0] = true;
        if (WarplaneMine.instance.bringBackCount == 0) isSuccess[1] = true;
        if (Hostile_AI.instance.grounpAIList.Count == 0) isSuccess[2] = true;
        UI_OneItem.instance.showTipsItem(tipString, isSuccess, UI_OneItem.TIPS_STATE.other);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /// <summary>
    /// 根据索引获得对应的数量
    /// </summary>
    /// <param name="awardIndex"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public int getAwardCount(int awardIndex, GlobalDefineData.Prize_TYPE type)
    {
        // Returns the player's saved total for the prize type. Any type not listed falls through
        // to the piece count of the item's array slot.
        if (type == GlobalDefineData.Prize_TYPE.COIN)
        {
            return DocFileData.coinCount;
        }
        else if (type == GlobalDefineData.Prize_TYPE.DIAMOND)
        {
            return DocFileData.diamondCount;
        }
        else if (type == GlobalDefineData.Prize_TYPE.ENEMY)
        {
            return DocFileData.enemyCount;
        }
        else if (type == GlobalDefineData.Prize_TYPE.RESUME_HEALTH)
        {
            return DocFileData.resumeHealthCount;
        }
        else if (type == GlobalDefineData.Prize_TYPE.RESUME_WEAPON)
        {
            return DocFileData.resumeWeaponCount;
        }
        else
        {
            OneItemCvsReader.ItemProperty itemPro = OneItemCvsReader.instance.getItemProperty(awardIndex);
            GunshipGameLogShow.Instance.GameShowUpdate();
            return DocFileData.pieceTypeCount[itemPro.arrayIndex];
        }
    }
    /// <summary>
    /// 根据索引获得对应的名称
    /// </summary>
    /// <param name="awardIndex"></param>
    /// <returns></returns>
    public string getAwardName(int awardIndex, GlobalDefineData.Prize_TYPE type)
    {
        // Fixed names for currency and restore types; any other type uses the item table's name
        // for the index.
        if (type == GlobalDefineData.Prize_TYPE.COIN)
        {
            return "Coins";
        }
        else if (type == GlobalDefineData.Prize_TYPE.DIAMOND)
        {
            return "Diamonds";
        }
        else if (type == GlobalDefineData.Prize_TYPE.ENEMY)
        {
            return "ENEMY";
        }
        else if (type == GlobalDefineData.Prize_TYPE.RESUME_HEALTH)
        {
            return "HP recovery";
        }
        else if (type == GlobalDefineData.Prize_TYPE.RESUME_WEAPON)
        {
            return "Ammunition supply";
        }
        else
        {
            GunshipGameLogShow.Instance.FuncShowLogic();
            return OneItemCvsReader.instance.getItemProperty(awardIndex).itemName;
        }
    }
    /// <summary>
    /// 根据type返回spriteName
    /// </summary>
    /// <param name="awardIndex"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public string getAwardSpringName(int awardIndex, GlobalDefineData.Prize_TYPE type)
    {
        // Uses the prize type's own sprite when it has one, and otherwise the item table's icon
        // for the index.
        string spriteName = All_Powerful_Func.getPrzieSpriteName(type);
        if (spriteName.Equals(string.Empty))
        {
            return OneItemCvsReader.instance.getItemProperty(awardIndex).iconStr;
        }
        else
        {
            GunshipGameLogShow.Instance.FuncShowLogic();
            return spriteName;
        }
        
    }
    public string getAwardLightSpringName(int awardIndex, GlobalDefineData.Prize_TYPE type)
    {
        // Only types without a sprite of their own get a light icon, from the item table; the
        // others get an empty name.
        string spriteName = All_Powerful_Func.getPrzieSpriteName(type);
        if (spriteName.Equals(string.Empty))
        {
            return OneItemCvsReader.instance.getItemProperty(awardIndex).iconLightStr;
        }
        else
        {
            GunshipGameLogShow.Instance.FuncShowLogic();
            return string.Empty;
        }
    }
    /// <summary>
    /// 减少每个武器当前的弹药
    /// </summary>
    public void reduceClip()
    {
        // Asks each runtime weapon to reduce its current ammo. Both the success and failure
        // screens call this, but a death that is revived does not.
        for (int i = 0, n = SO_Weapon.instance.soWeaponList.Count; i < n; ++i)
        {
            SO_Weapon.instance.soWeaponList[i].reduceWeaponNowClip();
        }
    }
}
