/*
 * Drives the pause overlay shown during play. Taps arrive in commonTapButton keyed by each
 * button's sign and branch to resume, exit, the tilt-control choice or the help panel.
 * UI_Play.pauseStart freezes time in pausePlay and then calls pauseStart here. Resume and exit
 * hand back through pauseEnd to UI_Play.pauseEnd, which restores the time scale and the play HUD.
 * The same help panel also serves a teaching flow: helpTeach freezes time and blocks clicks,
 * Update lifts the block after a delay, and the close button then ends the lesson instead of just
 * hiding help.
 */
using UnityEngine;

public class UI_Pause : UI_BaseLogic {
	//暂停的按钮
	public GameObject pauseParentObj;
	//继续
	public GameObject resumeButton;
	//离开
	public GameObject exitButton;
	//陀螺仪操作
	public GameObject[] gravityChoose = new GameObject[2];
	//陀螺仪操作
	public GameObject[] gravityUnChoose = new GameObject[2];
	//陀螺仪操作
	public GameObject[] gravityButton = new GameObject[2];
	//帮助界面
	public GameObject helpButton;
	/// <summary>
	/// Set true by helpDisplay and false by helpUnDisplay.
	/// </summary>
	public bool isInHelp;
	//帮助界面对象
	public GameObject helpUI;
	//帮助界面对象
	public GameObject helpObj;
	//帮助界面对象
	public GameObject helpObj_upest;
	//帮助界面关闭按钮
	public GameObject helpCloseButton;
	//帮助是数据
	public float canClickStartTime;
	//帮助引导
	public bool isTeach;
	
	/// <summary>
	/// Makes the button wiring in init run once, so later init calls don't register the buttons
	/// again; the overlay reset after it still runs every time.
	/// </summary>
	bool haveInit;
	
	//继续
	UI_BaseButton nguiResumeButton;
	//离开
	UI_BaseButton nguiExitButton;
	//陀螺仪操作
	UI_BaseButton[] nguiGravityButton = new UI_BaseButton[2];
	
	/// <summary>
	/// Assigned in Awake; UI_Play reaches this overlay only through this handle, so one UI_Pause
	/// per scene is expected.
	/// </summary>
	public static UI_Pause instance;
	
	void Awake(){
		instance = this;
	}
	
	//按钮点击后触发方法
	public override void commonTapButton(UI_BaseButton obj){
		// Signs match those given in init: 0 resume, 1 exit, 4 and 5 the two tilt options, 7 open
		// help, 8 close help.
		switch(obj.sign){
		case 0:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
			resume();
			break;
		case 1:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
			exit();
			break;
		case 4:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			gravitySetting(0);
			break;
		case 5:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			gravitySetting(1);
			break;
		case 7:
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
			helpDisplay();
			PlatformCenter.hideFreatureView();
			break;
		case 8:
			// The state is play_teach_help only while helpTeach's lesson is open, and then closing
			// help must also restart play.
			if(UI_OneItem.instance.playState != UI_Play.STATE.play_teach_help){
				helpUnDisplay();
				PlatformCenter.showFreatureView(-1);
			}
			else{
				helpTeachOver();
			}
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
			GunshipGameLogShow.Instance.FuncShowLogic();
			break;
		}
	}
	
	//按钮初始化
	public void init(){
		if(!haveInit){
			haveInit = true;
			initButton(resumeButton,ref nguiResumeButton,0);
			initButton(helpButton,ref nguiResumeButton,7);
			initButton(helpCloseButton,ref nguiResumeButton,8);
			initButton(exitButton,ref nguiExitButton,1);
			initButton(gravityButton[0],ref nguiGravityButton[0],4);
			initButton(gravityButton[1],ref nguiGravityButton[1],5);
		}
		// NGUITools.SetActive deactivates the whole hierarchy, then only the root is switched back
		// on, so the root stays active with its children hidden until pauseStart shows them.
		NGUITools.SetActive(pauseParentObj,false);
		pauseParentObj.SetActive(true);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//退出
	public void exit(){
		UI_End.instance.reduceClip();
		// The first load goes back to the main screen, any later one to level selection; pauseEnd
		// then restores time and the HUD before the state switches to loading.
		if(GunshipGameData.isFirstTimeLoadGame){
			GunshipGameData.jumpToMain();
		}
		else{
			GunshipGameData.jumpToLevel();
		}
		
		pauseEnd();
		
		DocFileData.saveEnemy(-GlobalDefineData.MIN_ENERGY_COUNT, false);
		
		UI_OneItem.instance.playState = UI_Play.STATE.loading;
		
		
		UI_Start.instance.load();
		
		
		controler.so_game.resetPlane(false);//重置飞机，重载关卡,只是加载
		AppLoadWithMessage.load(1);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//陀螺仪操作
	public void gravitySetting(int index){
		// The choice is stored and saved first. The loop then shows the chosen marker for the
		// matching slot and the unchosen marker for the other; index 1 shows gravityChoose[1] and
		// gravityUnChoose[0].
		DocFileData.planeBanlanceLevel = index;
		DocFileData.setWarplaneBalanceLevel();
		for(int i=0;i<2;i++){
			if(DocFileData.planeBanlanceLevel == i){
				NGUITools.SetActive(gravityUnChoose[i],false);
				NGUITools.SetActive(gravityChoose[i],true);
			}
			else{
				NGUITools.SetActive(gravityChoose[i],false);
				NGUITools.SetActive(gravityUnChoose[i],true);
			}
		}
		
		controler.so_oprate.pauseReset();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//开始
	public void pauseStart(){
		NGUITools.SetActive(pauseParentObj,true);
		NGUITools.SetActive(helpObj,false);
		pauseDisplay();
		
		UI_OneItem.instance.show(UI_Play.STATE.pause);
		// Clicks stay blocked for the overlay's animation time, so a quick tap can't resume
		// mid-animation.
		UI_NotAllowToClick.instance.startNotAllow(GlobalDefineData.ANI_INVOKE_TIME);
		
		DocFileData.save();
		
		if(AudioDebark.instance != null){
			AudioDebark.instance.pauseAudio();
		}
		CytarenSdk.Instance.ShowInterstitialTimeLimit();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//继续
	public void resume(){
		NGUITools.SetActive(pauseParentObj,false);
		Time.timeScale = 1;
		pauseEnd();
		
		if(AudioDebark.instance != null){
			AudioDebark.instance.resumeAudio();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//暂停界面结束
	public void pauseEnd(){
		UI_Play.instance.pauseEnd();
		PlatformCenter.hideFreatureView();
	}
	
	//暂停界面
	public void pauseDisplay(){
		// For the saved index the unchosen marker is hidden, and for the other slot the chosen
		// marker; with index 0 that hides gravityUnChoose[0] and gravityChoose[1].
		for(int i=0;i<2;i++){
			if(DocFileData.planeBanlanceLevel == i){
				NGUITools.SetActive(gravityUnChoose[i],false);
			}
			else{
				NGUITools.SetActive(gravityChoose[i],false);
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//帮助界面显示
	public void helpDisplay(){
		// Turns on the teach camera and the help hierarchy, and swaps UI_Start's camera parent on
		// and its background off.
		SO_Teach.instance.teachCamera.active = true;
		isInHelp = true;
		helpUI.SetActiveRecursively(true);
		NGUITools.SetActive(helpObj,true);
		NGUITools.SetActive(helpObj_upest,true);
		NGUITools.SetActive(UI_Start.instance.cameraParentGo,true);
		NGUITools.SetActive(UI_Start.instance.backgroundGo,false);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	//帮助结束
	public void helpUnDisplay(){
		SO_Teach.instance.teachCamera.active = false;
		isInHelp = false;
		// Mirrors helpDisplay, but helpObj_upest and UI_Start's background are left as they are.
		helpUI.SetActiveRecursively(false);
		NGUITools.SetActive(helpObj,false);
		NGUITools.SetActive(UI_Start.instance.cameraParentGo,false);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//帮助引导
	public void helpTeach(){
		// Only the root is set active here; the help content is shown by helpDisplay.
		NGUITools.SetActiveSelf(pauseParentObj,true);
		helpDisplay();
		UI_OneItem.instance.playState = UI_Play.STATE.play_teach_help;
		Time.timeScale = 0;
		GunshipGameData.isGameStart = false;
		
		UI_NotAllowToClick.instance.startNotAllowWithNoTime();
		// Realtime is used because the time scale is now 0 and Time.time would not move; a call at
		// 100.0 s unblocks clicks at 101.5 s.
		canClickStartTime = Time.realtimeSinceStartup + 1.5f;
		isTeach = true;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//帮助引导结束
	public void helpTeachOver(){
		helpUnDisplay();
		UI_OneItem.instance.playState = UI_Play.STATE.play;
		Time.timeScale = 1;
		GunshipGameData.isGameStart = true;
		// The teaching flag starts the main lesson. Otherwise, on level index 2, the radar lesson
		// is scheduled through Invoke after 2 s of scaled time, which runs again because the time
		// scale was just set to 1.
		if(GunshipGameData.isTeach){
			SO_Teach.instance.teachStart();
		}
		//第三关结束之后再显示雷达的引导
		else if(GunshipGameData.level == 2){
			Invoke("teachRadar",2);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	//引导雷达
	public void teachRadar(){
		SO_Teach.instance.radarTeachStart();
	}
	
	void Update(){
		if(isTeach){
			// Runs once per lesson: isTeach is cleared on the first frame realtime reaches
			// canClickStartTime, and the click block is cancelled then.
			if(Time.realtimeSinceStartup - canClickStartTime >= 0){
				isTeach = false;
				UI_NotAllowToClick.instance.cancel();
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
}
