using UnityEngine;

/// <summary>
/// 战斗场景的总管: the battle's objects reach each other through these fields (their controler
/// field points here). Start runs the battle's set-up through so_game once every Awake is done.
/// </summary>
public class SO_Controler : MonoBehaviour {
	public SO_Plane				so_plane;
	public WarplaneMine			warplane;
	public SO_Camera			so_camera;
	public SO_Aim				so_aim;
	public SO_Scene				so_scene;
	public SO_Para				so_para;
	public SO_Pool				pool;
	public SO_Task				so_mission;
	public Hostile_AI			hostileAI;
	public Friendly_AI			friendlyAI;
	public SO_PickUp			so_pickUp;
	public SO_AimPlace			so_targetPlace;
	public SO_Operate			so_oprate;
	public SO_DiedAI			diedAI;
	public UI_WeaponShoot		uiWeaponShoot;
	public UI_PlaneMove			uiPlaneMove;
	public SO_Start				so_start;
	public SO_Game				so_game;
	public SO_GrounpStateDisplay	so_grounpStateDisplay;
	public SO_GrounpDie			so_grounpDie;

	public static SO_Controler instance;

	void Awake(){
		instance = this;
	}

	//	所有的Awake之后开始初始化战斗
	void Start(){
		so_game.init();
	}
}
