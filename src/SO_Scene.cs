/*
 * Builds one level's scene at run time and keeps the aircraft inside it. init first runs
 * boundsInit, which instantiates the map prefab, swaps the water material, loads height data,
 * builds the level objects from a text table through getLevel, adds the flight path and start
 * point, reads the boundary grid and trims terrain. stageInit then attaches Stage_AI to every
 * stage object, and combineScene static-batches everything named "combine". These calls must run
 * in that order, because each one reads nodes (mapParentGo, levelGo, stageParent, drawCallGo) that
 * the step before it creates. During play, checkWarplaneOutOfBounds tests the plane against the
 * boundary grid, pulls it back axis by axis and shows or hides the warning effect, while reset
 * rebuilds and re-batches only the level objects.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Serialization;

public class SO_Scene : MonoBehaviour {
	
	/// <summary>
	/// Filled by stageInit, one entry per child of the stage node, each already initialised with
	/// the controller.
	/// </summary>
	public List<Stage_AI>       stageAIList = new List<Stage_AI> ();
	public SO_HeightManager 	heightManager = new SO_HeightManager ();
	public SO_Controler         contoler;
	
	/// <summary>
	/// Holds station objects that are parents and keep animation. combineScene and reset move them
	/// out of drawCallGo before static batching and put them back under stageParent afterwards, so
	/// the static flag and StaticBatchingUtility.Combine never reach them.
	/// </summary>
	public List<GameObject>     stageListNotStatic = new List<GameObject>();
	/// <summary>
	/// Filled in Awake. getLevel sorts each table row into the gold, ground or stage node by the
	/// first of these lists that holds its name. A name in none of them is treated as not-static.
	/// The two collider lists decide which collider a placed prefab gets.
	/// </summary>
	public List<string>         goldPrefabStr = new List<string>();
	public List<string>         groundPrefabStr = new List<string>();
	public List<string>         stagePrefabStr = new List<string>();
	public List<string>         meshColliderPrefabStr = new List<string>();
	public List<string>         boxColliderPrefabStr = new List<string>();
	
	[FormerlySerializedAs("mapParent")]
	public GameObject           mapParentGo;			//	记录整个live场景
	[FormerlySerializedAs("drawCallObj")]
	public GameObject           drawCallGo;
	[FormerlySerializedAs("path")]
	public GameObject           pathGo;					//	记录整个飞机要走的路径
	[FormerlySerializedAs("heightObj")]
	public GameObject           heightGo;				//	记录关卡的所有高度数据
	[FormerlySerializedAs("level")]
	public GameObject           levelGo;				//	记录单个关卡内容
	[FormerlySerializedAs("center")]
	public GameObject           centerGo;				//	记录地图数据的中心点
	[FormerlySerializedAs("start")]
	public GameObject           startGo;				//	记录飞机初始位置的配置信息
	[FormerlySerializedAs("damageMoveObj")]	
	public GameObject           damageMoveGo;			// 	记录非静态建筑
	[FormerlySerializedAs("boundsObj")]
	public GameObject			boundsGo;				//	记录播放gamebound特效
	public Transform			boundsObjChild;			//	方向转动的
	
	private GameObject			stageParent;			//	装载所有静态建筑物
	/// <summary>
	/// Holds run lengths over the flattened boundary grid. The entries alternate between a run of
	/// unreachable cells (even positions) and a run of reachable cells (odd positions).
	/// </summary>
	private int[]				boundSignArray;			//	地图外边界范围序列
	/// <summary>
	/// height, length and width are world-unit extents read from the _config file, and scale is the
	/// cell edge. Dividing an extent by scale gives the grid's cell count on that axis.
	/// </summary>
	private int					height;					//	Y轴的高度
	private int					length;					//	X轴的高度
	private int					width;					//	Z轴的高度
	private int 				scale;					//	立方体的边长
	
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened SO_Scene.
	/// </summary>
	public static SO_Scene		instance;
	
	// Use this for initialization
	private void Awake(){
		instance = this;
		// Filling the name lists here makes them ready before init reaches getLevel.
		prefabStrListInit();	
	}
	
	#region BOUNDS

	//	地图外边界初始化
	public void boundsInit(){ 
		
		// levelIndex is the row read from the start_adjust and path_adjust tables. Level N reads
		// row N-1, while boss levels share rows 42, 43 or 44, chosen by getBossLineIndex.
		int levelIndex = 0;
		if (checkIsBossLevel()){
			levelIndex = getBossLineIndex();
		}else{
			levelIndex = GunshipGameData.level - 1;
		}
		
//		静态和非静态
		if(checkIsBossLevel()){
			// A boss level loads the map prefab of the first level in its band of eight (101, 109
			// or 117). An ordinary level loads the prefab named by its level number.
			mapParentGo = Resources.Load(GlobalDefineData.MAP_LOAD_PATH + getBossIndex()) as GameObject;
		}else{
			mapParentGo = Resources.Load(GlobalDefineData.MAP_LOAD_PATH + GunshipGameData.level) as GameObject;
		}
		
		if (mapParentGo == null){
			Debug.Log("name="+GlobalDefineData.MAP_LOAD_PATH + getBossIndex() + GlobalDefineData.MAP_LOAD_PATH + GunshipGameData.level);
		}
		
		// Replaces the asset reference with the scene instance. Every later step parents its nodes
		// under this instance, and getWater and loadHeightMessage search it, so they must come
		// after this line.
		mapParentGo = Instantiate(mapParentGo) as GameObject;
		getWater();
//		静态和非静态
		
		loadHeightMessage();										//	地图数据高度范围
		
		
		int levelBossIndex = GunshipGameData.level;
		if (checkIsBossLevel()){
			levelBossIndex = getBossIndex();
		}
		// The "combine" suffix is what lets combineScene find levelGo by name and batch the whole
		// level.
		levelGo = getLevel(levelBossIndex);
		levelGo.transform.parent = mapParentGo.transform;
		levelGo.name = levelGo.name + "combine";	
		// Only the first direct child whose lower-cased name contains "notstatic" moves into a
		// separate damageMoveObj node under the map, outside levelGo, so it is not batched with
		// the level. getLevel appends such children after its four fixed nodes.
		for (int i=0;i<levelGo.transform.childCount;i++){
			if (levelGo.transform.GetChild(i).name.ToLower().Contains("notstatic")){
				damageMoveGo = new GameObject("damageMoveObj");
				damageMoveGo.transform.parent = mapParentGo.transform;
				levelGo.transform.GetChild(i).transform.parent = damageMoveGo.transform;
				break;
			}
		}

		setPath(levelIndex);

		startGo = new GameObject("start");	//动态创建出一个空物体
		// The start row holds seven comma-separated numbers: position x, y and z, followed by the
		// rotation quaternion's x, y, z and w.
		string[] startStr = All_Powerful_Func.getLineStr("Scene/start_adjust",levelIndex).Split(GlobalDefineData.COMMA_SPERTATE_CHAR);
		startGo.transform.position = new Vector3(All_Powerful_Func.parseStrToFloat(startStr[0]),All_Powerful_Func.parseStrToFloat(startStr[1]),All_Powerful_Func.parseStrToFloat(startStr[2]));	
		startGo.transform.rotation = new Quaternion(All_Powerful_Func.parseStrToFloat(startStr[3]),All_Powerful_Func.parseStrToFloat(startStr[4]),All_Powerful_Func.parseStrToFloat(startStr[5]),All_Powerful_Func.parseStrToFloat(startStr[6]));	
		startGo.transform.parent = mapParentGo.transform;
	
		// The boundary and config files are keyed by mapIndex rather than level, so levels that
		// share a map share one grid. Each file is parsed only when it exists.
		TextAsset boundsT = Resources.Load(GlobalDefineData.MAP_LOAD_PATH + GunshipGameData.mapIndex + "_bounds") as TextAsset;	
		
		if (boundsT != null){
			parseBoundsStr(boundsT.ToString());	
		}
		boundsT = null;
		
		TextAsset configT = Resources.Load(GlobalDefineData.MAP_LOAD_PATH + GunshipGameData.mapIndex + "_config") as TextAsset;
		if (configT != null){
			parseBoundsConfigStr(configT.ToString());
		}
		configT = null;
				
		// getTerrain runs last so its walk sees every node added above, including the height data
		// and the level objects.
		getTerrain();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public bool checkIsBossLevel(){
		return GunshipGameData.level >= 101;
	}
		
	/// <summary>
	/// Adds each run to a running total until the total passes the cell index; the run it lands in
	/// decides the answer, with an even position meaning unreachable and an odd one reachable.
	/// Example: with runs 5, 3, 10, cells 0-4 are unreachable, 5-7 reachable and 8-17 unreachable.
	/// A null array or an index past the last run gives false.
	/// </summary>
	public bool checkIsInBoundsSignArray(int index){
		int i = 0;
		if (boundSignArray != null){
			for (int a=0;a<boundSignArray.Length;a++){
				i = i + boundSignArray[a];
				if (i > index){
					if (a%2 == 0){
						return false;
					}else{
						return true;
					}
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return false;
	}
	
	//	判断一个位置是否可以到达
	public bool checkWarplaneOutOfBounds(Vector3 oldPosition){
		// When GunshipGameData.isWantonlyMove is set, the check is skipped and true is returned.
		// The new position has already been applied to planeParent, and oldPosition is where the
		// plane stood before.
		if (!GunshipGameData.isWantonlyMove){
			Vector3 newPosition = contoler.so_plane.planeParent.transform.position;
			Vector3 returnPosition = oldPosition;
			
			// Each axis is tried alone, changing only that coordinate of oldPosition. An axis
			// whose lone step is reachable keeps its new value; the others keep the old one.
			// Example: old (0,10,0) and new (5,10,3), with x=5 blocked and z=3 open, gives
			// (0,10,3) and isXAxis = 1.
			if (!checkThisPositioinCanReach(newPosition)){ //	如果说这个点不可到达，则去掉方向向量最小的值
				// These flags hold the sign of the blocked step on the x or z axis, or 0. A
				// blocked vertical step sets no flag, so it never shows the warning.
				int isZAxis = 0;
				int isXAxis = 0;
				
				Vector3 xStepPosition = new Vector3(newPosition.x,oldPosition.y,oldPosition.z);
				if (checkThisPositioinCanReach(xStepPosition)){
					returnPosition = new Vector3(newPosition.x,returnPosition.y,returnPosition.z);
				}else{
					if (xStepPosition.x > oldPosition.x){ //	x不可到达，往右
						isXAxis = 1;
					}else{
						isXAxis = -1;
					}
				}
				
				Vector3 yStepPosition = new Vector3(oldPosition.x,newPosition.y,oldPosition.z);
				if (checkThisPositioinCanReach(yStepPosition)){
					returnPosition = new Vector3(returnPosition.x,newPosition.y,returnPosition.z);
				}
				
				Vector3 zStepPosition = new Vector3(oldPosition.x,oldPosition.y,newPosition.z);
				if (checkThisPositioinCanReach(zStepPosition)){
					returnPosition = new Vector3(returnPosition.x,returnPosition.y,newPosition.z);
				}else{
					if (zStepPosition.z > oldPosition.z){
						isZAxis = 1;
					}else{
						isZAxis = -1;
					}
				}
				
				
				if (isXAxis != 0 || isZAxis != 0){
					// The warning appears only when a horizontal axis is blocked and
					// planeDirection is not DOWN, DOWN_LEFT or DOWN_RIGHT. In every other case it
					// is hidden.
					if (SO_Plane.instance.planeDirection != SO_Plane.DIRECTION.DOWN && SO_Plane.instance.planeDirection != SO_Plane.DIRECTION.DOWN_LEFT && SO_Plane.instance.planeDirection != SO_Plane.DIRECTION.DOWN_RIGHT){
						occurBounds(newPosition,isXAxis,isZAxis);
					}else{
						disappearBounds();
					}
				}else{
					disappearBounds();
				}
				
				// Snaps the plane back and sets its speed to half the velocity implied by the
				// clamped step, so a blocked axis adds zero speed. Returning false tells the
				// caller the move was cut.
				contoler.so_plane.planeParent.transform.position = returnPosition;
				contoler.warplane.currentSpeed = (returnPosition - oldPosition) / (Time.deltaTime) * 0.5f;
				return false;
			}else{
				disappearBounds();
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return true;
	}
	
	/// <summary>
	/// Until the game has started, every position counts as reachable. After that, the position is
	/// shifted by half the extent around centerGo, divided by scale and truncated to cell indices.
	/// Valid cells run from 1 to extent/scale on each axis; anything outside that range is
	/// unreachable.
	/// </summary>
	public bool checkThisPositioinCanReach(Vector3 position){
		if (!GunshipGameData.isGameStart){
			return true;
		}
		
		int tmpHeight = (int)((position.y + height/2 - centerGo.transform.position.y)/scale);
		int tmpLength = (int)((position.x + length/2 - centerGo.transform.position.x)/scale);
		int tmpWidth = (int)((position.z + width/2 - centerGo.transform.position.z)/scale);
		if (tmpWidth <= 0 || tmpHeight <= 0 || tmpLength <= 0){
			return false;
		}
		if (tmpHeight > (height/scale) || tmpLength > (length/scale) || tmpWidth > (width/scale)){
			return false;
		}
		
		GunshipGameLogShow.Instance.GameShowUpdate();
		// Flattens the cell with width varying fastest, then length, then height, using
		// extent/scale + 1 cells per step. Example: height 50, length 200, width 100, scale 10,
		// centre and position at the origin gives cells h 2, l 10, w 5, so the index is 5 + 10*11
		// + 2*11*21 = 577.
		return checkIsInBoundsSignArray(tmpWidth + tmpLength * (width/scale + 1) + tmpHeight * (width/scale + 1) * (length/scale + 1));
	}

	public void occurBounds(Vector3 pos,int isX,int isZ){
		boundsGo.SetActiveRecursively(true);
		boundsGo.transform.position = pos;
		
		// Turns the effect child to the unsigned angle between the blocked direction (isX, isZ)
		// and the horizontal part of the plane's speed, minus 90 degrees, which keeps the turn
		// between -90 and 90. The speed used is the one from before checkWarplaneOutOfBounds
		// overwrites it.
		Vector2 blockedDirection = new Vector2(isX,isZ);
		Vector2 horizontalSpeed = new Vector2(contoler.warplane.currentSpeed.x,contoler.warplane.currentSpeed.z);
		float angle = Vector2.Angle(blockedDirection,horizontalSpeed);
		boundsObjChild.transform.localEulerAngles = new Vector3(0,angle - 90,0);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public void	disappearBounds(){
		boundsGo.SetActiveRecursively(false);
	}
	
	#endregion
//	所有的预制件导入
	
	#region LEVEL MESSAGE	//SO_Scene 场景初始化动态加载预制件
	public void prefabStrListInit(){
		// Clearing first keeps a repeated call from duplicating names.
		goldPrefabStr.Clear();
		groundPrefabStr.Clear();
		stagePrefabStr.Clear();
		meshColliderPrefabStr.Clear();
		boxColliderPrefabStr.Clear();
		
		goldPrefabStr.AddRange(new string[]{
			"dayancong","g_house_0","house_2","house_3","house_7","house_8","house_9",
			"island_6","island_7_other","island_7","jizhuangxiang_a","jizhuangxiang_b","jizhuangxiang_c",
			"matou","paota","Object3","ground1","xinhaojieshouqi","g_wall_0","g_wall_1"
		});
		
		groundPrefabStr.AddRange(new string[]{
			"shitou_1","shitou_2","haimainshitou_02","haimainshitou_03","haimainshitou_04",
			"wujian_shadaidui_01","wujian_shadaidui_02","wujian_shadai_01","wujian_shadai_02",
			"g_wall_5","g_wall_5_other","g_wall_6","g_wall_7"
		});
		
		stagePrefabStr.AddRange(new string[]{
			"changyouguang1_other","changyouguang2_other","changyouguang3_other",
			"changyouguang1","changyouguang2","changyouguang3",
			"g_house_1","g_house_2","gaoyouxiang",
			"wujian_junzhangpeng","wujian_tiekantai","wujian_tiepengzi","wujian_tiepifang",
			"youtian_007","youtian_008","yuanyouguang1_other","yuanyouguang1"
		});
		
		meshColliderPrefabStr.AddRange(new string[]{
			"dayancong","matou","paota","shitou_1","shitou_2",
			"haimainshitou_02","haimainshitou_03","haimainshitou_04"
		});
		
		boxColliderPrefabStr.AddRange(new string[]{
			"Object3","g_house_0","house_2","house_3","house_7","house_8","ground1","house_9",
			"island_6","island_7_other","island_7","jizhuangxiang_a","jizhuangxiang_b","jizhuangxiang_c",
			"xinhaojieshouqi","changyouguang1_other","changyouguang2_other","changyouguang3_other",
			"changyouguang1","changyouguang2","changyouguang3","g_house_1","g_house_2","gaoyouxiang",
			"wujian_junzhangpeng","wujian_tiekantai","wujian_tiepengzi","wujian_tiepifang",
			"youtian_007","youtian_008","yuanyouguang1_other","yuanyouguang1"
		});
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public GameObject getLevel(int levelIndex){
		// Each row of the level's _bake table is one placed prefab: its name, position (fields
		// 1-3), rotation quaternion (4-7), scale (8-10) and lightmap tiling offset (11-14). Every
		// placed renderer is set to lightmap 0.
		string[] levelMessages = All_Powerful_Func.getLineStr("Scene/" + levelIndex + "_bake");
		GameObject level = new GameObject(levelIndex + string.Empty);//	定义出一个空的游戏物体
		// stageInit and the not-static search in boundsInit find these four fixed children (noUse,
		// ground, gold, stage) by name.
		GameObject notStatic = new GameObject("noUse");
		GameObject ground = new GameObject("ground");
		GameObject gold = new GameObject("gold");
		GameObject stage = new GameObject("stage");		//	静态物体节点
		notStatic.transform.parent = level.transform;
		ground.transform.parent = level.transform;
		gold.transform.parent = level.transform;
		stage.transform.parent = level.transform;
		
		for (int i=0;i<levelMessages.Length;i++){
			bool isStagePrefab = false; //	静态物体
			bool isGoldPrefab = false; 	//	建筑预制件
			bool isGroundPrefab = false; 	//	地形预制件
			bool isNotStaticPrefab = false; 	//	非静态物体
			
			string[] subLevelMessages = levelMessages[i].Split(GlobalDefineData.COMMA_SPERTATE_CHAR);
			// The first list that holds the name wins, so gold outranks ground, ground outranks
			// stage, and an unlisted name becomes not-static.
			if (goldPrefabStr.Contains(subLevelMessages[0])){
				isGoldPrefab = true;
			}else if (groundPrefabStr.Contains(subLevelMessages[0])){
				isGroundPrefab = true;
			}else if (stagePrefabStr.Contains(subLevelMessages[0])){
				isStagePrefab = true;
			}else {
				isNotStaticPrefab = true;
			}
			
			
			// When SO_MobileLayer.checkStageDeleteAll is true, only gold prefabs are placed.
			// Otherwise, when checkStageTreeDeleteAll is true, only the not-static ones are
			// skipped.
			if (SO_MobileLayer.checkStageDeleteAll()){
				if (isGroundPrefab || isNotStaticPrefab || isStagePrefab){
					continue;
				}
			}else if (SO_MobileLayer.checkStageTreeDeleteAll()){
				if (isNotStaticPrefab){
					continue;
				}
			}
			GameObject subLevel = Resources.Load("Prefab/" + subLevelMessages[0]) as GameObject;
			if (subLevel == null){ 
				Debug.LogError("Name=" + subLevelMessages[0]);
			}
			subLevel = Instantiate(subLevel) as GameObject;
			subLevel.name = subLevelMessages[0];
			subLevel.transform.position = new Vector3(All_Powerful_Func.parseStrToFloat(subLevelMessages[1]),All_Powerful_Func.parseStrToFloat(subLevelMessages[2]),All_Powerful_Func.parseStrToFloat(subLevelMessages[3]));
			subLevel.transform.rotation = new Quaternion(All_Powerful_Func.parseStrToFloat(subLevelMessages[4]),All_Powerful_Func.parseStrToFloat(subLevelMessages[5]),All_Powerful_Func.parseStrToFloat(subLevelMessages[6]),All_Powerful_Func.parseStrToFloat(subLevelMessages[7]));
			subLevel.transform.localScale = new Vector3(All_Powerful_Func.parseStrToFloat(subLevelMessages[8]),All_Powerful_Func.parseStrToFloat(subLevelMessages[9]),All_Powerful_Func.parseStrToFloat(subLevelMessages[10]));
			subLevel.renderer.lightmapTilingOffset = new Vector4(All_Powerful_Func.parseStrToFloat(subLevelMessages[11]),All_Powerful_Func.parseStrToFloat(subLevelMessages[12]),All_Powerful_Func.parseStrToFloat(subLevelMessages[13]),All_Powerful_Func.parseStrToFloat(subLevelMessages[14]));
			subLevel.renderer.lightmapIndex = 0;
			if (isGoldPrefab){	//	 处在lightmap配置表里
				subLevel.transform.parent = gold.transform;		//	将预制件设置这个父类里
				// The box list is checked first, so a name in both collider lists gets a
				// BoxCollider. Names in neither list, and every not-static prefab, get no collider
				// here.
				if (boxColliderPrefabStr.Contains(subLevelMessages[0])){
					subLevel.gameObject.AddComponent<BoxCollider>();
				}else if (meshColliderPrefabStr.Contains(subLevelMessages[0])){
					subLevel.gameObject.AddComponent<MeshCollider>();
				}
			}else if (isGroundPrefab){	//	地形预制件
				subLevel.transform.parent = ground.transform;
				if (boxColliderPrefabStr.Contains(subLevelMessages[0])){
					subLevel.gameObject.AddComponent<BoxCollider>();
				}else if (meshColliderPrefabStr.Contains(subLevelMessages[0])){
					subLevel.gameObject.AddComponent<MeshCollider>();
				}
			}else if (isStagePrefab){ //	建筑预制件
				subLevel.transform.parent = stage.transform;
				if (boxColliderPrefabStr.Contains(subLevelMessages[0])){
					subLevel.gameObject.AddComponent<BoxCollider>();
				}else if (meshColliderPrefabStr.Contains(subLevelMessages[0])){
					subLevel.gameObject.AddComponent<MeshCollider>();
				}
			}else{ //非静态预制件
				subLevel.transform.parent = notStatic.transform;
			}
		}
		// Unless all stage detail is dropped, the level's own prefab Scene/levelIndex is split up.
		// Children whose names contain "notStatic" (case-sensitive) go directly under level, and
		// the rest go under stage.
		if (!SO_MobileLayer.checkStageDeleteAll()){
			GameObject tmpNotStaticStage = Resources.Load("Scene/" + levelIndex) as GameObject;
			tmpNotStaticStage = Instantiate(tmpNotStaticStage) as GameObject;
			
			// Children are gathered into lists before any reparenting, because moving a child out
			// shrinks childCount and would make an index loop skip the next one.
			List<GameObject> notStaticStageList = new List<GameObject>();
			List<GameObject> staticStageList = new List<GameObject>();
			for (int i=0;i<tmpNotStaticStage.transform.childCount;i++){
				if (tmpNotStaticStage.transform.GetChild(i).name.Contains("notStatic")){
					notStaticStageList.Add(tmpNotStaticStage.transform.GetChild(i).gameObject);
				}else{
					staticStageList.Add(tmpNotStaticStage.transform.GetChild(i).gameObject);
				}
			}
			
			for (int i=0;i<notStaticStageList.Count;i++){
				notStaticStageList[i].transform.parent = level.transform;
			}
			
			for (int i=0;i<staticStageList.Count;i++){	//	将已知的static建筑放在stage这个节点下面
				staticStageList[i].transform.parent = stage.transform;
			}
			DestroyImmediate(tmpNotStaticStage);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return level;
	 }
	
	public void getTerrain(){			//	切掉 所有节点树
		
		// Walks a snapshot of every transform under the map.
		Transform[] child = mapParentGo.GetComponentsInChildren<Transform>();	//	拿到mapParent下所有的孩子节点
		GameObject dixing = null;
		List<GameObject> destoryObject = new List<GameObject>();
		for (int i=0;i<child.Length;i++){
			// Terrain pieces named dixing, xiaoshan or xiagu get the "Scene/{mapIndex}big"
			// material unless the small-terrain setting is on.
			if (child[i].name.Contains("dixing") || child[i].name.Contains("xiaoshan") || child[i].name.Contains("xiagu")){
				dixing = child[i].gameObject;
				if (!SO_MobileLayer.checkUseSamllTerrain()){
					int mapIndex = GunshipGameData.mapIndex;
					string largeMapName = "Scene/" + mapIndex + "big";
					dixing.renderer.sharedMaterial = Resources.Load(largeMapName) as Material;
				}
			}else if (GunshipGameData.mapIndex != 1 && GunshipGameData.mapIndex != 5 && child[i].name.Contains("shitou") && SO_MobileLayer.checkUseSamllTerrain()){
				destoryObject.Add(child[i].gameObject);
			}
			// On maps 2, 5 and 6, langhua objects are removed entirely when checkObjDelete is
			// true. Otherwise their copies are removed unless checkLanghuaHaveBest is true, in
			// which case each one reloads its material by its current name from the Resources
			// root. The two inner branches exclude each other, so a destroyed copy is never
			// touched again.
			if (GunshipGameData.mapIndex == 5 || GunshipGameData.mapIndex == 2 || GunshipGameData.mapIndex == 6){				
				if (child[i].name.ToLower().Contains("langhua")){
					if (SO_MobileLayer.checkObjDelete()){
						DestroyImmediate(child[i].gameObject);
					}else{
						if (child[i].name.ToLower().Contains("copy") && !SO_MobileLayer.checkLanghuaHaveBest()){
							DestroyImmediate(child[i].gameObject);
						}
						if (SO_MobileLayer.checkLanghuaHaveBest()){
							string name = child[i].renderer.sharedMaterial.name;
							child[i].renderer.sharedMaterial = Resources.Load(name) as Material;
						}
					}
				}
			}
		}
		
		for (int i=0;i<destoryObject.Count;i++){
			DestroyImmediate(destoryObject[i]);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public void getWater(){
		Transform[] child = mapParentGo.GetComponentsInChildren<Transform>();	//	拿到mapParent下所有的孩子节点
		GameObject waterObject = null;
		for (int i=0;i<child.Length;i++){
			// The first transform whose lower-cased name contains "river" is taken as the water.
			// Unless the easy water shader is chosen, it gets the "Scene/scene{mapIndex}_big"
			// material.
			if (child[i].name.ToLower().Contains("river")){
				waterObject = child[i].gameObject;
				break;
			}
		}
		if (waterObject != null && !SO_MobileLayer.checkUseEasyWaterShade()){
			waterObject.renderer.sharedMaterial = Resources.Load("Scene/scene" + GunshipGameData.mapIndex + "_big") as Material;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	#endregion
	
	#region HEIGHT //	预制件的信息初始化
	//	加载高度信息
	public void loadHeightMessage(){
		// The height prefab is optional. When it exists, each child's name is read as an integer n
		// that picks the text file {mapIndex}_{n}_height, and that file's '|'-separated entries go
		// to heightManager together with the child. toHeightArray runs once, after every child has
		// been passed in.
		heightGo = Resources.Load(GlobalDefineData.MAP_LOAD_PATH + GunshipGameData.mapIndex + "_height") as GameObject;
		if (heightGo != null){
			heightGo = Instantiate(heightGo) as GameObject;
			heightGo.transform.parent = mapParentGo.transform;
			for (int i=0;i<heightGo.transform.childCount;i++){
				int childMaxMapindex = All_Powerful_Func.parseStrToInt(heightGo.transform.GetChild(i).name);
				TextAsset heightT = Resources.Load(GlobalDefineData.MAP_LOAD_PATH + GunshipGameData.mapIndex + "_" + childMaxMapindex +"_height") as TextAsset;
				
				char[] spertate = {'|'};
				string [] heightString = heightT.text.Split(spertate);
				heightManager.init(contoler,heightGo.transform.GetChild(i).gameObject,heightString);
			}
			heightManager.toHeightArray();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void parseBoundsConfigStr(string str){
		// The config file's fields, split on VERTICAL_SPERTATE_CHAR, are the centre position, then
		// the height, length and width extents, then the cell size.
		string[] boundsStrs = str.Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
		centerGo = new GameObject("center");
		centerGo.transform.position =  All_Powerful_Func.parseStrToVector3(boundsStrs[0]);//影响飞机飞行范围确定的开始点，也就是游戏的开始点
		centerGo.transform.parent = mapParentGo.transform;
		
		height = All_Powerful_Func.parseStrToInt(boundsStrs[1]);
		length = All_Powerful_Func.parseStrToInt(boundsStrs[2]);
		width = All_Powerful_Func.parseStrToInt(boundsStrs[3]);
		scale = All_Powerful_Func.parseStrToInt(boundsStrs[4]);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void parseBoundsStr(string str){
		string[] boundStrs = str.Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
		// Stores one integer per field, in file order.
		boundSignArray = new int[boundStrs.Length];
		for (int i=0;i<boundSignArray.Length;i++){
			boundSignArray[i] = All_Powerful_Func.parseStrToInt(boundStrs[i]);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	#endregion
	
	public int getBossIndex(){
		// Boss levels fall into bands of eight: 101-108 use 101, 109-116 use 109, and anything
		// from 117 up uses 117. Example: level 112 gives 11 / 8 = 1, so 109.
		int bossIndex = GunshipGameData.level - 101;
		if (bossIndex / 8 == 0){
			return 101;
		}else if (bossIndex / 8 == 1){
			return 109;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return 117;
	}
	
	public int getBossLineIndex(){
		// Uses the same bands as getBossIndex, mapped to the table rows 42, 43 and 44.
		int bossIndex = GunshipGameData.level - 101;
		if (bossIndex / 8 == 0){
			return 42;
		}else if (bossIndex / 8 == 1){
			return 43;
		}else {
			GunshipGameLogShow.Instance.GameShowUpdate();
			return 44;
		}
	}
	
	//	地图初始化  合并南部，和中部还有北部数据，主要是物体的位置
	public void init(){
		// This order is required, since stageInit reads the levelGo made by boundsInit, and
		// combineScene reads the stageParent and stageListNotStatic filled by stageInit.
		boundsInit();
		stageInit();
		combineScene();	//	drawcall 
	}
	
	//	合并静态物体，减少drawcall
	public void combineScene(){
		List<GameObject> combineList = new List<GameObject>();
		drawCallGo = new GameObject("drawCall");
		drawCallGo.transform.parent = mapParentGo.transform;
		Transform[] child = mapParentGo.GetComponentsInChildren<Transform>();
		for (int i=0;i<child.Length;i++){
			// Every descendant whose name contains "combine", levelGo among them, is gathered and
			// then moved under drawCall.
			if (child[i].name.Contains("combine")){
				combineList.Add(child[i].gameObject);
			}
		}
		
		for (int i=0;i<combineList.Count;i++){
			combineList[i].transform.parent = drawCallGo.transform;
		}
		
		// Animated stations move out to the map root before the static flag and
		// StaticBatchingUtility.Combine run, and go back under stageParent afterwards. These three
		// steps must stay in this order.
		for (int i=0;i<stageListNotStatic.Count;i++){
			stageListNotStatic[i].transform.parent = mapParentGo.transform;
		}
		
		All_Powerful_Func.setStaticState(drawCallGo,true);
		StaticBatchingUtility.Combine(drawCallGo);
		
		for (int i=0;i<stageListNotStatic.Count;i++){
			stageListNotStatic[i].transform.parent = stageParent.transform;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	//	地图重置
	public void reset(){
		// Needs init to have run first, since it reuses mapParentGo and drawCallGo. Only the level
		// objects are destroyed and rebuilt; the map, path, start point and boundary data stay as
		// they are.
		DestroyImmediate(levelGo);
		DestroyImmediate(damageMoveGo);

		int levelBossIndex = GunshipGameData.level;
		if (checkIsBossLevel()){
			levelBossIndex = getBossIndex();
		}
		levelGo = getLevel(levelBossIndex);
		levelGo.transform.parent = mapParentGo.transform;
		levelGo.name = levelGo.name + "combine";	
		for (int i=0;i<levelGo.transform.childCount;i++){
			if (levelGo.transform.GetChild(i).name.ToLower().Contains("notstatic")){
				damageMoveGo = new GameObject("damageMoveObj");
				damageMoveGo.transform.parent = mapParentGo.transform;
				levelGo.transform.GetChild(i).transform.parent = damageMoveGo.transform;
				break;
			}
		}
		stageInit();
	
		// The new level goes straight under drawCallGo instead of being found by its combine
		// suffix. It is then batched with the same move-out and restore steps as combineScene.
		if (levelGo != null){
			levelGo.transform.parent = drawCallGo.transform;
		}
		
		for (int i=0;i<stageListNotStatic.Count;i++){
			stageListNotStatic[i].transform.parent = mapParentGo.transform;
		}
		
		All_Powerful_Func.setStaticState(drawCallGo,true);
		StaticBatchingUtility.Combine(drawCallGo);
		
		for (int i=0;i<stageListNotStatic.Count;i++){
			stageListNotStatic[i].transform.parent = stageParent.transform;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void setPath(int startIndex){
		// pathGo is named after the level number.
		pathGo = new GameObject(GunshipGameData.level + string.Empty);
		pathGo.transform.parent = mapParentGo.transform;
		// The row is split into nodes on VERTICAL_SPERTATE_CHAR. Empty nodes are skipped but still
		// advance i, so a name such as index3 keeps its node's position in the row.
		string[] pathNodes = All_Powerful_Func.getLineStr("Scene/path_adjust",startIndex).Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
		for (int i=0;i<pathNodes.Length;i++){
			if (!pathNodes[i].Equals(string.Empty)){
				GameObject tmpPathNode = new GameObject("index" + (i+1));
				// A node's parts, split on HORIZONTAL_SPERTATE_CHAR, are the seven-number
				// transform, then a type flag, then any number of marker transforms. With two
				// parts or fewer, only the node itself is made and the second part is ignored.
				string[] tmpPathStr = pathNodes[i].Split(GlobalDefineData.HORIZONTAL_SPERTATE_CHAR);
				if (tmpPathStr.Length <= 2){
					string[] tmpPathMessages = tmpPathStr[0].Split(GlobalDefineData.COMMA_SPERTATE_CHAR);				
					tmpPathNode.transform.position = new Vector3(All_Powerful_Func.parseStrToFloat(tmpPathMessages[0]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[1]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[2]));
					tmpPathNode.transform.rotation = new Quaternion(All_Powerful_Func.parseStrToFloat(tmpPathMessages[3]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[4]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[5]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[6]));
					tmpPathNode.transform.parent = pathGo.transform;
				}else{
					string[] tmpPathMessages = tmpPathStr[0].Split(GlobalDefineData.COMMA_SPERTATE_CHAR);				
					tmpPathNode.transform.position = new Vector3(All_Powerful_Func.parseStrToFloat(tmpPathMessages[0]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[1]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[2]));
					tmpPathNode.transform.rotation = new Quaternion(All_Powerful_Func.parseStrToFloat(tmpPathMessages[3]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[4]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[5]),All_Powerful_Func.parseStrToFloat(tmpPathMessages[6]));
					tmpPathNode.transform.parent = pathGo.transform;
					string tmpTypeStr = string.Empty;
					// A flag of 0 names the markers defence and any other value names them path,
					// with numbering starting at 1. Example: parts T, 0, A, B give a node at T
					// with markers defence1 at A and defence2 at B.
					if (All_Powerful_Func.parseStrToInt(tmpPathStr[1]) == 0){
						tmpTypeStr = "defence";
					}else{
						tmpTypeStr = "path";
					}
					for (int j=2;j<tmpPathStr.Length;j++){
						if (!tmpPathStr[j].Equals(string.Empty)){
							GameObject circleEffectNode = new GameObject(tmpTypeStr + (j-1));
							string[] circleEffectMessages = tmpPathStr[j].Split(GlobalDefineData.COMMA_SPERTATE_CHAR);
							circleEffectNode.transform.position = new Vector3(All_Powerful_Func.parseStrToFloat(circleEffectMessages[0]),All_Powerful_Func.parseStrToFloat(circleEffectMessages[1]),All_Powerful_Func.parseStrToFloat(circleEffectMessages[2]));
							circleEffectNode.transform.rotation = new Quaternion(All_Powerful_Func.parseStrToFloat(circleEffectMessages[3]),All_Powerful_Func.parseStrToFloat(circleEffectMessages[4]),All_Powerful_Func.parseStrToFloat(circleEffectMessages[5]),All_Powerful_Func.parseStrToFloat(circleEffectMessages[6]));
							circleEffectNode.transform.parent = tmpPathNode.transform;
						}
					}
				}	
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void stageInit(){	// 	坦克，0不可动态测试， 2可动态测试都可以作为车类
		//	小兵 从中寻找动态物体，同时会找出静态静态没有找脚本而已两种
		stageListNotStatic.Clear();
		stageAIList.Clear();
		GameObject levelTmp = levelGo;
		GameObject noUseTmp = null;
		// If several children match, the last match is kept, both for stageParent and for
		// noUseTmp.
		for (int childIndex=0;childIndex<levelTmp.transform.childCount;childIndex++){
			if (levelTmp.transform.GetChild(childIndex).name.Contains("stage")){
				stageParent = levelTmp.transform.GetChild(childIndex).gameObject;
			}
			if (levelTmp.transform.GetChild(childIndex).name.ToLower().Contains("nouse")){
				noUseTmp = levelTmp.transform.GetChild(childIndex).gameObject;
			}
		}
		
		// Lower detail settings prune here: dropping trees destroys the noUse node, and dropping
		// all stage detail destroys stageParent. After that, Unity's null comparison makes the
		// block below skip.
		if (SO_MobileLayer.checkStageTreeDeleteAll()){
			DestroyImmediate(noUseTmp);
		}
		
		if (SO_MobileLayer.checkStageDeleteAll()){
			DestroyImmediate(stageParent);
		}

		if (stageParent != null) {
			for (int i = 0; i < stageParent.transform.childCount; i++) {
				// Every stage child gets a Stage_AI initialised with the controller. Stations
				// marked as parents are kept out of static batching unless checkStageNotHaveAni is
				// true.
				Stage_AI stage_AI = stageParent.transform.GetChild(i).gameObject.AddComponent<Stage_AI>();
				stage_AI.init(contoler);
				stageAIList.Add(stage_AI);
				if (!SO_MobileLayer.checkStageNotHaveAni() && (stage_AI.myType == Base_AI.SHOW_TYPE.station && stage_AI.isParent)){ //	多个静态的stage
					stageListNotStatic.Add(stage_AI.gameObject);
				}
			}
			// damageMoveObj is marked non-static so its objects can move. This runs only when a
			// stage node exists.
			if (damageMoveGo != null) {
				All_Powerful_Func.setStaticState(damageMoveGo, false);
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
}
