/*
 * Runs the in-game HUD and owns the STATE enum that screens store in
 * UI_OneItem.instance.playState. commonTapButton maps button signs to pause, healing, reloading,
 * ending the mission and closing the buy-weapon dialog. playStart begins a level and resets the
 * timers. pausePlay and pauseStart freeze time and hand over to UI_Pause, whose resume path calls
 * pauseEnd here to rebuild the HUD. Update drives three timed tasks each frame: the health-drop
 * flash, the once-a-second play-time task check and the result clock. Losing focus or being
 * backgrounded during play also routes into pauseStart.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class UI_Play : UI_BaseLogic {
	/// <summary>
	/// Read back through UI_OneItem.instance.playState; handlers here and in UI_Pause check it to
	/// decide whether a tap or focus event applies.
	/// </summary>
	public enum STATE
	{
		//载入
		loading,
		//暂时没有状态，一般是浏览界面都这个状态
		middleNothing,
		//游戏进行中
		play,
		//购买飞机武器
		play_buy_weapon_plane,
		//游戏进行中------帮助界面
		play_teach_help,
		//游戏暂停
		pause,
		//购买道具
		buyItem,
		//游戏进行中 被打死了
		die,
		over,
		//领导界面
		purchase,
		//充能
		energy,
		//选择界面
		tips,
		//失败
		failTeach,
		//回血引导
		resumeHealthTeach,
		//导弹引导
		resumeWeaponTeach,
		powerTeach,
	}
	
	//玩主界面的动画
	public Tool_TweenAlphaAdaptor tweenAlpahAda;
	
	/// <summary>
	/// Whole seconds shown on calulatingTimeLabel; updateCalculateTime advances it in steps of its
	/// interval.
	/// </summary>
	int caclulateDisplayTime;
	float caclulateTime;
	/// <summary>
	/// Time.time of the last clock step; playStart sets it to the start time.
	/// </summary>
	float caclulateUpdateTime;
	
	/// <summary>
	/// Scratch values holding caclulateDisplayTime split into minutes and seconds for the label.
	/// </summary>
	int minute;
	int second;
	
	//玩主界面上面的按钮
	[FormerlySerializedAs("playParentObj")]
	public GameObject playParentGo;
	//游戏界面暂停按钮
	[FormerlySerializedAs("pauseButton")]
	public GameObject pauseBtn;
	//回血button
	[FormerlySerializedAs("resumeHealthButton")]
	public GameObject resumeHealthBtn;
	//回导弹button
	[FormerlySerializedAs("resumeWeaponButton")]
	public GameObject resumeWeaponBtn;
	//关卡结束button
	[FormerlySerializedAs("missionEnterButton")]
	public GameObject taskEnterBtn;
	
	//回血button数量
	[FormerlySerializedAs("healthCount")]
	public UILabel healthCountLabel;
	//回导弹button数量
	[FormerlySerializedAs("weaponCount")]
	public UILabel weaponCountLabel;
	
	//回血button最后一次使用的时间 防止用户点击过快
	[FormerlySerializedAs("useHealthTime")]
	public float useHealthTimeValue;
	//回导弹button最后一次使用的时间 防止用户点击过快
	[FormerlySerializedAs("useWeaponTime")]
	public float useWeaponTimeValue;
	//是否正在回血或者回导弹
	[FormerlySerializedAs("isUseStage")]
	public bool isStageUsing;
	
	
	//关卡开始的时间
	[FormerlySerializedAs("playGameStartTime")]
	public float playGameStartTimeValue;
	
	//两种总数量的标志物体
	[FormerlySerializedAs("healthStageParent")]
	public GameObject healthStageParentGo;
	/// <summary>
	/// Like the other FormerlySerializedAs attributes here, it lets Unity load values saved under
	/// the old field name into the renamed field.
	/// </summary>
	[FormerlySerializedAs("weaponStageParent")]
	public GameObject weaponStageParentGo;
	[FormerlySerializedAs("dropHealthSprite")]
	public UISprite dropedHealthSprite;
	/// <summary>
	/// True while the health-drop flash runs; set by dropHealth and cleared by updateDropHealth
	/// when the fade-out ends.
	/// </summary>
	bool isDrop;
	
	[FormerlySerializedAs("dropHealthSpriteRight")]
	public UISprite dropedHealthSpriteRight;
	
	[FormerlySerializedAs("targetPlaceProgress")]
	public UISprite aimPlaceProgress;
	[FormerlySerializedAs("targetPlaceBackground")]
	public UISprite aimPlaceBackground;
	[FormerlySerializedAs("targetPlaceLabel")]
	public UILabel aimPlaceLabel;
	
	[FormerlySerializedAs("isUpdatePlayGameTime")]
	public bool isUpdatingPlayGameTime;
	[FormerlySerializedAs("checkUpdatePlayGameTime")]
	public float checkUpdatePlayGameTimeValue;
	
	//计算中的二级界面
	[FormerlySerializedAs("calulateTimeLabel")]
	public UILabel calulatingTimeLabel;
	[FormerlySerializedAs("calutateCoinLabel")]
	public UILabel calutatingCoinLabel;
	
	/// <summary>
	/// Played by tweenStart and disabled by tweenScaleEnable 0.4 s later.
	/// </summary>
	public TweenScale tweenScale;
	
	
	//关卡结束
	[FormerlySerializedAs("missionOverParent")]
	public GameObject taskOverParentGo;
	
	//购买飞机武器
	[FormerlySerializedAs("buyPlaneWeaponObj")]
	public GameObject buyWarplaneWeaponObj;
	//购买飞机武器OK
	[FormerlySerializedAs("buyPlaneWeaponOk")]
	public GameObject buyPlaneWeaponOkGo;
	
	//全部被摧毁
	[FormerlySerializedAs("allWipeOut")]
	public GameObject allWipeOutGo;
	
	/// <summary>
	/// All five buttons in init are wired through this one ref; once it is non-null, later init
	/// calls skip the wiring.
	/// </summary>
	UI_BaseButton nguiMissionEnterButton;
	
	public static UI_Play instance;
	
	
	
	void Awake(){
		instance = this;
	}
	
	//按钮点击后触发方法
	public override void commonTapButton(UI_BaseButton obj){
		// Signs match those given in init: 0 pause, 1 heal, 2 reload, 3 mission end, 5 buy dialog
		// OK. Sign 3 plays no sound.
		switch(obj.sign){
		case 0:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			pauseStart();
			break;
		case 1:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			useHealth();
			break;
		case 2:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			useWeapon();
			break;
		case 3:
			over();
			break;
		case 5:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			buyWarplaneWeaponEnd();
			break;
		default:
			break;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	
	//按钮初始化
	public void init(){
		if(nguiMissionEnterButton == null){
			initButton(pauseBtn,ref nguiMissionEnterButton,0);
			initButton(resumeHealthBtn,ref nguiMissionEnterButton,1);
			initButton(resumeWeaponBtn,ref nguiMissionEnterButton,2);
			initButton(taskEnterBtn,ref nguiMissionEnterButton,3);
			initButton(buyPlaneWeaponOkGo,ref nguiMissionEnterButton,5);
		}
		// Same pattern as UI_Pause.init: children are hidden and the root itself stays active.
		NGUITools.SetActive(playParentGo,false);
		playParentGo.SetActive(true);
		showItem();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void allDie(){
		// The wipe-out banner is suppressed once the game has ended.
		if(!GunshipGameData.isGameEnd){
			NGUITools.SetActive(allWipeOutGo,true);
		}
	}
	public void showItem(){
		healthCountLabel.text =  DocFileData.resumeHealthCount + "";
		weaponCountLabel.text =  DocFileData.resumeWeaponCount + "";
	}
	
	//游戏进行中
	public void playStart(){
		// Every timer baseline is set to the current Time.time, so the clock and the play-time
		// check count from the level start.
		NGUITools.SetActive(playParentGo,true);
		isStageUsing = false;
		controler.so_game.playStartInit();
		//获取开始计时的时间
		playGameStartTimeValue = Time.time;
		//计算的时间
		isUpdatingPlayGameTime = true;
		//金币
		calutatingCoinLabel.text = "0";
		calulatingTimeLabel.text = "00:00";
		caclulateUpdateTime = caclulateTime = checkUpdatePlayGameTimeValue = Time.time;
		caclulateDisplayTime = 0;
		playHide();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	public void playHide(){
		// The task-over panel is hidden only while no task is complete. Each stock panel is hidden
		// while its item has never been used in teaching and levelPass is 9 or less. At levelPass
		// 9 with teachHaveUseHealthStage 0 the health panel is hidden; at levelPass 10 it is left
		// as it is.
		if(GunshipGameData.gameCompleteTask == 0){
			NGUITools.SetActive(taskOverParentGo,false);
		}

		if(DocFileData.teachHaveUseHealthStage == 0 && DocFileData.levelPass <= 9){
			NGUITools.SetActive(healthStageParentGo,false);
		}
		if(DocFileData.teachHaveUseWeaponStage == 0 && DocFileData.levelPass <= 9){
			NGUITools.SetActive(weaponStageParentGo,false);
		}
		SO_Aim.instance.orbitalDejectileAimCircle.SetActiveRecursively(false);
		UI_Hit.instance.init();
		hideAimPlaceProgress();
		
		UI_Ani_AICoin.instance.reset();
		
		NGUITools.SetActive(allWipeOutGo,false);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//重置
	public void resumePlay(){
		// Unlike pauseEnd, this resets health rather than resuming it, doesn't start the engine
		// sound and leaves playState untouched.
		Time.timeScale = 1;
		GunshipGameData.isGameEnd = false;
		GunshipGameData.isGamePause = false;
		
		NGUITools.SetActive(playParentGo,true);
		UI_Health.instance.reset();
		UI_Radiu.instance.init();
		
		controler.uiWeaponShoot.setWeaponShootNGUI();
		controler.uiWeaponShoot.reset();
		
		UI_Task.instance.init();
		
		SO_Weapon.instance.resumePlay();
		
		SO_CameraShotFarAndNear.instance.initUI();
		playHide();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//暂停界面结束
	public void pauseEnd(){
		SO_Audio.instance.warplaneStartSwing();
		Time.timeScale = 1;
		GunshipGameData.isGameEnd = false;
		GunshipGameData.isGamePause = false;
		
		NGUITools.SetActive(playParentGo,true);
		UI_Health.instance.resume();
		UI_Radiu.instance.init();
		
		controler.uiWeaponShoot.setWeaponShootNGUI();
		controler.uiWeaponShoot.reset();
		
		UI_Task.instance.init();
		
		SO_Weapon.instance.resumePlay();
		
		SO_CameraShotFarAndNear.instance.initUI();
		
		playHide();
		
		UI_OneItem.instance.playState = UI_Play.STATE.play;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//暂停界面开始
	public void pauseStart(){
		// Pausing is skipped while the teaching system forbids it. pausePlay runs first so time is
		// frozen before the overlay appears.
		if(SO_Teach.instance.checkPauseCanClick()){
			pausePlay();
			
			UI_Pause.instance.pauseStart();
			SO_Audio.instance.stopAll();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//暂停界面中
	public void pausePlay(){
		GunshipGameData.isGamePause = true;
		// With the time scale at 0, Time.time stops, so the drop flash, the clock and the
		// cooldowns here all freeze while paused.
		Time.timeScale = 0;
		
		NGUITools.SetActive(playParentGo,false);
		
		UI_Radiu.instance.reset();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//回血
	public void useHealth(){
		// A use needs stock and more than 1 s since the last use. Taps at 10.0 s and 10.8 s use
		// only one item; a tap at 11.1 s uses another. At full health nothing is used, and a
		// cooldown tap with stock left does nothing either.
		if(DocFileData.resumeHealthCount > 0 && Time.time - useHealthTimeValue > 1){
			//血没满
			if(WarplaneMine.instance.nowHealth < WarplaneMine.instance.allHealth){
				// Using the item during its lesson ends that lesson and returns to play.
				if(UI_OneItem.instance.playState == UI_Play.STATE.resumeHealthTeach){
					UI_OneItem.instance.playState = UI_Play.STATE.play;
					SO_Teach.instance.teachResumeHealthEnd();
				}
				isStageUsing = true;
				DocFileData.haveResumeHealth();
				useHealthTimeValue = Time.time;
				DocFileData.saveResumeHealth(-1);
				
				UI_Health.instance.offerHealth(true);
				
				//血加的特效
				SO_Particle.instance.addHealth();
				
				showItem();
				
				//检测成就
				SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.USE_RESUME_HEALTH);

				//统计
				PlatformCenter.useStage(0);
			}
		}
		//道具不足
		else if(DocFileData.resumeHealthCount == 0){
			SO_Audio.instance.stopAll();
			UI_OneItem.instance.showPurchaseBuyItem();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//回导弹
	public void useWeapon(){

		// Refilling is possible only if some weapon has allCapcity other than -1; with every
		// weapon at -1 the tap does nothing.
		bool haveChangeWeapon = false;
		for(int i=0;i<SO_Weapon.instance.soWeaponList.Count;i++){
			if(SO_Weapon.instance.soWeaponList[i].allCapcity != -1){
				haveChangeWeapon = true;
			}
		}
		
		if(haveChangeWeapon){
			if(UI_OneItem.instance.playState == UI_Play.STATE.resumeWeaponTeach){
				UI_OneItem.instance.playState = UI_Play.STATE.play;
				SO_Teach.instance.teachResumeWeaponEnd();
			}
			
			// These run before the stock and cooldown check, so they also happen when nothing is
			// refilled.
			isStageUsing = true;
			DocFileData.haveResumeWeapon();
			if(DocFileData.resumeWeaponCount > 0 && Time.time - useWeaponTimeValue > 1){
				useWeaponTimeValue = Time.time;
				DocFileData.saveResumeWeapon(-1);
				
				showItem();
				
				resmueWeapon();
				
				//检测成就
				SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.USE_RESUME_WEAPON);
				
				//统计
				PlatformCenter.useStage(1);
			}
			//道具不足
			else if(DocFileData.resumeWeaponCount == 0){
				SO_Audio.instance.stopAll();
				UI_OneItem.instance.showPurchaseBuyItem();
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//导弹列表中前4个导弹更新 补弹药
	public void resmueWeapon(){
		// Every weapon is refilled first. Then the capacities of list slots 1 to 4 are read (slot
		// 0 is skipped), with -1 for a missing slot or one whose nowClip is -1. A list of three
		// weapons passes (cap of slot 1, cap of slot 2, -1, -1).
		for(int i=0;i<SO_Weapon.instance.soWeaponList.Count;i++){
			SO_Weapon.instance.soWeaponList[i].reAffordWeapon();
		}
		
		int weapon_one = -1;
		int weapon_two = -1;
		int weapon_three = -1;
		int weapon_four = -1;
		if(SO_Weapon.instance.soWeaponList.Count >= 2){
			if(SO_Weapon.instance.soWeaponList[1].weaponProperty.nowClip != -1){
				weapon_one = SO_Weapon.instance.soWeaponList[1].weaponProperty.capacityCount;
			}
		}
		if(SO_Weapon.instance.soWeaponList.Count >= 3){
			if(SO_Weapon.instance.soWeaponList[2].weaponProperty.nowClip != -1){
				weapon_two = SO_Weapon.instance.soWeaponList[2].weaponProperty.capacityCount;
			}
		}
		if(SO_Weapon.instance.soWeaponList.Count >= 4){
			if(SO_Weapon.instance.soWeaponList[3].weaponProperty.nowClip != -1){
				weapon_three = SO_Weapon.instance.soWeaponList[3].weaponProperty.capacityCount;
			}
		}
		if(SO_Weapon.instance.soWeaponList.Count >= 5){
			if(SO_Weapon.instance.soWeaponList[4].weaponProperty.nowClip != -1){
				weapon_four = SO_Weapon.instance.soWeaponList[4].weaponProperty.capacityCount;
			}
		}
		
		controler.uiWeaponShoot.addClipAnimation(weapon_one,weapon_two,weapon_three,weapon_four);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//显示关卡结束
	public void taskEnterStart(){
		NGUITools.SetActive(taskOverParentGo,true);
	}
	
	//关卡结束的按钮
	public void over(){
		// Ignored once the game has ended; gameCompleteTask 1 means success and any other value
		// failure.
		if(!GunshipGameData.isGameEnd){
			NGUITools.SetActive(allWipeOutGo,false);
			
			if(GunshipGameData.gameCompleteTask == 1){
				UI_End.instance.endStart(UI_End.STATE.Mission_Success);
			}
			else{
				UI_End.instance.endStart(UI_End.STATE.Mission_Faild);
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	void Update(){
		//debug测试
		if(Input.GetKey(KeyCode.End)){
			GunshipGameData.gameCompleteTask = 1;
			over();
		}
		//道具掉落
		if(isDrop){
			updateDropHealth();
		}
		//获取游戏时间
		if(isUpdatingPlayGameTime){
			updatePlayGameTime();
		}
		//获取统计数据时间
		updateCalculateTime();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	float startDropTime;
	//开始掉落时候的alpha
	float startDropAlpha;
	//结束掉落的alpha
	float endDropAlpha;
	//掉落的花费时间
	float dropDuringTime;
	//掉落的alpha
	float dropHealthNowAlpha;
	//掉落血的动画
	public void dropHealth(){
		// Fades in from the present alpha to 1 at 0.5 s per full unit; from alpha 0.4 that takes
		// 0.3 s. Calling again mid-flash restarts from the present alpha.
		isDrop = true;
		startDropTime = Time.time;
		startDropAlpha = dropHealthNowAlpha;
		endDropAlpha = 1;
		dropDuringTime = (endDropAlpha - startDropAlpha) * 0.5f;
		
		NGUITools.SetActive(dropedHealthSprite.gameObject,true);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	void updateDropHealth(){
		// endDropAlpha 1 marks the fade-in phase, which then switches to a fade-out from 1 to 0
		// over 0.5 s. If the fade-in time is 0 (alpha already 1), it switches at once. Alpha is
		// linear: from 0 to 1 over 0.5 s, 0.25 s in gives 0.5.
		if(endDropAlpha == 1){
			if(Time.time - startDropTime < dropDuringTime){
				dropHealthNowAlpha = ((endDropAlpha - startDropAlpha) * (Time.time-startDropTime) / dropDuringTime) + startDropAlpha;
			}
			else{
				dropHealthNowAlpha = endDropAlpha;
				endDropAlpha = 0;
				startDropAlpha = 1;
				dropDuringTime = 0.5f;
				startDropTime = Time.time;
			}
		}
		else{
			if(Time.time - startDropTime < dropDuringTime){
				dropHealthNowAlpha = ((endDropAlpha - startDropAlpha) * (Time.time-startDropTime) / dropDuringTime) + startDropAlpha;
			}
			else{
				// Leaves the alpha at 0, so the next dropHealth fades in from 0 over the full 0.5
				// s.
				dropHealthNowAlpha = endDropAlpha;
				endDropAlpha = 0;
				startDropAlpha = 1;
				
				NGUITools.SetActive(dropedHealthSprite.gameObject,false);
				isDrop = false;
			}
		}
		
		dropedHealthSprite.alpha = dropHealthNowAlpha;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//显示轨道导弹瞄准点的血
	public void updateTargetPlaceProgress(float progress){
		//进度条重置
		aimPlaceProgress.spriteName = "nengliangtiao";
		// Name and colour are reset on every call; the three widgets are shown only when the bar
		// was hidden, and fillAmount takes progress as a 0 to 1 share.
		aimPlaceProgress.color = new Color(1,1,1,1);
		if(!NGUITools.GetActive(aimPlaceProgress.gameObject)){
			NGUITools.SetActive(aimPlaceBackground.gameObject,true);
			NGUITools.SetActive(aimPlaceProgress.gameObject,true);
			NGUITools.SetActive(aimPlaceLabel.gameObject,true);
		}
		aimPlaceProgress.fillAmount = progress;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//隐藏轨道导弹瞄准点的血
	public void hideAimPlaceProgress(){
		NGUITools.SetActive(aimPlaceProgress.gameObject,false);
		NGUITools.SetActive(aimPlaceBackground.gameObject,false);
		NGUITools.SetActive(aimPlaceLabel.gameObject,false);
	}
	
	//获取统计数据百分比时间
	public void updateCalculateTime(){
		// The clock steps 1 s at a time when UI animation is on, otherwise 5 s, adding the step
		// each time so it tracks elapsed time in whole steps. At 605 s it shows minute 10 and
		// second 5, so the third branch below gives 10:05.
		int interval = 1;
		if(!SO_MobileLayer.checkUIHaveAni()){
			interval = 5;
		}
		if(Time.time - caclulateUpdateTime > interval){
			caclulateUpdateTime = Time.time;
			caclulateDisplayTime+=interval;
			
			minute = caclulateDisplayTime / 60;
			second = caclulateDisplayTime % 60;
			if(minute >= 10 && second >= 10){
				calulatingTimeLabel.text = minute + ":" + second;
			}
			else if(minute >= 10 && second < 10){
				calulatingTimeLabel.text = minute + ":0" + second;
			}
			else if(minute < 10 && second >= 10){
				calulatingTimeLabel.text = "0"+minute + ":" + second;
			}
			else {
				calulatingTimeLabel.text = "0"+minute + ":0" + second;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	//统计界面解决方案
	public void tweenScaleEnable(){
		// Despite its name, it switches the tween off; tweenStart calls it through Invoke after
		// 0.4 s.
		tweenScale.enabled = false;
	}
	
	//选开启结算金币和等级丢失的动画
	public void tweenStart(){
		// The coin label is the sum of destroyedPrize and pickUpItemCoinPrize. The scale tween
		// starts only when UI animation is allowed and it isn't already running, so calls within
		// its 0.4 s don't restart it.
		calutatingCoinLabel.text = "" + (SO_Result.instance.destroyedPrize + SO_Result.instance.pickUpItemCoinPrize);
		
		if(SO_MobileLayer.checkUIHaveAni() && !tweenScale.enabled){
			tweenScale.enabled = true;
			tweenScale.ResetToBeginning();
			Invoke("tweenScaleEnable",0.4f);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//结算界面显示时候的数字变化
	public void updateCalulateCoin(int coin){
		// Uses a default scale of 1.5.
		updateCalulateCoin(coin,1.5f);
	}
	//结算界面显示时候的数字变化
	public void updateCalulateCoin(int coin,float scale){
		// tweenStart is scheduled 0.65 s later only when the coin animation reports that it
		// started.
		if(UI_Ani_AICoin.instance.start(coin,scale)){
			Invoke("tweenStart",0.65f);
		}
	}
	
	//检测玩家游戏时间
	public void updatePlayGameTime(){
		// Checks the daily play-time task at most once per second of game time; paused time
		// doesn't count because Time.time is frozen.
		if(isUpdatingPlayGameTime && Time.time - checkUpdatePlayGameTimeValue > 1){
			checkUpdatePlayGameTimeValue = Time.time;
			SO_DailyTask.instance.checkDailyTaskComplete(DailyTaskCvsReader.Task_TYPE.PLAY_TIME);//每日任务
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//购买飞机武器开始
	public void buyWarplaneWeaponStart(){
		NGUITools.SetActive(buyWarplaneWeaponObj,true);
		// Any state other than play keeps focus loss from opening the pause over this dialog, and
		// time is frozen until buyWarplaneWeaponEnd.
		UI_OneItem.instance.playState = STATE.play_buy_weapon_plane;
		Time.timeScale = 0;
		GunshipGameData.isGameStart = false;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	//购买飞机武器结束
	public void buyWarplaneWeaponEnd(){
		NGUITools.SetActive(buyWarplaneWeaponObj,false);
		UI_OneItem.instance.playState = STATE.play;
		GunshipGameData.isGameStart = true;
		Time.timeScale = 1;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void OnApplicationFocus(bool hasFocus){
		// Losing or gaining focus during play opens the pause. hasFocus is not checked, and the editor
		// is excluded.
		if(!GunshipGameData.isEditor && UI_OneItem.instance != null && UI_OneItem.instance.playState == STATE.play){
			pauseStart();
		}
	}
	public void OnApplicationPause(bool pauseStatus){
		// Same guard as OnApplicationFocus; pauseStatus isn't checked, so both going to background
		// and returning during play open the pause.
		if(!GunshipGameData.isEditor && UI_OneItem.instance != null && UI_OneItem.instance.playState == STATE.play){
			pauseStart();
		}
	}
}
