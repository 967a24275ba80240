/*
 * Runs the main menu screen. Start spawns two display copies of every warplane at two sets of
 * anchor objects. startInit then does a one-time setup of the buttons, table readers and server
 * time. After that, show and enter bring up the main view, and the tap handlers move to the prize,
 * shop, battle, boss or upgrade screens by hiding mainParentObj and setting myState. myState in
 * turn decides whether the camera may be dragged and whether the prize window's daily-task list is
 * refreshed on each one-second play-time tick. Plane browsing keeps DocFileData.choosePlaneIndex,
 * the active display copies and the before/after arrows in step.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;
using System;

/// <summary>
/// The common*Button overrides below dispatch on the integer sign of the pressed UI_BaseButton, and
/// startInit assigns those signs through initButton.
/// </summary>
public class UI_Main : UI_BaseLogic{
	public GameObject mainParentObj;

	public Tool_TweenPositionAdaptor mainAni;
	
	//摄像机飞机下的按钮
	public GameObject rotatePlaneButton;
	public GameObject beforeButton;
	public GameObject afterButton;
	
	//主界面的4个按钮
	public const int BUTTON_COUNT = 4;
	/// <summary>
	/// startInit gives mainButton[i] the sign PRIZE_BUTTON + i. The array order must therefore
	/// follow the consecutive UI_Main_Button_SIGN values that start at PRIZE_BUTTON.
	/// </summary>
	public GameObject[] mainButton = new GameObject[BUTTON_COUNT];
	/// <summary>
	/// The pop-in markers that playAni hides and everySignAni then reveals one per call, in index
	/// order.
	/// </summary>
	public GameObject[] sign = new GameObject[BUTTON_COUNT];
	
	public enum STATE{
		start,
		main,
		award,
		store,
		upgrade,
		battle,
		setting,
		purchase,
		destrbieItem,
		enemy,
		tips,
		easyTips,
		teach,
		enemyInPurchase,
		tipsInPurchase,
		bounds,
		extraPurchase,
		boss
	};
	
	//主界面状态
	public STATE myState = STATE.start;
	
	/// <summary>
	/// FormerlySerializedAs lets scene or prefab data stored under the given name load into this
	/// field, so the attribute must stay while such data exists.
	/// </summary>
	[FormerlySerializedAs("awardDoubelButton")]
	public GameObject prizeDoubelButton;
	[FormerlySerializedAs("enemyAddButton")]
	public GameObject addEnemyButton;
	[FormerlySerializedAs("awardCanReciveObj")]
	public GameObject prizeCanReceiveObj;
	public GameObject shopCanBuyWarplaneObj;
	public GameObject bossCanPlayObj;
	public GameObject airport;
	
	[FormerlySerializedAs("rewardParentObj")]
	public Transform prizeParentObj;

	[FormerlySerializedAs("tipsNewPlane")]
	public GameObject tipsNewWarlane;
	[FormerlySerializedAs("tipsCloseButton")]
	public GameObject tipsToCloseButton;
	
	/// <summary>
	/// True while the first-run tip is shown; Update ends the tip on the first press once it has
	/// been up for more than one second.
	/// </summary>
	[FormerlySerializedAs("isTipsNewPlane")]
	public bool isTipsNewWarplane = false;
	/// <summary>
	/// Measured with Time.realtimeSinceStartup because tipsNewWarplaneStart sets Time.timeScale to
	/// 0, which would stop Time.time.
	/// </summary>
	[FormerlySerializedAs("tipsNewPlaneStartTime")]
	public float tipsNewWarplaneStartTime = 0;
	
	//摄像机下的飞机
	[FormerlySerializedAs("plane")]
	public GameObject[] warplane1 = new GameObject[DocFileData.PLANE_COUNT];
	
	/// <summary>
	/// Filled in Start so that index i holds the copy of PlaneManager planeArr[i] placed at
	/// warplane1[i]. chooseWarplane and showPlane index it up to PLANE_COUNT, so planeArr needs at
	/// least that many entries.
	/// </summary>
	public List<GameObject> warplaneObj1 = new List<GameObject>();
	
	[FormerlySerializedAs("plane2")]
	public GameObject[] warplane2 = new GameObject[DocFileData.PLANE_COUNT];
	
	/// <summary>
	/// Same layout as warplaneObj1, but placed at the warplane2 anchors; chooseWarplane and
	/// showPlane also copy the anchor's scale onto it.
	/// </summary>
	public List<GameObject> warplaneObj2 = new List<GameObject>();
	
	[FormerlySerializedAs("awardAtlas")]
	public UIAtlas prizeAtlas;
	
	/// <summary>
	/// Time.time of the last play-time tick; enter and every tick reset it, so ticks come at most
	/// once per second.
	/// </summary>
	private float checkUpdatePlayGameTime = 0;
	
	public static UI_Main instance;
	
	/// <summary>
	/// Set by playAni; while it is true, only calls with isAwalyAni true replay the entry
	/// animation.
	/// </summary>
	private bool isAni;
	
	/// <summary>
	/// Passed by ref to every initButton call in startInit, so each call sees the value the
	/// previous call left in it.
	/// </summary>
	private UI_BaseButton nguiBeforeButton;
	
	/// <summary>
	/// Publishes this component before any Start runs; chooseWarplane reaches the plane lists
	/// through this static.
	/// </summary>
	void Awake(){
		instance = this;
	}
	
	//生成摄像机下的飞机
	void Start(){
		// Each loop places one instance per planeArr entry at the matching anchor's position and
		// rotation, so warplane1 and warplane2 need at least planeArr.Length anchors.
		for(int i = 0; i < PlaneManager._instance.planeArr.Length; ++i){
			GameObject curPlane = GameObject.Instantiate(PlaneManager._instance.planeArr[i], warplane1[i].transform.position, warplane1[i].transform.rotation) as GameObject;
			warplaneObj1.Add(curPlane);
		}
		for(int i = 0; i < PlaneManager._instance.planeArr.Length; ++i){
			GameObject curPlane = GameObject.Instantiate(PlaneManager._instance.planeArr[i], warplane2[i].transform.position, warplane2[i].transform.rotation) as GameObject;
			warplaneObj2.Add(curPlane);
		}
	}
	
	//一次性 初始化 除了数据外 主要是需要load的东西
	public void startInit(){
		for(int i = 0; i < BUTTON_COUNT; ++i){
			// For example, i = 2 registers mainButton[2] with sign PRIZE_BUTTON + 2, which
			// commonTapButton then matches against the enum cases.
			initButton(mainButton[i], ref nguiBeforeButton, (int)UI_Main_Button_SIGN.PRIZE_BUTTON + i, false);
		}
		
		//教程关闭按钮
		initButton(tipsToCloseButton, ref nguiBeforeButton, (int)UI_Main_Button_SIGN.TIPSNEWWARPLANE_TOCLOSE, false);
		
		//after
		initButton(afterButton, ref nguiBeforeButton, (int)UI_Main_Button_SIGN.AFTER, false);
		
		//before
		initButton(beforeButton, ref nguiBeforeButton, (int)UI_Main_Button_SIGN.BEFORE, false);
		
		//rotatePlaneButton
		initButton(rotatePlaneButton, ref nguiBeforeButton, (int)UI_Main_Button_SIGN.ROTATEPLANE, false);
		
		//奖品加倍按钮
		initButton(prizeDoubelButton, ref nguiBeforeButton, (int)UI_Main_Button_SIGN.AWARD_DOUBLE, false);
		
		//敌人增加按钮
		initButton(addEnemyButton, ref nguiBeforeButton, (int)UI_Main_Button_SIGN.ENEMY_ADD, false);
		
		//成就
		AccomplishmentCvsReader.instance.init();
		
		//武器加强
		ArmamentPropertyCvsReader.instance.init();
		
		//完成一次性道具
		OneItemCvsReader.instance.init();
		
		//购买战机
		WarplaneLoadCvsReader.instance.init();
		
		//每日任务
		DailyTaskCvsReader.instance.init();
		
		//老虎机
		MonthClockCvsReader.instance.init();
		
		//幸运大转盘
		SO_SlotCvsReader.instance.init();
		
		//教程的任务
		TaskCvsReader.instance.init();
		
		//初始化的时候判断是不是第一次进入
		checkFirstTimeToLoading();
		
		//同步服务器时间
		initServerTime();
		
		//选择飞机 菜单 渲染问题
		handleWarplaneShader();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//如果飞机的shader支持
	public void handleWarplaneShader(){
		// Each copy is switched on and straight back off, so every instance goes through one
		// active state and ends inactive until showPlane picks one.
		if(SO_MobileLayer.checkPlaneShaderBest()){
			for(int i = 0; i < warplaneObj1.Count; ++i){
				warplaneObj1[i].SetActiveRecursively(true);
				warplaneObj1[i].SetActiveRecursively(false);
			}
			for(int i = 0; i < warplaneObj2.Count; ++i){
				warplaneObj2[i].SetActiveRecursively(true);
				warplaneObj2[i].SetActiveRecursively(false);
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//同步服务器端时间
	public void initServerTime(){
		PlatformCenter.getServerTime();
		// A serverTime of 0 counts as no server answer; the daily and boss resets and the save run
		// only when a nonzero time arrived.
		if(PlatformCenter.serverTime != 0){
			
			// Daily tasks, slot time and (past levelPass 7) boss attempts for the server's weekday
			// are reset only when checkIsCanRenovateServerTime allows it.
			if(All_Powerful_Func.checkIsCanRenovateServerTime()){
				DocFileData.resetDailyTask();
				DocFileData.setSlotHaveTime();
				if(DocFileData.levelPass > 7){
					DocFileData.resetBoss(PlatformCenter.weeklyDayIndex);
				}
			}

			//如果服务器有月份不一样的刷新最大值
			DocFileData.checkRenovateMonthSign();
			
			//如果成功读取连接到所有信息
			GunshipGameData.isNetLink = true;
			DocFileData.setLinkNetTime();
			DocFileData.save();
		}else{
			
			//无网络的信息
			GunshipGameData.isNetLink = false;
		}
		// Set whether or not the request succeeded; checkServerTime and enterBoss wait at least 15
		// seconds from this stamp before asking again.
		GunshipGameData.checkNetLinkingTime = Time.realtimeSinceStartup;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public override void commonTapButton(UI_BaseButton obj) {
		// Every handled tap also plays a button sound; signs without a case only reach the log
		// call after the switch.
		switch((UI_Main_Button_SIGN) obj.sign){
		case UI_Main_Button_SIGN.PRIZE_BUTTON:
			// temp_state picks the prize tab before prize runs; invokePrize copies it into
			// myOldState, so the choice survives the one-second load delay.
			UI_Prize.temp_state = UI_Prize.PrizeState.dailyMission;
			prize();
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			break;
		case UI_Main_Button_SIGN.SHOP_BUTTON:
			shop();
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			break;
		case UI_Main_Button_SIGN.ACHIEVEMENT_BUTTON:
			UI_Prize.temp_state = UI_Prize.PrizeState.achievement;
			prize();
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			break;
		case UI_Main_Button_SIGN.BATTLE_BUTTON:
			battle();
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			break;
		case UI_Main_Button_SIGN.BEFORE:
			// The new index is stored before chooseWarplane runs, because chooseWarplane saves the
			// choice from DocFileData.choosePlaneIndex, not from its argument.
			DocFileData.choosePlaneIndex = getBeforeIndex();
			chooseWarplane(DocFileData.choosePlaneIndex);
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_FOUR);
			break;
		case UI_Main_Button_SIGN.AFTER:
			DocFileData.choosePlaneIndex = getAfterIndex();
			chooseWarplane(DocFileData.choosePlaneIndex);
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_FOUR);
			break;
		case UI_Main_Button_SIGN.AWARD_DOUBLE:
			prizeDouble();
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			break;
		case UI_Main_Button_SIGN.ENEMY_ADD:
			enemyAdd();
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			break;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//显示
	public void show(){
		// Resets the four how-to-get fields to -1 each time the main view opens.
		int initHowToGetIndex = -1;
		GunshipGameData.howToGetIndex = initHowToGetIndex;
		GunshipGameData.howToGetCommonLevel = initHowToGetIndex;
		GunshipGameData.howToGetBossType = initHowToGetIndex;
		GunshipGameData.howToGetBossDiff = initHowToGetIndex;
		
		myState = STATE.main;
		NGUITools.SetActive(mainParentObj, true);
		//有新战机可以购买
		postUI();
		
		//设置摄像机飞机
		showPlane(DocFileData.choosePlaneIndex);
		displayAfterBefore();
		UI_OneItem.instance.show();
		UI_OneItem.instance.show(myState);
		// Blocks clicks for GlobalDefineData.ANI_INVOKE_TIME while the entry animation plays.
		UI_NotAllowToClick.instance.startNotAllow(GlobalDefineData.ANI_INVOKE_TIME);
		
		//成就处 生存几天
		checkAccom();
		
		revonateExtraAwardButton();

		//第二次以后教程界面取消
		if(!DocFileData.checkHavePassBattleUI()){
			// Until the battle UI has been passed once, clicks stay blocked with no time limit,
			// and the new-plane tip opens 0.8 seconds later; tipsNewWarplaneEnd lifts the block.
			UI_NotAllowToClick.instance.startNotAllowWithNoTime();
			Invoke("tipsNewWarplaneStart", 0.8f);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	/// <summary>
	/// Recomputes the three badge objects from saved data every time the main view opens.
	/// </summary>
	public void postUI(){
		bool beforeFlag = false;
		bool postPrizeFlag = false;
		bool boosCanPlayFlag = false;
		for(int i = 0; i < DocFileData.PLANE_COUNT; ++i){
			// A plane lights the shop badge when it is not bought, its purchase level is at most
			// levelPass and checkCanGet accepts its price type and count. For example, with
			// levelPass 5, an unbought plane with purchase level 6 is skipped.
			if(!DocFileData.checkThisWarplaneBuy(i)
			 && WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyLevel <= DocFileData.levelPass
			 && All_Powerful_Func.checkCanGet(WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyType,WarplaneLoadCvsReader.instance.planeDesList[i].planeBuyCount)
			){
				beforeFlag = true;
			}
		}
		if(beforeFlag){
			NGUITools.SetActive(shopCanBuyWarplaneObj, true);
		}else{
			NGUITools.SetActive(shopCanBuyWarplaneObj, false);
		}

		//奖品页面有可领取奖励
		NGUITools.SetActive(prizeCanReceiveObj, false);
		
		// The badge was just turned off and is turned back on if any of the four sources has
		// something to collect: achievements, month sign-in, daily tasks or a stored slot turn
		// (isSlotHaveTime == 1).
		if(AccomplishmentUI.instance.examineAccomCanRecive()){
			postPrizeFlag = true;
		}
		if(UI_MonthSign.instance.checkMonthSignCanRecive()){
			postPrizeFlag = true;
		}
		if(DailyTaskUI.instance.checkDailyTaskCanReceive()){
			postPrizeFlag = true;
		}
		if(DocFileData.isSlotHaveTime == 1){
			postPrizeFlag = true;
		}
		if(postPrizeFlag){
			NGUITools.SetActive(prizeCanReceiveObj, true);
		}
		
		//挑战boss有可可挑战BOOS
		for(int i = 0; i < DocFileData.BOSS_TYPE_COUNT; ++i){
			// The boss badge shows when any boss type still has attempts left.
			if(DocFileData.bossChanLeftTimes[i] > 0){
				boosCanPlayFlag = true;
			}
		}
		if(boosCanPlayFlag){
			NGUITools.SetActive(bossCanPlayObj, true);
		}else{
			NGUITools.SetActive(bossCanPlayObj, false);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	public void showAll(){
		NGUITools.SetActive(mainParentObj, true);
	}
	
	//增加敌人
	public void enemyAdd(){
		UI_OneItem.instance.showExtraPurchase(true);
	}
	
	//双倍奖励
	public void prizeDouble(){
		UI_OneItem.instance.showExtraPurchase(false);
	}
	
	//已经购买的额外奖励按钮隐藏
	public void revonateExtraAwardButton(){
		// These buttons are only hidden here, never shown again: at enemyMaxCount 90 for the enemy
		// button, and once the double-award flag is 1 for the award button.
		if(DocFileData.enemyMaxCount == 90){
			NGUITools.SetActive(addEnemyButton, false);
		}
		if(DocFileData.isAwardDouble == 1){
			NGUITools.SetActive(prizeDoubelButton, false);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//进入某状态
	public void enter(){
		// Forces the entry animation with isAwalyAni true and restarts the play-time timer, so the
		// first tick comes a full second after entering.
		myState = STATE.main;
		show();
		playAni(true, true);
		
		UI_OneItem.instance.playAni(true);
		checkUpdatePlayGameTime = Time.time;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public void mainInit(){
		// enter already calls showPlane through show; the second showPlane call and
		// SO_CameraUI.toMain then set up the camera for the current plane.
		warplaneSwingAudio(DocFileData.choosePlaneIndex);
		enter();
		showPlane(DocFileData.choosePlaneIndex);
		SO_CameraUI.instance.toMain();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void everySignAni(){
		// The index is read before it is incremented, so the BUTTON_COUNT calls scheduled by
		// signAni reveal sign[0] to sign[3] in order. playAni sets signIndex back to 0 before
		// scheduling them.
		int curSignIndex = signIndex;
		
		NGUITools.SetActive(sign[curSignIndex], true);
		TweenScale curTweenScale = sign[curSignIndex].GetComponent<TweenScale>();
		TweenAlpha curTweenAlpha = sign[curSignIndex].GetComponent<TweenAlpha>();
		// Scale is set to 0.1 first, and both tweens restart from their start values, so each
		// marker grows in fresh.
		sign[curSignIndex].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		
		curTweenScale.enabled = true;
		curTweenAlpha.enabled = true;
		curTweenScale.ResetToBeginning();
		curTweenAlpha.ResetToBeginning();
		
		signIndex++;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
		
	//通用的拖拉方法
	public override void commonDragButton(UI_BaseButton obj){
		// Only the rotate-plane area moves the camera, and only in screens that
		// checkCanSliderCamera allows.
		if(obj.sign == (int)UI_Main_Button_SIGN.ROTATEPLANE && checkCanSliderCamera()){
			SO_CameraUI.instance.sliderCamera(obj.delta);
		}
	}
	public override void commonPressButton(UI_BaseButton obj){
		if(obj.sign == (int)UI_Main_Button_SIGN.ROTATEPLANE && checkCanSliderCamera()){
			SO_CameraUI.instance.pressCamera();
			// Each press starts with a zero delta, so leaveSliderCamera receives only what
			// obj.delta holds after this press.
			obj.delta = Vector2.zero;
		}
	}
	public override void commonLeaveButton(UI_BaseButton obj){
		if(obj.sign == (int)UI_Main_Button_SIGN.ROTATEPLANE && checkCanSliderCamera()){
			SO_CameraUI.instance.leaveSliderCamera(obj.delta);
		}
	}
	
	//是否能移动摄像机
	public bool checkCanSliderCamera(){
		// main and store allow dragging; upgrade allows it only while UI_Upgrade is in
		// choosePlane; award, battle, tips and every state not listed return false.
		if(myState == STATE.main){
			return true;
		}
		if(myState == STATE.award){
			return false;
		}
		if(myState == STATE.store){
			return true;
		}
		if(myState == STATE.battle){
			return false;
		}
		if(myState == STATE.upgrade){
			return UI_Upgrade.instance.myState == UI_Upgrade.STATE.choosePlane;
		}
		if(myState == STATE.tips){
			return false;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return false;
	}
	
	public void chooseWarplane(int index){
		// Saves the choice, hides all PLANE_COUNT copies in both lists, then shows only the chosen
		// pair and puts it back at its anchor's position and rotation, undoing any earlier camera
		// spin.
		DocFileData.chooseWarplane(DocFileData.choosePlaneIndex);
		for(int i = 0; i < DocFileData.PLANE_COUNT; ++i){
			instance.warplaneObj1[i].SetActiveRecursively(false);
		}
		warplaneObj1[index].SetActiveRecursively(true);
		warplaneObj1[index].transform.rotation = warplane1[index].transform.rotation;
		warplaneObj1[index].transform.position = warplane1[index].transform.position;
		
		for(int i = 0; i < DocFileData.PLANE_COUNT; ++i){
			instance.warplaneObj2[i].SetActiveRecursively(false);
		}
		warplaneObj2[index].SetActiveRecursively(true);
		warplaneObj2[index].transform.rotation = warplane2[index].transform.rotation;
		warplaneObj2[index].transform.position = warplane2[index].transform.position;
		
		warplaneObj2[index].transform.localScale = warplane2[index].transform.localScale;

		// After the swap, the camera is aimed at the plane, the arrows are re-evaluated and the
		// plane's swing sound plays.
		SO_CameraUI.instance.choosePlane(index);
		displayAfterBefore();
		warplaneSwingAudio(index);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public void displayAfterBefore(){
		if(isHaveBefore()){
			NGUITools.SetActive(beforeButton, true);
		}else{
			NGUITools.SetActive(beforeButton, false);	
		}
		if(isHaveAfter()){
			NGUITools.SetActive(afterButton, true);
		}else{
			NGUITools.SetActive(afterButton, false);	
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//是否有前一个战机
	public bool isHaveBefore(){
		// Scans downward for the nearest bought plane. For example, with choosePlaneIndex 3 and
		// only planes 0 and 1 bought, it checks 2 and then 1, and returns true at 1;
		// getBeforeIndex returns that same 1.
		for(int i = DocFileData.choosePlaneIndex-1; i >= 0; --i){
			if(DocFileData.checkThisWarplaneBuy(i)){
				return true;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return false;
	}
	public int getBeforeIndex(){
		for(int i = DocFileData.choosePlaneIndex-1; i >= 0; --i){
			if(DocFileData.checkThisWarplaneBuy(i)){
				return i;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		//对其不作触发
		return -1;
	}
	
	//是否有后一个战机
	public bool isHaveAfter(){
		// Scans upward to PLANE_COUNT - 1 for a bought plane. getAfterIndex returns the first one
		// found, or -1 when none exists.
		for(int i = DocFileData.choosePlaneIndex+1; i < DocFileData.PLANE_COUNT; ++i){
			if(DocFileData.checkThisWarplaneBuy(i)){
				return true;
			}
		}
		return false;
	}
	public int getAfterIndex(){
		for(int i = DocFileData.choosePlaneIndex+1; i < DocFileData.PLANE_COUNT; ++i){
			if(DocFileData.checkThisWarplaneBuy(i)){
				return i;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		//对其不作触发
		return -1;
	}

#region 动画相关
	public void prize(){
		// When the prize window is not loaded yet, a loading circle shows and invokePrize runs one
		// second later; otherwise it runs at once.
		if(UI_Prize.instance == null){
			//显示读圈画面
			UI_NotAllowToClick.instance.startLoadingCircle();
			
			Invoke("invokePrize", 1f);
		}else{
			invokePrize();
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public void invokePrize(){
		// May refresh the server time before the prize screen reads daily data.
		checkServerTime();
		
		myState = STATE.award;
		if(UI_Prize.instance == null){
			// Loads the AwardUI prefab from Resources only the first time. It is parented under
			// prizeParentObj and initialized, and later calls reuse UI_Prize.instance.
			GameObject curPrizeObj = Resources.Load("NGUI/Logic/AwardUI") as GameObject;
			curPrizeObj = GameObject.Instantiate(curPrizeObj) as GameObject;
			All_Powerful_Func.setUILoadCommon(prizeParentObj, curPrizeObj);
			curPrizeObj.GetComponent<UI_Prize>().Awake();
			UI_Prize.instance.startInit();
		}
		UI_Prize.instance.myOldState = UI_Prize.temp_state;
		UI_Prize.instance.show();
		NGUITools.SetActive(mainParentObj, false);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public void shop(){
		myState = STATE.store;
		UI_Shop.instance.show();
		NGUITools.SetActive(mainParentObj, false);
	}
	
	//菜单上的点击动画
	private int signIndex = 0;
	public void signAni(){
		// Schedules BUTTON_COUNT calls at 0, 0.05, 0.10 and 0.15 seconds; with the 0.3-second
		// delay from playAni, the markers appear at 0.30, 0.35, 0.40 and 0.45 seconds.
		for(int i = 0; i < BUTTON_COUNT; ++i){
			Invoke("everySignAni", i*0.05f);
		}
	}
	//进入某状态
	public void playAni(bool isEnter, bool isAwalyAni){
		if(!isAni || isAwalyAni){
			// Puts the panel back at its fixed start height on y before the tween plays, so every
			// entry starts from the same place.
			mainAni.transform.position = new Vector3(mainAni.transform.position.x, -1322f, mainAni.transform.position.z);
			isAni = true;
			UI_NotAllowToClick.instance.startNotAllow();
			//UI进出场效果
			mainAni.play(isEnter);
			
			//菜单项ani的start
			for(int i = 0; i < BUTTON_COUNT ; ++i){
				NGUITools.SetActive(sign[i], false);
			}
			// The counter must be 0 before signAni fires, or everySignAni would begin past the
			// first marker.
			signIndex = 0;
			Invoke("signAni", 0.3f);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	public void back(){
		myState = STATE.start;
		unShow();
		UI_OneItem.instance.unShow();
		UI_Started.instance.show();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//战斗
	public void battle(){
		// Until the battle UI has been passed, the main-screen tutorial is told its battle step
		// has been reached before the level list opens.
		if(!DocFileData.checkHavePassBattleUI()){
			UI_Teach.instance.mainBattleToEnd();
		}
		myState = STATE.battle;
		UI_Task2.instance.show(UI_Task2.STATE.chooseCommonLevel);
		NGUITools.SetActive(mainParentObj, false);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	public void boss(){
		// In the editor the levelPass check is skipped. Outside it, boss mode needs levelPass
		// above 7 and otherwise only shows the unlock hint.
		if(GunshipGameData.isEditor){
			//第一次进入boss模式显示教程用
			if(!DocFileData.checkHaveBoss()){
				// The first visit sets the boss flag and ends the boss tutorial, so later visits
				// skip this block.
				DocFileData.haveBoss();
				UI_Teach.instance.teachBossEnd();
			}
			
			//每次进入boss模式通用的东西
			enterBoss();
			myState = STATE.boss;
			NGUITools.SetActive(mainParentObj, false);
			
			//显示可以挑战某种boss的次数 或者显示boss的位置
			BossOfEnemyUI.instance.bossTypeDisplay();
		}else{
			if(DocFileData.levelPass > 7){

				//第一次进入boss模式显示教程用
				if(!DocFileData.checkHaveBoss()){
					DocFileData.haveBoss();
					UI_Teach.instance.teachBossEnd();
				}
				
				//每次进入boss模式通用的东西
				enterBoss();
				myState = STATE.boss;
				NGUITools.SetActive(mainParentObj, false);
				
				//显示可以挑战某种boss的次数 或者显示boss的位置
				BossOfEnemyUI.instance.bossTypeDisplay();
			}else{
				UI_OneItem.instance.showEasyTipsItem("Complete chapter 1 to unlock BOSS mode.");
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//进入boss模式时 连接足够长了再取一次服务器时间
	public void enterBoss(){
		// Re-requests the server time only after at least 15 seconds since the last check; the
		// stamp is then reset either way.
		if(Time.realtimeSinceStartup-GunshipGameData.checkNetLinkingTime >= 15f){
			PlatformCenter.getServerTime();
		}
		GunshipGameData.checkNetLinkingTime = Time.realtimeSinceStartup;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//武器强化
	public void upgrade(){
		myState = STATE.upgrade;
		UI_Upgrade.instance.display(UI_Upgrade.FROM.main);
		NGUITools.SetActive(mainParentObj, false);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//整体表现描画
	public void unShow(){
		NGUITools.SetActive(mainParentObj, false);
	}
#endregion
	
	void Update(){
		// Nothing runs until UI_Started allows touches.
		if(UI_Started.instance.canTouchCount){
			updatePlayGameTime();
			if(isTipsNewWarplane && Time.realtimeSinceStartup-tipsNewWarplaneStartTime > 1f){
				// Any held mouse button or any touch ends the tip, but only after more than one
				// real second has passed.
				if(Input.GetMouseButton(0) || Input.touches.Length>0){
					tipsNewWarplaneEnd();
				}
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	public void updatePlayGameTime(){
		// Ticks at most once per second of scaled time, so it also stops while Time.timeScale is
		// 0.
		if(Time.time-checkUpdatePlayGameTime > 1f){
			updatePlayGameTime(true);
		}
	}
	
	public void updatePlayGameTime(bool flag){
		// This overload ticks unconditionally. It checks the play-time daily task and refreshes
		// the daily-task list only when the prize window is open on that tab and its list object
		// exists.
		checkUpdatePlayGameTime = Time.time;
		SO_DailyTask.instance.checkDailyTaskComplete(DailyTaskCvsReader.Task_TYPE.PLAY_TIME);
		if(myState == STATE.award && UI_Prize.instance.myState == UI_Prize.PrizeState.dailyMission && (UI_Prize.instance.dailyTaskParentObj != null)){
			DailyTaskUI.instance.renovate();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//检查是否是 第一次进入
	public void checkFirstTimeToLoading(){
		// Runs only on a first load: it buys and equips plane 0, then stores a date two days ahead
		// as a string.
		if(DocFileData.checkIsFirstTimeLoading()){
			
			//购买第一型战机 自动添加到装备菜单
			autoBuyFirstWarplane();
			
			//设定好大复活的区间
			System.DateTime now = System.DateTime.Now;
			DocFileData.setFirstLiftTime(now.AddDays(2d).ToString());
		}
	}
	public void autoBuyFirstWarplane(){
		UI_Shop.instance.buyWarplaneSetLoadArmament(0);
	}

	//离线记录上线的天数
	public void checkAccom(){
		// Whole days since 1970-1-1 in local time, truncated. For example, 10.7 days gives 10, so
		// the count changes once per local day and the achievement check runs only when
		// checkLoadGameTime returns true.
		System.TimeSpan ts = System.DateTime.Now-System.DateTime.Parse("1970-1-1");
		int curDay = (int)ts.TotalDays;
		
		if(DocFileData.checkLoadGameTime(curDay)){
			SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.PLAY_GAME_DAY);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//网络有可能失去连接，隔一段时间再检查一次
	public void checkServerTime(){
		// Inside the 15-second window nothing happens. After it, an offline game always retries,
		// while a linked game retries only when two or more hours have passed since linkNetTime.
		if(Time.realtimeSinceStartup-GunshipGameData.checkNetLinkingTime >= 15f){
			if(GunshipGameData.isNetLink){
				if(DocFileData.linkNetTime.Equals(string.Empty)){
					// An empty stamp is set to now, so that pass measures zero hours and makes no
					// request.
					DocFileData.linkNetTime = System.DateTime.Now.ToString();
				}
				System.TimeSpan sinceLastLink = System.DateTime.Now-System.DateTime.Parse(DocFileData.linkNetTime);
				if(sinceLastLink.TotalHours >= 2){
					initServerTime();
				}
			}else{
				initServerTime();
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void teachMainStart(){
		UI_Teach.instance.mainBattleToStart();
	}
	public void teachBossStart(){
		UI_Teach.instance.teachBossStart();
	}
	
	public void tipsNewWarplaneStart(){
		// Time.timeScale 0 freezes scaled time while the tip is up, which is why the tip is timed
		// with realtimeSinceStartup.
		Time.timeScale = 0;
		isTipsNewWarplane = true;
		tipsNewWarplaneStartTime = Time.realtimeSinceStartup;
		NGUITools.SetActive(tipsNewWarlane, true);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	public void tipsNewWarplaneEnd(){
		// Restores normal time, then cancels the open-ended click block and adds a 0.6-second one,
		// which lasts past the 0.5-second delay before the tutorial starts.
		Time.timeScale = 1;
		isTipsNewWarplane = false;
		NGUITools.SetActive(tipsNewWarlane, false);
		Invoke("teachMainStart", 0.5f);
		UI_NotAllowToClick.instance.cancel();
		UI_NotAllowToClick.instance.addNotAllow(0.6f);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//选取战场奖励
	public void setAward(int awardIndex, GlobalDefineData.Prize_TYPE type, int awardCount, bool isSlot, int fingerId){
		// When All_Powerful_Func.prize returns 0 for this type, the reward is added as pieces at
		// the item's arrayIndex.
		if(All_Powerful_Func.prize(type, awardCount) == 0){
			DocFileData.addPieceCount(OneItemCvsReader.instance.getItemProperty(awardIndex).arrayIndex, awardCount);
		}
		// Coins and diamonds not won from the slot get a fly-in animation and a sound 0.8 seconds
		// later; every other case only refreshes UI_OneItem.
		if(type == GlobalDefineData.Prize_TYPE.COIN && !isSlot){
			GetPrizeItemAniUI.instance.setCoinAni(awardCount, fingerId);
			Invoke("getCoinAudio", 0.8f);
		}else if(type == GlobalDefineData.Prize_TYPE.DIAMOND && !isSlot){
			GetPrizeItemAniUI.instance.setDiaAni(awardCount, fingerId);
			Invoke("getDiamondAudio", 0.8f);
		}else{
			UI_OneItem.instance.show();
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	public int getPrizeCount(int awardIndex, GlobalDefineData.Prize_TYPE type){
		// The five fixed types read their DocFileData counters; any other type is an item, looked
		// up by awardIndex in pieceTypeCount.
		if(type == GlobalDefineData.Prize_TYPE.COIN){
			return DocFileData.coinCount;
		}else if(type == GlobalDefineData.Prize_TYPE.DIAMOND){
			return DocFileData.diamondCount;
		}else if(type == GlobalDefineData.Prize_TYPE.ENEMY){
			return DocFileData.enemyCount;
		}else if(type == GlobalDefineData.Prize_TYPE.RESUME_HEALTH){
			return DocFileData.resumeHealthCount;
		}else if(type == GlobalDefineData.Prize_TYPE.RESUME_WEAPON){
			return DocFileData.resumeWeaponCount;
		}else{
			OneItemCvsReader.ItemProperty curProp = OneItemCvsReader.instance.getItemProperty(awardIndex);
			GunshipGameLogShow.Instance.GameShowUpdate();
			return DocFileData.pieceTypeCount[curProp.arrayIndex];
		}
	}
	public string getPrizeDes(int awardIndex, GlobalDefineData.Prize_TYPE type){
		// Fixed types get built-in text; items take their description from the item table.
		if(type == GlobalDefineData.Prize_TYPE.COIN){
			return "Some coins";
		}else if(type == GlobalDefineData.Prize_TYPE.DIAMOND){
			return "Some diamonds";
		}else if(type == GlobalDefineData.Prize_TYPE.ENEMY){
			return "ENEMY";
		}else if(type == GlobalDefineData.Prize_TYPE.RESUME_HEALTH){
			return "Recover some HP";
		}else if(type == GlobalDefineData.Prize_TYPE.RESUME_WEAPON){
			return "Supply some ammunition";
		}else{
			GunshipGameLogShow.Instance.GameShowUpdate();
			return OneItemCvsReader.instance.getItemProperty(awardIndex).itemDestribe;
		}
	}
	public string getPrizeName(int awardIndex, GlobalDefineData.Prize_TYPE type){
		// Fixed types get built-in names; items take itemName from the item table.
		if(type == GlobalDefineData.Prize_TYPE.COIN){
			return "Coins";
		}else if(type == GlobalDefineData.Prize_TYPE.DIAMOND){
			return "Diamonds";
		}else if(type == GlobalDefineData.Prize_TYPE.ENEMY){
			return "ENEMY";
		}else if(type == GlobalDefineData.Prize_TYPE.RESUME_HEALTH){
			return "HP recovery";
		}else if(type == GlobalDefineData.Prize_TYPE.RESUME_WEAPON){
			return "Ammunition supply";
		}else{
			GunshipGameLogShow.Instance.FuncShowLogic();
			return OneItemCvsReader.instance.getItemProperty(awardIndex).itemName;
		}
	}
	public string getPrizeSpringName(int awardIndex, GlobalDefineData.Prize_TYPE type){
		// An empty sprite name from getPrzieSpriteName marks an item prize, which uses the icon
		// from its own table row.
		string sprizeSpriteName = All_Powerful_Func.getPrzieSpriteName(type);
		if(sprizeSpriteName.Equals(string.Empty)){
			return OneItemCvsReader.instance.getItemProperty(awardIndex).iconStr;
		}else{
			GunshipGameLogShow.Instance.GameShowUpdate();
			return sprizeSpriteName;
		}
	}
	
	public string getPrizeLightSpringName(int awardIndex, GlobalDefineData.Prize_TYPE type){
		// Only item prizes have a highlight icon; types with a shared sprite return an empty
		// string.
		if(All_Powerful_Func.getPrzieSpriteName(type).Equals(string.Empty)){
			return OneItemCvsReader.instance.getItemProperty(awardIndex).iconLightStr;
		}else{
			GunshipGameLogShow.Instance.GameShowUpdate();
			return string.Empty;
		}
	}
	
	public void getCoinAudio(){
		SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.ADD_COIN);
	}
	public void getDiamondAudio(){
		SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.ADD_DIAMOND);
	}
	
	//转动飞机的音效
	public void warplaneSwingAudio(int index){
		// Planes 0–3 use the small swing sound with their own index, and later planes use the big
		// one offset by 4. For example, index 6 plays PLANE_SWING_BIG with 2.
		if(index < 4){
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.PLANE_SWING_SMALL, index);
		}else{
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.PLANE_SWING_BIG, index-4);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//显示摄像机飞机
	public void showPlane(int index){
		// Hides every copy except index, then shows and re-anchors that pair. Unlike
		// chooseWarplane, it does not save the choice, update the arrows or play sound.
		for(int i = 0; i < index; ++i){
			warplaneObj1[i].SetActiveRecursively(false);
		}
		for(int i = index+1; i < DocFileData.PLANE_COUNT; ++i){
			warplaneObj1[i].SetActiveRecursively(false);
		}
		warplaneObj1[index].SetActiveRecursively(true);
		warplaneObj1[index].transform.position = warplane1[index].transform.position;
		warplaneObj1[index].transform.rotation = warplane1[index].transform.rotation;
		
		for(int i = 0; i < index; ++i){
			warplaneObj2[i].SetActiveRecursively(false);
		}
		for(int i = index+1; i < DocFileData.PLANE_COUNT; ++i){
			warplaneObj2[i].SetActiveRecursively(false);
		}
		warplaneObj2[index].SetActiveRecursively(true);
		warplaneObj2[index].transform.position = warplane2[index].transform.position;
		warplaneObj2[index].transform.rotation = warplane2[index].transform.rotation;
		
		warplaneObj2[index].transform.localScale = warplane2[index].transform.localScale;
		
		SO_CameraUI.instance.choosePlane(index);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
		
}
