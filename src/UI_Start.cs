/*
 * Runs the loading and start screen. init shows the loading view, and Update then fills the
 * progress bar over allCount frames along one of three curves picked at random, calling
 * otherUIInit at each tenth of that run to switch play-interface parts on or off. Once the bar
 * reaches 100, start hides the loading view, wires the buttons once, and either shows the two
 * balance choices or begins a three-second countdown. A tap or the end of the countdown calls
 * gameStart or gameRestart, chosen by mystate. Awake publishes the component through the static
 * instance.
 */
using UnityEngine;
using System;
using GameUtilCollect;

//游戏开始的UI同时支持游戏的加载
public class UI_Start : UI_BaseLogic
{
	/// <summary>
	/// Sizes reloadingCurve; init fills all three slots and picks curveIndex from 0 to 2.
	/// </summary>
	public const int	CURVE_COUNT = 3;
	//主摄像机相关
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("cameraParent")] public GameObject cameraParentGo;
	//载入进度相关
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("background")] public GameObject backgroundGo;
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("guiBackground")] public GameObject guiBackgroundGo;
	public UISprite			progressSprite;
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("tips")] public UILabel			tipsLabel;
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("progressStartTime")] public float		progressStartTimeValue;
	/// <summary>
	/// Gates the progress branch of Update: init sets it, and it is cleared on the frame that start
	/// runs.
	/// </summary>
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("isProgressDisplay")] public bool		isProgressShowed;
	//游戏准备开始UI相关
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("startParentObj")] public GameObject	startParentGo;
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("startTouchStartButton")] public GameObject	startTouchStartBtn;
	//重力选择相关
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("gravitySettingObj")] public GameObject	gravitySettingGo;
	//倒数相关
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("caculateParentObj")] public GameObject	caculateParentGo;
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("caculateNumber")] public UILabel		caculateNumLabel;
	
	/// <summary>
	/// Real time when the start panel appeared; taps on the start button within 0.3 seconds of it
	/// are ignored.
	/// </summary>
	public float 	startTime ;
	public GameObject[]	gravityChoose = new GameObject[2] ;
	public GameObject[]	gravityUnChoose = new GameObject[2] ;
	public GameObject[]	gravityButton = new GameObject[2] ;
	/// <summary>
	/// Frame counter for the bar: Update feeds count / allCount into the curve and compares count
	/// against tenths of allCount.
	/// </summary>
	public int		count ;
	public int		curveIndex ;
	/// <summary>
	/// init sets this to 30, so the curve spans 30 Updates and otherUIInit(1) and otherUIInit(9)
	/// fire when count reaches 3 and 27.
	/// </summary>
	public float 	allCount = 100 ;
	public AnimationCurve	reloadingOne ;
	public AnimationCurve	reloadingTwo ;
	public AnimationCurve	reloadingThree ;
	/// <summary>
	/// Progress already stored when init ran; the curve scales only the remaining 100 -
	/// initProgress.
	/// </summary>
	public int		initProgress ;
	public int		nowProgress ;
	AnimationCurve[]	reloadingCurve = new AnimationCurve[CURVE_COUNT] ;
	/// <summary>
	/// Decides whether a tap or the finished countdown calls gameStart or gameRestart.
	/// </summary>
	public STATE		mystate ;
	public bool		canTouchCount ;
	/// <summary>
	/// One flag per countdown second, so each countdown sound plays once; start clears all three.
	/// </summary>
	bool[]			isAudioCountDownPlay = new bool[3] ;
	
	private float caculateStartTime ;
	public static UI_Start instance ;
	private bool isCaculateTime;
	private bool isShowGravity;
	
	// state enum
	
	public enum STATE
	{
		start,
		restart,
	}
	
	private UI_BaseButton	nguiStartTouchStartButton ;
	
	/// <summary>
	/// Sign 0 is the start button; signs 1 and 2 are the balance buttons wired in start.
	/// </summary>
	public override void commonTapButton ( UI_BaseButton obj ) 
	{
		if ( obj.sign == 0 ) 
		{
			if ( Time.realtimeSinceStartup - startTime > 0.3f)
			{
				if ( mystate == STATE.start )
				{
					gameStart() ;
				}
				else if ( mystate == STATE.restart )
				{
					gameRestart() ;
				}
			} 
		}
		else//重力选择的点击  
		{
			// Button sign 1 maps to balance level 0 and sign 2 to level 1; the loop then shows the
			// chosen marker only for the selected level.
			DocFileData.planeBanlanceLevel = obj.sign - 1 ;
			DocFileData.setWarplaneBalanceLevel() ;
			for ( int i = 0 ; i < 2 ; i ++ )
			{
				if ( DocFileData.planeBanlanceLevel == i )
				{
					NGUITools.SetActive ( gravityUnChoose[i] , false ) ;
					NGUITools.SetActive ( gravityChoose[i] , true ) ;
				}
				else
				{
					NGUITools.SetActive ( gravityChoose[i] , false ) ;
					NGUITools.SetActive ( gravityUnChoose[i] , true ) ;
				}
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic () ;
	}
	
	
	//重新开始游戏
	public void gameRestart ()
	{
		//主游戏界面开始
		NGUITools.SetActive ( startParentGo , false ) ;
		// Brings both planes back and resets weapons and controls before resumePlay, so play
		// resumes from a clean state.
		controler.so_plane.bringBack () ;
		controler.warplane.bringBack () ;
		UI_Play.instance.resmueWeapon();
		controler.uiWeaponShoot.reset () ;
		controler.uiPlaneMove.reset () ;
		UI_Play.instance.resumePlay () ;
		GunshipGameLogShow.Instance.GameShowUpdate () ;
	}
	
	//游戏开始
	public void gameStart ()
	{
		NGUITools.SetActive ( startParentGo , false ) ;
		UI_Play.instance.playStart () ;
		if ( controler.so_game.isBuyWarplaneWeaponLevel ) {
			UI_Play.instance.buyWarplaneWeaponStart();
		}
	
		//如果当前是第一局游戏则显示上部提示
		if ( !DocFileData.checkTeachAskHelp() && GunshipGameData.level == 2 )
		{
			DocFileData.haveTeachAskHelp() ;
			UI_Pause.instance.helpTeach () ;
		}
		else if ( GunshipGameData.isTeach )
		{
			UI_Pause.instance.helpTeach () ;
		}
		canTouchCount = true ;
		
		GunshipGameLogShow.Instance.FuncShowLogic () ;
	}
	
	public void init() 
	{
		SO_Teach.instance.teachCamera.active = true ;
		NGUITools.SetActive ( cameraParentGo , true ) ;
		reloadingCurve[0] = reloadingOne ;
		reloadingCurve[1] = reloadingTwo ;
		reloadingCurve[2] = reloadingThree ;
		count = 0 ;
		// The integer overload excludes its maximum, so this yields 0, 1 or 2.
		curveIndex = UnityEngine.Random.Range( 0 , 3 ) ;
		initProgress = GunshipGameData.progress ;
		nowProgress = 0 ;
		
		NGUITools.SetActive ( backgroundGo , true ) ;
		guiBackgroundGo.SetActiveRecursively ( true ) ;
		progressStartTimeValue = UnityEngine.Time.time ;
		isProgressShowed = true ;
		// Scales the stored percentage to the sprite: progress 50 gives half of maxSpriteWidth.
		progressSprite.width = (int)(GunshipGameData.progress / 100f * UI_Middle.maxSpriteWidth) ;
		allCount = 30 ;
		
		// Levels 3 and below get the balance choice in start; higher levels go straight to the
		// countdown.
		if ( GunshipGameData.level <= 3 )
		{
			isShowGravity = true ;
		}
		else
		{
			isShowGravity = false ;
		}
		
		//游戏开始时关闭帮助
		NGUITools.SetActive ( UI_Pause.instance.helpObj_upest , false ) ;
		GunshipGameLogShow.Instance.FuncShowLogic() ;
	}
	//游戏重新初始化
	public void init ( bool isInScene )
	{
		// Resets stored progress so the bar animates over the full 0 to 100.
		GunshipGameData.progress = 0 ;
		init () ;
	}
	
	public void load () 
	{
		SO_Teach.instance.teachCamera.active = true ;
		NGUITools.SetActive ( cameraParentGo , true ) ;
		NGUITools.SetActive ( backgroundGo , true ) ;
		guiBackgroundGo.SetActiveRecursively ( true ) ;
		// Shows the loading view with an almost empty bar and zeroed progress.
		progressSprite.width = 2 ;
		GunshipGameData.progress = 0 ;
		nowProgress = 0 ;
		//载入时关闭帮助
		NGUITools.SetActive ( UI_Pause.instance.helpObj_upest , false ) ;
		GunshipGameLogShow.Instance.FuncShowLogic() ;
	}
	
	public void otherUIInit ( int index )
	{
		// Index 1 turns the play interface on; index 9 hides its overlays, unloads unused assets
		// and forces a garbage collection. Other indices only log.
		if ( index == 1 ) //start PlayUI
		{//主游戏UI显示
			NGUITools.SetActiveSelf ( UI_Play.instance.playParentGo , true ) ;
			NGUITools.SetActive ( UI_Ani_AICoin.instance.tweenAlpha.gameObject , true ) ;
			NGUITools.SetActive ( UI_Task.instance.taskLabelParentGo , true ) ;
			NGUITools.SetActive ( UI_End.instance.successParentGo , false ) ;
			for ( int i = 0 ; i < 5 ; i ++ )
			{
				NGUITools.SetActive ( UI_WeaponShoot.instance.weaponShootParentGo[i] , true ) ;
			}
		} 
		if ( index == 9 )
		{
			NGUITools.SetActive ( UI_Ani_AICoin.instance.tweenAlpha.gameObject , false ) ;
			NGUITools.SetActive ( UI_Task.instance.taskLabelParentGo , false ) ;
			NGUITools.SetActive ( UI_End.instance.successParentGo , false ) ;
			for ( int i = 0 ; i < 5 ; i ++ )
			{
				NGUITools.SetActive ( UI_WeaponShoot.instance.weaponShootParentGo[i] , false ) ;
			}
			Resources.UnloadUnusedAssets() ;
			System.GC.Collect() ;
		}
		GunshipGameLogShow.Instance.FuncShowLogic () ;
	}
	
	//游戏重新开始
	public void restart () 
	{
		SO_Audio.instance.warplaneStartSwing () ;
		mystate = STATE.restart ;
		gameRestart () ;
	}
	
	public void start () 
	{
		NGUITools.SetActive ( cameraParentGo , false ) ;
		SO_Teach.instance.teachCamera.active = false ;
		NGUITools.SetActive ( backgroundGo , false ) ;
		guiBackgroundGo.SetActiveRecursively ( false ) ;
		// The null check makes the buttons wire only on the first call to start.
		if ( nguiStartTouchStartButton == null ) 
		{
			initButton ( startTouchStartBtn , ref nguiStartTouchStartButton , 0 , false ) ;
			for ( int i = 0 ; i < 2 ; i ++ )
			{
				initButton ( gravityButton[i] , ref nguiStartTouchStartButton , 1 + i , false ) ;
			}
		}
		
		startTime = Time.realtimeSinceStartup ;
		NGUITools.SetActive ( startParentGo , true ) ;
		
		mystate = STATE.start ;
		
		if ( isShowGravity ) //重力选择显示
		{
			if ( GunshipGameData.isTeach ) 
			{
				tipsLabel.text = "Welcome to Game !";
			} 
			else 
			{
				tipsLabel.text = "You can adjust gravity in setting !";
			}
			
			// For the stored level, hides the unchosen marker of the selected pair and the chosen
			// marker of the other pair.
			for ( int i = 0 ; i < 2 ; i ++ )
			{
				if ( DocFileData.planeBanlanceLevel == i )
				{
					NGUITools.SetActive ( gravityUnChoose[i] , false ) ;
				}
				else
				{
					NGUITools.SetActive ( gravityChoose[i] , false ) ;
				}
			}
			
			NGUITools.SetActive ( caculateParentGo , false ) ;
			
		}
		else //载入倒数显示
		{	
			NGUITools.SetActive ( gravitySettingGo , false ) ;
			
			// Countdown path: Update reads caculateStartTime to drive the label, the sounds and
			// the final start.
			isCaculateTime = true ;
			caculateStartTime = Time.time ;
			caculateNumLabel.text = "3" ;
			
			isAudioCountDownPlay[0] = 
			isAudioCountDownPlay[1] =
			isAudioCountDownPlay[2] = false ;
		}
		
		SO_Audio.instance.warplaneStartSwing () ;
		GunshipGameLogShow.Instance.FuncShowLogic() ;
	}
	
	void Update ()
	{
		int i ;
		if ( isProgressShowed )
		{
			// Reaching 100 runs start once and stops the bar.
			if ( nowProgress >= 100 )
			{
				start () ;
				isProgressShowed = false ;
			}
			else
			{
				// The post-increment evaluates the curve at 0 on the first frame. Example:
				// initProgress 40 and stored progress 40 with the curve at 0.5 gives 0.5 * 60 + 40
				// = 70.
				nowProgress = (int)(reloadingCurve[ curveIndex ].Evaluate ( count ++ / allCount ) * ( 100 - initProgress )) + GunshipGameData.progress;
				progressSprite.width = (int)(nowProgress / 100f * UI_Middle.maxSpriteWidth) ;
			}
				
			for ( i = 1 ; i <= 10 ; i ++ )
			{
				if ( count == (int)(allCount * i * 0.1f) )
				{
					otherUIInit ( i ) ;
				}
			}
			
		}
		
		if ( isCaculateTime ) 
		{
			float timeTemp = Time.time - caculateStartTime ;
			
			// The extra 0.2 seconds keep the last number on screen a little longer before play
			// begins.
			if ( timeTemp > 3.200f ) 
			{
				if ( mystate == STATE.start ) 
				{
					gameStart() ;
				} 
				else if ( mystate == STATE.restart )
				{
					gameRestart() ;
				}
				isCaculateTime = false ;
			}
			else
			{
				// The cast truncates toward zero: t = 0.5 shows 3, t = 1.5 shows 2, and t = 3.1
				// gives (int)(-0.1) = 0, which shows 1.
				caculateNumLabel.text = string.Empty + ( (int)( 3 - timeTemp ) + 1) ;
			}
			
			 
			// The sounds play as t passes 1, 2 and 3 seconds, with arguments 1, 2 and 3.
			if ( timeTemp >= 1 && !isAudioCountDownPlay[0] ) 
			{
				isAudioCountDownPlay[0] = true ;
				SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_COUNT_DOWN , 1 ) ;
			}
			
			if ( timeTemp >= 2 && !isAudioCountDownPlay[1] )
			{
				isAudioCountDownPlay[1] = true ;
				SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_COUNT_DOWN , 2 ) ;
			}
			
			if ( timeTemp >= 3 && !isAudioCountDownPlay[2] )
			{
				isAudioCountDownPlay[2] = true ;
				SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_COUNT_DOWN , 3 ) ;
			}
			
			
			
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic() ;
	}
	
	/// <summary>
	/// Sets the static instance so other components can call gameStart, restart and the others.
	/// </summary>
	void Awake ()
	{
		instance = this ;
	}
}
