using UnityEngine;

/// <summary>
/// 战斗流程: init builds the level once every Awake is done, each step after the ones whose nodes
/// or data it reads; playStartInit starts play when the start screen hands over; reset replays
/// the level in the scene (retry); resetPlane leaves the battle clean before the menu loads.
/// </summary>
public class SO_Game : MonoBehaviour {
	/// <summary>
	/// The plane of the bundle offer (plane and weapon 404, ui_task2.buyWarplaneArmament).
	/// </summary>
	public const int BUY_WARPLANE_INDEX = 2;

	public SO_Controler controler;
	/// <summary>
	/// True in the level that unlocks the bundle's plane while it is not bought: the offer shows
	/// at the start of play, and a success hands it on to the level menu.
	/// </summary>
	public bool isBuyWarplaneWeaponLevel;

	//	初始化战斗
	public void init(){
		// mapIndex and planeIndex follow the level and plane chosen in the menu.
		GunshipGameData.init();
		GunshipGameData.isTeach = GunshipGameData.level == 1 && DocFileData.isPassLevelOne == 0;
		clearGameState();
		isBuyWarplaneWeaponLevel = GunshipGameData.level == WarplaneLoadCvsReader.instance.planeDesList[BUY_WARPLANE_INDEX].planeBuyLevel
			&& !DocFileData.checkThisWarplaneBuy(BUY_WARPLANE_INDEX);

		// The level's squads: the pool's weapon and AI counts read them. The boss tables first:
		// the type list appends the bosses when it is read.
		BossOfEnemyCvsReader.instance.init();
		AI_StyleCvsReader.instance.init();
		GroupCvsReader.instance.init();
		AI_ContainerCreatorCvsReader.instance.init();
		setGrounpData();

		controler.so_para.init();
		// Map, path and start point; everything below places itself from them.
		controler.so_scene.init();
		controler.so_start.init();
		controler.so_plane.init();
		controler.pool.init();
		// The player's weapons by the plane's loadout (the pool holds their armaments).
		SO_Weapon.instance.init();
		// Tasks before the squads: a squad's spawn reads the task list.
		controler.so_mission.init();
		controler.hostileAI.init();
		controler.friendlyAI.init();
		controler.so_oprate.init();

		UI_Play.instance.init();
		UI_End.instance.init();
		UI_Pause.instance.init();
		// The loading bar runs to the start screen, whose start calls UI_Play.playStart.
		UI_Start.instance.init();
	}

	//	关卡数据写入敌方和友方
	void setGrounpData(){
		for (int i=0;i<GroupCvsReader.instance.grounpList.Count;i++){
			GroupCvsReader.GrounpData data = GroupCvsReader.instance.grounpList[i];
			if (data.isFriendly){
				controler.friendlyAI.setGrounpData(data.index,data.mapIndex,data.grounpDirection,data.speed,data.attackDistance,data.defenceDistance,
					data.flushTime,data.waitAvoidRate,data.attackAvoidRate,data.flushDueToMission,data.memberList.Count,data.memberList);
			}else{
				controler.hostileAI.setGrounpData(data.index,data.mapIndex,data.grounpDirection,data.speed,data.attackDistance,data.defenceDistance,
					data.flushTime,data.waitAvoidRate,data.attackAvoidRate,data.flushFromDistance,data.flushDueToMission,data.memberList.Count,data.memberList);
			}
		}
	}

	void clearGameState(){
		Time.timeScale = 1;
		GunshipGameData.isGameStart = false;
		GunshipGameData.isGameEnd = false;
		GunshipGameData.isGamePause = false;
		GunshipGameData.isFullState = false;
		GunshipGameData.gameCompleteTask = 0;
	}

	//	开始游戏 (UI_Play.playStart)
	public void playStartInit(){
		GunshipGameData.isGameStart = true;
		GunshipGameData.isGameEnd = false;
		GunshipGameData.isGamePause = false;
		UI_OneItem.instance.playState = UI_Play.STATE.play;
		// The balance chosen on the start screen takes effect (as after the pause screen's choice).
		controler.so_oprate.pauseReset();
		UI_Health.instance.reset();
		UI_Radiu.instance.init();
		controler.uiWeaponShoot.setWeaponShootNGUI();
		controler.uiWeaponShoot.reset();
		controler.uiPlaneMove.reset();
		SO_CameraShotFarAndNear.instance.initUI();
		// The first task's squads start their spawn timers; the task line and its clock start.
		controler.hostileAI.setGrounpFlushed();
		controler.friendlyAI.setGrounpFlushed();
		UI_Task.instance.startTiming();
		UI_Task.instance.animationTxt();
	}

	//	重新开始本关 (UI_End.retry): the map, path and start stay; the rest is rebuilt
	public void reset(){
		clearGameState();
		SO_Result.instance.reset();
		controler.pool.reset();
		controler.so_scene.reset();
		controler.diedAI.reset();
		controler.so_grounpDie.reset();
		// SO_Task keeps its task prefab and the pickups registered from it, so SO_PickUp keeps
		// its lists; reset shows them again.
		controler.so_mission.reset();
		controler.hostileAI.reset();
		controler.friendlyAI.reset();
		controler.so_plane.reset();
		SO_Weapon.instance.init();
		controler.so_oprate.init();

		UI_Play.instance.init();
		UI_End.instance.init();
		UI_Pause.instance.init();
		UI_Start.instance.init(true);
	}

	//	离开战斗前重置飞机 (the menu loads next): nothing of this run carries into the next load
	public void resetPlane(bool isSuccess){
		clearGameState();
		// Stops the battle for the frames left before the scene goes.
		GunshipGameData.isGameEnd = true;
		if (isSuccess && isBuyWarplaneWeaponLevel){
			GunshipGameData.isBuyPlaneWeaponCombine = true;
		}
	}
}
