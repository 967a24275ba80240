/*
 * Shows one hint at a time in the battle's hint box. show replaces whatever hint is up and
 * restarts its timer, and teachEnd hides the box whichever hint it held. Update closes the five
 * timed hints after SHOW_TIME seconds. The refill and upgrade hints stay until their End method
 * runs, and that method also records in the save that the player has done it.
 */
using UnityEngine;

/// <summary>
/// 战斗中的引导 (主菜单的引导是 UI_Teach): 在提示框里显示一句提示. 教学关的各步 (飞行, 移动, 锁定,
/// 任务, 雷达) 显示 SHOW_TIME 秒后自动消失; 回血, 补弹和升级血量的提示一直显示到玩家完成.
/// teachCamera 是引导和载入界面的摄像机, 由 UI_Start / UI_Pause 打开关闭.
/// </summary>
public class SO_Teach : MonoBehaviour
{
	public const float SHOW_TIME = 3f;

	public static SO_Teach instance;

	public GameObject teachCamera;
	public GameObject teachParentGo; //提示框
	public UILabel teachLabel;

	/// <summary>
	/// none means no hint is showing; checkPauseCanClick and the start methods test it.
	/// </summary>
	public TEACH teachState = TEACH.none;
	private float showStartTime;
	private bool isAimTeached; //锁定引导每关只显示一次

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (teachState == TEACH.fly || teachState == TEACH.moveDir || teachState == TEACH.aim || teachState == TEACH.task || teachState == TEACH.radar)
		{
			if (Time.time - showStartTime >= SHOW_TIME)
			{
				teachEnd();
			}
		}
	}

	//教学关开始
	public void teachStart()
	{
		isAimTeached = false;
		show(TEACH.fly, "Tilt the phone to fly the plane");
	}

	public void moveDirTeachStart()
	{
		// The move hint only replaces the flight hint, never the aim, task, radar or refill hints.
		if (teachState == TEACH.none || teachState == TEACH.fly)
		{
			show(TEACH.moveDir, "Hold either side of the screen to move the plane");
		}
	}

	//目标进入锁定区
	public void targetInAim()
	{
		if (GunshipGameData.isTeach && !isAimTeached && teachState == TEACH.none)
		{
			// isAimTeached is cleared only by teachStart, so the lock hint shows at most once per
			// teaching run, and only when no other hint is up.
			isAimTeached = true;
			show(TEACH.aim, "Target locked, tap the missile button to fire");
		}
	}

	//顺序任务完成了一个
	public void taskOneComplete()
	{
		if (GunshipGameData.isTeach)
		{
			show(TEACH.task, "Task complete, go on to the next task");
		}
	}

	public void radarTeachStart()
	{
		show(TEACH.radar, "The red dots on the radar are the enemies");
	}

	//血量低于20%
	public void teachResumeHealthStart()
	{
		show(TEACH.resumeHealth, "Health is low, tap the health refill");
	}

	public void teachResumeHealthEnd()
	{
		DocFileData.haveResumeHealth();
		teachEnd();
	}

	//弹药用光
	public void teachResumeWeaponStart()
	{
		if (UI_OneItem.instance.playState == UI_Play.STATE.play)
		{
			// playState changes only from normal play, so a repeated call while the hint is up
			// does nothing.
			UI_OneItem.instance.playState = UI_Play.STATE.resumeWeaponTeach;
			show(TEACH.resumeWeapon, "Out of ammo, tap the ammo refill");
		}
	}

	public void teachResumeWeaponEnd()
	{
		DocFileData.haveResumeWeapon();
		teachEnd();
	}

	//失败界面: 引导升级血量
	public void teachHealthStart()
	{
		GunshipGameData.isUpgradeHealth = true;
		show(TEACH.upgradeHealth, "Tap Upgrade to raise the plane's health");
	}

	public void teachHealthEnd()
	{
		GunshipGameData.isUpgradeHealth = false;
		DocFileData.haveTeachAddHealth();
		teachEnd();
	}

	//教学关的提示显示时不能暂停
	public bool checkPauseCanClick()
	{
		return !(GunshipGameData.isTeach && teachState != TEACH.none);
	}

	private void show(TEACH state, string text)
	{
		teachState = state;
		showStartTime = Time.time;
		teachLabel.text = text;
		NGUITools.SetActive(teachParentGo, true);
	}

	private void teachEnd()
	{
		teachState = TEACH.none;
		NGUITools.SetActive(teachParentGo, false);
	}

	public enum TEACH
	{
		none,
		fly,
		moveDir,
		aim,
		task,
		radar,
		resumeHealth,
		resumeWeapon,
		upgradeHealth
	}
}
