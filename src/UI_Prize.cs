/*
 * Controls the prize screen, a panel with four tabs (monthly sign-in, daily tasks, achievements,
 * slot) plus a back button that all share one content area. Opening the screen shows the root
 * object, restores the last tab, and builds the tab buttons once; button taps then arrive in
 * commonTapButton as sign codes 20–24. showPrize loads the chosen tab's prefab on first use,
 * either at once or after a one-second Invoke with a loading circle. setNative then resets the
 * other tabs and moves the tab highlight. The static instance is read by other screens and by
 * slotPostUI.
 */
using UnityEngine;

/// <summary>
/// Handles game prizes
/// </summary>
public class UI_Prize : UI_BaseLogic {
	//奖励类型数量
	public const int AWARD_TYPE_COUNT = 5;
	//成就界面
	[UnityEngine.Serialization.FormerlySerializedAs("achievementParentObj")]
	public GameObject
		accomplishmentParentObj;
	//每日任务界面
	[UnityEngine.Serialization.FormerlySerializedAs("dailyMissionParentObj")]
	public GameObject
		dailyTaskParentObj;
	//月度签到界面
	[UnityEngine.Serialization.FormerlySerializedAs("monthSignParentObj")]
	public GameObject
		dailySignParentObj;
	//老虎机界面
	[UnityEngine.Serialization.FormerlySerializedAs("slotParentObj")]
	public GameObject
		siteParentObj;
	//月度签到普通单元
	[UnityEngine.Serialization.FormerlySerializedAs("monthSignNormalUnit")]
	public GameObject
		dailySignNormalUnit;
	//月度签到当前领取单元
	[UnityEngine.Serialization.FormerlySerializedAs("monthSignReciveUnit")]
	public GameObject
		dailySignReciveUnit;
	//月度签到已领取单元
	[UnityEngine.Serialization.FormerlySerializedAs("monthSignHaveReciveUnit")]
	public GameObject
		dailySignHaveReciveUnit;
	//滚动条控件
	public GameObject
		scrollViewParent;
	//父物体原始Y轴坐标
	public float
		orgY;
	//滚动条
	public UIScrollView
		scrollView;
	//本身父物体
	[UnityEngine.Serialization.FormerlySerializedAs("awardParentObj")]
	public GameObject
		PrizeParentObj;
	//滚动条背景
	public GameObject
		scrollBarParent;
	//成就领取提示
	public GameObject
		ach_can_recive;
	//每日任务领取提示
	public GameObject
		daily_can_recive;
	//老虎机领取提示
	public GameObject
		slot_can_recive;
	//月度签到领取提示
	public GameObject
		month_can_recive;
	//按钮父物体
	[UnityEngine.Serialization.FormerlySerializedAs("awardButtonParent")]
	public GameObject
		prizeButtonParent;
	//是否启动
	public bool
		isStartInit = false;
	/// <summary>
	/// Shared description area, shown on every tab except slot (see setNative).
	/// </summary>
	public GameObject
		commonDes;
	//每日签到界面标识字体
	public UILabel
		commonDesSignLabel;
	public UILabel
		commonDesSignLeftLabel;
	//本界面
	[UnityEngine.Serialization.FormerlySerializedAs("awardPanel")]
	public UIPanel
		PrizePanel = null;
	//界面类型
	public enum
		PrizeState {
		/// <summary>
		/// Enum values double as indexes into prizeStyleChooseObj and prizeStyleUnChooseObj in
		/// setNative, so this order must match those arrays: sign 0, dailyMission 1, achievement 2,
		/// slot 3.
		/// </summary>
		sign,
		dailyMission,
		achievement,
		slot
	}

	;

	//指向界面类型
	public PrizeState
		myState;

	//上次界面类型
	public PrizeState
		myOldState;
	//标题
	public UILabel
		title;

	//临时界面状态
	public static PrizeState
		temp_state;

	//选择界面的按钮显示
	[UnityEngine.Serialization.FormerlySerializedAs("awardTypeChooseObj")]
	public GameObject[]
		prizeStyleChooseObj = new GameObject[4];
	//未选择界面的按钮显示
	[UnityEngine.Serialization.FormerlySerializedAs("awardTypeUnChooseObj")]
	public GameObject[]
		prizeStyleUnChooseObj = new GameObject[4];
	//界面模块
	[UnityEngine.Serialization.FormerlySerializedAs("awardTypeArray")]
	public GameObject[]
		prizeStyleArray = new GameObject[AWARD_TYPE_COUNT];

	//UI组件
	UI_BaseButton[]
		nguiAwardTypeArray = new UI_BaseButton[AWARD_TYPE_COUNT];

	//实例
	public static UI_Prize
		instance;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	public void Awake ()
	{

		// Only the first instance becomes the static one; later copies leave it unchanged.
		if (instance == null) {
			instance = this;
		}
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	/// <summary>
	/// 返回主界面
	/// </summary>
		public void back ()
	{

		if (checkCanClick ()) {
			unShow ();
			mainDisplay ();
		}
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	//检测是否可以点击
	bool checkCanClick ()
	{
		// Tab and back taps are refused while the slot tab is active and UI_Slot reports it has
		// started; the check is skipped when the slot panel was never loaded.
		if (myState == PrizeState.slot &&
			UI_Slot.instance != null && !UI_Slot.instance.slotIsNotStart ()) {
			return false;
		}
		GunshipGameLogShow.Instance.GameShowUpdate ();
		return true;

	}

	//是否展示奖励
	bool checkShowPrize (int index)
	{
		// Only tab codes 21–24 trigger a redraw, and only when the tab differs from the one last
		// shown, so tapping the current tab again does nothing.
		return (index >= 21 && index <= 24 && myOldState != myState);
	}

	/// <summary>
	/// 点击按钮
	/// </summary>
	/// <param name="obj">Object.</param>
	public override void commonTapButton (UI_BaseButton obj)
	{
		if (checkCanClick ()) {
			// Codes come from initButton in showRightNow (20 + i): 20 is back, and 21–24 are the
			// tabs in enum order, so 23 gives achievement.
			switch (obj.sign) {
			case 20:
				unShow ();
				mainDisplay ();
				SO_Audio.instance.play (SO_Audio.AUDIO_TYPE.BUTTON_TWO);
				break;
			case 21:
				myState = PrizeState.sign;
				SO_Audio.instance.play (SO_Audio.AUDIO_TYPE.BUTTON_FIVE);
				break;
			case 22:
				myState = PrizeState.dailyMission;
				SO_Audio.instance.play (SO_Audio.AUDIO_TYPE.BUTTON_FIVE);
				break;
			case 23:
				myState = PrizeState.achievement;
				SO_Audio.instance.play (SO_Audio.AUDIO_TYPE.BUTTON_FIVE);
				break;
			case 24:
				myState = PrizeState.slot;
				SO_Audio.instance.play (SO_Audio.AUDIO_TYPE.BUTTON_FIVE);
				break;
			}

			// Any first tab tap records the prize flag and ends the tutorial that show() began.
			if (obj.sign >= 21 && obj.sign <= 24) {
				if (!DocFileData.checkHavePrize ()) {
					DocFileData.havePrize ();
					UI_Teach.instance.teachPrizeEnd ();
				}
			}
			if (checkShowPrize (obj.sign)) {
				showPrize ();
				// Recording the tab here is what makes checkShowPrize skip repeat taps on the same
				// tab.
				myOldState = myState;
			}

		}


		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	/// <summary>
	/// 展示
	/// </summary>
	public void show ()
	{
		// Blocks input for 0.1 s while the panel appears.
		UI_NotAllowToClick.instance.startNotAllow (0.1f);
		showRightNow ();

		// The tutorial starts only until a tab has been tapped once (see commonTapButton).
		if (!DocFileData.checkHavePrize ()) {
			UI_Teach.instance.teachPrizeStart (prizeButtonParent);

		}
		GunshipGameLogShow.Instance.FuncShowLogic ();
	}

	//显示成就
	public void showAchievement ()
	{

		// The achievement prefab is loaded, placed under the scroll view and initialised only
		// once; later calls just refresh it.
		if (accomplishmentParentObj == null) {
			GameObject loadObj = Resources.Load ("NGUI/Logic/achievement")as GameObject;
			loadObj = Instantiate (loadObj)as GameObject;

			accomplishmentParentObj = loadObj;

			All_Powerful_Func.setUILoadCommon (scrollView.transform, loadObj);

			AccomplishmentUI.instance.init ();

		}

		AccomplishmentUI.instance.renovate (false);
		setNative ();
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	//显示奖励
	public void showPrize ()
	{
		switch (myState) {
			case PrizeState.sign:
				UI_MonthSign.instance.refresh (false);
				setNative ();
				break;
			case PrizeState.dailyMission:
				// Reached from showRightNow or a tab tap. If the panel is not loaded yet, loading
				// waits one second behind a loading circle, unless the screen was opened from the
				// upgrade screen's how-to-get route. Invoke finds showTask, showAchievement and
				// showSlot by name, so renaming them breaks the delayed path.
				if (dailyTaskParentObj != null || UI_Upgrade.instance.isFromHowToGet) {
					showTask ();
				} else {
					UI_NotAllowToClick.instance.startLoadingCircle ();
					Invoke ("showTask", 1);
					// Returning here skips clearing isFromHowToGet, which is already false in this
					// branch.
					return;
				}

				break;
			case PrizeState.achievement:
				if (accomplishmentParentObj != null || UI_Upgrade.instance.isFromHowToGet) {
					showAchievement ();
				} else {
					UI_NotAllowToClick.instance.startLoadingCircle ();
					Invoke ("showAchievement", 1);
					return;
				}

				break;

			case PrizeState.slot:
				if (UI_Slot.instance != null || UI_Upgrade.instance.isFromHowToGet) {
					showSlot ();

				} else {
					UI_NotAllowToClick.instance.startLoadingCircle ();
					Invoke ("showSlot", 1);
					return;
				}

				break;

		}
		//如果界面是升级和如何获得成功来的，则需要清空标记
		if (UI_Upgrade.instance.isFromHowToGet) {
			// Clearing the flag means only the first showPrize after a how-to-get jump skips the
			// delay.
			UI_Upgrade.instance.isFromHowToGet = false;
		}
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	//显示任务
	public void showTask ()
	{

		// Same lazy load as showAchievement, using the daily mission prefab.
		if (dailyTaskParentObj == null) {
			GameObject loadObj = Resources.Load ("NGUI/Logic/dailyMission")as GameObject;
			loadObj = Instantiate (loadObj)as GameObject;
			
			dailyTaskParentObj = loadObj;
			
			All_Powerful_Func.setUILoadCommon (scrollView.transform, loadObj);
			
			DailyTaskUI.instance.init ();
					
		}
		DailyTaskUI.instance.renovate (false);
		setNative ();
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	/// <summary>
	/// 立即显示自己
	/// </summary>
	public void showRightNow ()
	{
		playAni (true);
		
		// Opens on the tab in myOldState: the one the main menu's button asked for (temp_state)
		// or the one a how-to-get route set.
		myState = myOldState;
		
		// Passes the main screen's current state through to the one-item display.
		UI_OneItem.instance.show (UI_Main.instance.myState);

		showPrize ();

		// The first slot stands for the whole array: buttons are built on the first show only.
		// Element 0 becomes the back button (20), and elements 1–4 become the tabs.
		if (nguiAwardTypeArray [0] == null) {
			for (int i=0; i<AWARD_TYPE_COUNT; i++) {
				initButton (prizeStyleArray [i], ref nguiAwardTypeArray [i], 20 + i, true);		
			}
		}
		postUI ();
		GunshipGameLogShow.Instance.GameShowUpdate ();

	}

	//显示老虎机
	public void showSlot ()
	{
		// The slot prefab is placed under siteParentObj rather than the scroll view, because the
		// slot tab hides the scroll bar.
		if (UI_Slot.instance == null) {
			GameObject loadObj = Resources.Load ("NGUI/Logic/Slot")as GameObject;
			loadObj = Instantiate (loadObj)as GameObject;
			
			UI_Slot uiSlot = loadObj.GetComponent <UI_Slot>();
			
			All_Powerful_Func.setUILoadCommon (siteParentObj.transform, loadObj);
			
			// Awake is called directly here, before startInit, which goes through UI_Slot.instance
			// rather than uiSlot.
			uiSlot.Awake ();
			
			UI_Slot.instance.startInit ();
			
		}	
		UI_Slot.instance.renovate (false);
		setNative ();
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	//进入主界面
	public void mainDisplay ()
	{
		
		UI_Main.instance.show ();
	}
	
	//置自身界面
	public void setNative ()
	{
		// Each branch resets the three tabs that are not selected; a missing slot panel is
		// skipped. The slot tab also hides the scroll bar and the shared description.
		if (myState == PrizeState.achievement) {
			DailyTaskUI.instance.native ();
			UI_MonthSign.instance.native ();
			if (UI_Slot.instance != null) {
				UI_Slot.instance.setNative ();
			}
			NGUITools.SetActive (scrollBarParent, true);
			
			
			NGUITools.SetActive (commonDes, true);
		} else if (myState == PrizeState.dailyMission) {
			
			UI_MonthSign.instance.native ();
			if (UI_Slot.instance != null) {
				UI_Slot.instance.setNative ();
			}
			AccomplishmentUI.instance.setNative ();
			NGUITools.SetActive (scrollBarParent, true);
			NGUITools.SetActive (commonDes, true);

		} else if (myState == PrizeState.sign) {
			
			DailyTaskUI.instance.native ();
			AccomplishmentUI.instance.setNative ();
			if (UI_Slot.instance != null) {
				UI_Slot.instance.setNative ();
			}

			NGUITools.SetActive (scrollBarParent, true);
			NGUITools.SetActive (commonDes, true);
		
		} else if (myState == PrizeState.slot) {
			
			DailyTaskUI.instance.native ();
			AccomplishmentUI.instance.setNative ();
			UI_MonthSign.instance.native ();
			
			NGUITools.SetActive (scrollBarParent, false);
			NGUITools.SetActive (commonDes, false);
		} 

		// All four tab highlights are turned off first, then only the one at index (int)myState is
		// turned back on, so exactly one tab looks selected.
		for (int i=0; i<4; i++) {
			NGUITools.SetActive (prizeStyleChooseObj [i], false);
			NGUITools.SetActive (prizeStyleUnChooseObj [i], true);
			
		}
		
		NGUITools.SetActive (prizeStyleChooseObj [(int)myState], true);
		NGUITools.SetActive (prizeStyleUnChooseObj [(int)myState], false);
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	//输出UI
	public void postUI ()
	{
		// Refreshes the claim hint on every tab, so this needs every singleton but the slot one to
		// exist.
		AccomplishmentUI.instance.informUI ();
		UI_MonthSign.instance.notifyUI ();
		DailyTaskUI.instance.postUI ();
		slotPostUI ();
		GunshipGameLogShow.Instance.FuncShowLogic ();
		
	}
	
	//播放动画
	public void playAni (bool isEnter)
	{
		// Entering and leaving only toggle the root object; there is no animation.
		NGUITools.SetActive (this.PrizeParentObj, isEnter);
	}

	//老虎机领取提示
	public void slotPostUI ()
	{
		// The slot hint is visible only when DocFileData.isSlotHaveTime equals 1; any other value
		// hides it.
		if (DocFileData.isSlotHaveTime == 1) {
			NGUITools.SetActive (instance.slot_can_recive, true);

		} else {
			NGUITools.SetActive (instance.slot_can_recive, false);
				
			
		}
		GunshipGameLogShow.Instance.FuncShowLogic ();
	}

	//初始化
	public void startInit ()
	{
		// Only the monthly sign-in is set up here; the other tabs set themselves up on first
		// display.
		UI_MonthSign.instance.init ();
	}
	
	//播放本界面离开动画
	public void unShow ()
	{
		playAni (false);
	}

}
