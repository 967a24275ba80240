/*
 * Pools enemy AI units by category (ship, plane, tank, person, building), each split into subtypes
 * whose index lines up with the MEMBER count lists and the base prefab lists. setMember counts
 * subtypes from the named children of a layout object. createLevel clones the matching prefabs
 * into inactive pooled units and copies them all into one flat list, and postionInit moves pooled
 * units onto those marker children. Per-subtype bool lists track which pooled units have been
 * handed out: checkCanFlushAI tests whether a group's counts can be met, and flushAI then assigns
 * free units. reduceMember removes a unit by its flat index, in the same category order copyList
 * uses.
 */
using UnityEngine;
using System.Collections.Generic;
public class List_AI : MonoBehaviour {	
	/// <summary>
	/// Passed to every pooled unit's init call in createLevel.
	/// </summary>
	public SO_Controler controler;
	public Transform AIParent;//装载AI的节点,便于寻找(场景窗口icon----hierarchy里面的显示)

	/// <summary>
	/// One LIST_AI per subtype: planeAIList[i].list holds the pooled units of plane subtype i,
	/// filled by createLevel.
	/// </summary>
	public List<LIST_AI> planeAIList = new List<LIST_AI>();
	public List<LIST_AI> shipAIList = new List<LIST_AI>();
	public List<LIST_AI> personAIList = new List<LIST_AI>();
	public List<LIST_AI> tankAIList = new List<LIST_AI>();
	public List<LIST_AI> buildingAIList = new List<LIST_AI>();

	/// <summary>
	/// Prefabs cloned by createLevel. Entry i is the template for subtype i, so each base list
	/// needs at least as many entries as the matching MEMBER count list.
	/// </summary>
	public List<GameObject> planeBaseList = new List<GameObject>();
	public List<GameObject> personBaseList = new List<GameObject>();
	public List<GameObject> tankBaseList = new List<GameObject>();
	public List<GameObject> shipBaseList = new List<GameObject>();
	public List<GameObject> buildingBaseList = new List<GameObject>();
	
	/// <summary>
	/// Parallel to the AI lists: planeIsUseList[i].list[j] tells whether planeAIList[i].list[j] has
	/// been handed to a group by flushTypeAI. createLevel starts every entry at false.
	/// </summary>
	public List<LIST_AI_IS_USE> planeIsUseList = new List<LIST_AI_IS_USE>();
	public List<LIST_AI_IS_USE> shipIsUseList = new List<LIST_AI_IS_USE>();
	public List<LIST_AI_IS_USE> personIsUseList = new List<LIST_AI_IS_USE>();
	public List<LIST_AI_IS_USE> tankIsUseList = new List<LIST_AI_IS_USE>();
	public List<LIST_AI_IS_USE> buildingIsUseList = new List<LIST_AI_IS_USE>();

	public void AIDestory(int type,int index){	
	}
	/// <summary>
	/// Checks every subtype of the group's MEMBER counts against this pool's free units, in order
	/// person, plane, ship, tank, building. It returns false at the first subtype that is short and
	/// true only when all pass. The group's count lists must not be longer than this pool's is-use
	/// lists, since both are indexed by i.
	/// </summary>
	public bool checkCanFlushAI(Group_AI grounpAI){	
		for(int i=0;i<grounpAI.myGroup.grounpMember.personEveryListCount.Count;i++){
			if(!checkTypeCanFlushAI(personIsUseList[i].list,grounpAI.myGroup.grounpMember.personEveryListCount[i])){
				return false;
			}
		}
		
		for(int i=0;i<grounpAI.myGroup.grounpMember.planeEveryListCount.Count;i++){
			if(!checkTypeCanFlushAI(planeIsUseList[i].list,grounpAI.myGroup.grounpMember.planeEveryListCount[i])){
				return false;
			}
		}

		for(int i=0;i<grounpAI.myGroup.grounpMember.shipEveryListCount.Count;i++){
			if(!checkTypeCanFlushAI(shipIsUseList[i].list,grounpAI.myGroup.grounpMember.shipEveryListCount[i])){
				return false;
			}
		}
		
		for(int i=0;i<grounpAI.myGroup.grounpMember.tankEveryListCount.Count;i++){
			if(!checkTypeCanFlushAI(tankIsUseList[i].list,grounpAI.myGroup.grounpMember.tankEveryListCount[i])){
				return false;
			}
		}

		for(int i=0;i<grounpAI.myGroup.grounpMember.buildingEveryListCount.Count;i++){
			if(!checkTypeCanFlushAI(buildingIsUseList[i].list,grounpAI.myGroup.grounpMember.buildingEveryListCount[i])){
				return false;
			}
		}			
		GunshipGameLogShow.Instance.GameShowUpdate();
		return true;
	}
	/*
	根据类型布尔数组和最大数量查看是否可以刷新,是否能一次性刷新出来足够的可用兵种
	*/
	private bool checkTypeCanFlushAI(List<bool> typeIsUse,int allCount){	
		// Counts the false flags, which are the free units, and compares that with the request.
		// For example, [true,false,false] with allCount 2 gives 2 free and returns true, while
		// allCount 3 returns false; a request of 0 always passes.
		int reduceCount = 0;
		for(int i=0;i<typeIsUse.Count;i++){
			if(!typeIsUse[i]){reduceCount++;}
		}
		
		if(reduceCount < allCount){
			return false;
		}	
		GunshipGameLogShow.Instance.GameShowUpdate();
		return true;
	}
	/*
	复制兵种
	*/
	public void copyList(AI_ArrayList grounpAIList){	

		// Appends units in category order ship, plane, tank, person, building, subtype by subtype.
		// reduceMember walks flat indexes in this same order, so changing one means changing the
		// other. The target list is appended to, not cleared.
		for(int i=0;i<shipAIList.Count;i++){
			grounpAIList.AddRange(shipAIList[i].list);
		}

		for(int i=0;i<planeAIList.Count;i++){
			grounpAIList.AddRange(planeAIList[i].list);
		}
		
		for(int i=0;i<tankAIList.Count;i++){
			grounpAIList.AddRange(tankAIList[i].list);
		}

		for(int i=0;i<personAIList.Count;i++){
			grounpAIList.AddRange(personAIList[i].list);
		}		

		for(int i=0;i<buildingAIList.Count;i++){
			grounpAIList.AddRange(buildingAIList[i].list);
		}	
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	/// <summary>
	/// Builds the pools from a MEMBER's counts. For subtype i of each category, it clones base
	/// prefab i that many times under AIParent and adds the category's AI component. It then calls
	/// init with the unit's slot j and subtype i, records the unit as free and deactivates it.
	/// Subtype lists are appended, so the category lists must start empty (see reset) for list
	/// index i to match subtype i.
	/// </summary>
	public void createLevel(MEMBER member,AI_ArrayList enemyBaseAIList){
		for(int i=0;i<member.shipEveryListCount.Count;i++){
			// tLIST_AI starts empty, so list[j] on the init line is always the component added
			// just before it.
			LIST_AI tLIST_AI = new LIST_AI();	
			LIST_AI_IS_USE tLIST_AI_IS_USE = new LIST_AI_IS_USE();

			GameObject baseAI = shipBaseList[i];
			for(int j=0;j<member.shipEveryListCount[i];j++){
				GameObject unitGo = Instantiate(baseAI) as GameObject;
				unitGo.transform.parent = AIParent;
				tLIST_AI.list.Add(unitGo.AddComponent<Ship_AI>());
				tLIST_AI.list[j].init(controler,j,i);
				tLIST_AI_IS_USE.list.Add(false);
				// Each clone is deactivated right after init, so the pool starts out inactive.
				unitGo.SetActiveRecursively(false);
			}

			shipAIList.Add(tLIST_AI);
			shipIsUseList.Add(tLIST_AI_IS_USE);
		}

		for(int i=0;i<member.tankEveryListCount.Count;i++){
			LIST_AI tLIST_AI = new LIST_AI();
			LIST_AI_IS_USE tLIST_AI_IS_USE = new LIST_AI_IS_USE();
			
			GameObject baseAI = tankBaseList[i];
			for(int j=0;j<member.tankEveryListCount[i];j++){
				GameObject unitGo = Instantiate(baseAI) as GameObject;
				unitGo.transform.parent = AIParent;
				tLIST_AI.list.Add(unitGo.AddComponent<Tank_AI>());
				tLIST_AI.list[j].init(controler,j,i);
				tLIST_AI_IS_USE.list.Add(false);
				unitGo.SetActiveRecursively(false);
			}
			
			tankAIList.Add(tLIST_AI);
			tankIsUseList.Add(tLIST_AI_IS_USE);
		}

		for(int i=0;i<member.planeEveryListCount.Count;i++){
			LIST_AI tLIST_AI = new LIST_AI();		
			LIST_AI_IS_USE tLIST_AI_IS_USE = new LIST_AI_IS_USE();
			
			GameObject baseAI = planeBaseList[i];
			for(int j=0;j<member.planeEveryListCount[i];j++){
				GameObject unitGo = Instantiate(baseAI) as GameObject;
				unitGo.transform.parent = AIParent;
				tLIST_AI.list.Add(unitGo.AddComponent<Warplane_AI>());
				
				//AddComponent之后,如果想获得赋在obj上的组件,可以调用unitGo.GetComponent<组件名>
				unitGo.GetComponent<Warplane_AI>().commonInit();
				
				// Planes run commonInit on the new component before the shared init; the other
				// categories go straight to init.
				tLIST_AI.list[j].init(controler,j,i);
				tLIST_AI_IS_USE.list.Add(false);
				unitGo.SetActiveRecursively(false);
			}
			
			planeAIList.Add(tLIST_AI);
			planeIsUseList.Add(tLIST_AI_IS_USE);
		}

		for(int i=0;i<member.personEveryListCount.Count;i++){
			LIST_AI tLIST_AI = new LIST_AI();		
			LIST_AI_IS_USE tLIST_AI_IS_USE = new LIST_AI_IS_USE();
			
			GameObject baseAI = personBaseList[i];
			for(int j=0;j<member.personEveryListCount[i];j++){
				GameObject unitGo = Instantiate(baseAI) as GameObject;
				unitGo.transform.parent = AIParent;
				
				tLIST_AI.list.Add(unitGo.AddComponent<PersonOfEnemy_AI>());
				tLIST_AI.list[j].init(controler,j,i);
				tLIST_AI_IS_USE.list.Add(false);
				unitGo.SetActiveRecursively(false);
			}
			
			personAIList.Add(tLIST_AI);
			personIsUseList.Add(tLIST_AI_IS_USE);
		}	
		
		for(int i=0;i<member.buildingEveryListCount.Count;i++){
			LIST_AI tLIST_AI = new LIST_AI();		
			LIST_AI_IS_USE tLIST_AI_IS_USE = new LIST_AI_IS_USE();
			
			GameObject baseAI = buildingBaseList[i];
			for(int j=0;j<member.buildingEveryListCount[i];j++){
				GameObject unitGo = Instantiate(baseAI) as GameObject;
				unitGo.transform.parent = AIParent;
				
				tLIST_AI.list.Add(unitGo.AddComponent<Building_AI>());
				tLIST_AI.list[j].init(controler,j,i);
				tLIST_AI_IS_USE.list.Add(false);
				unitGo.SetActiveRecursively(false);
			}
			
			buildingAIList.Add(tLIST_AI);
			buildingIsUseList.Add(tLIST_AI_IS_USE);
		}		

		// Gathers every new unit into the caller's flat list in copyList order, then deactivates
		// each entry of that list, including any it already held.
		copyList(enemyBaseAIList);
		
		for(int k=0;k<enemyBaseAIList.Count;k++){
			enemyBaseAIList[k].gameObject.SetActiveRecursively(false);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	/// <summary>
	/// Hands free units to the group. For each subtype, it takes as many units as the group's
	/// MEMBER count asks for and appends them to the matching subtype list of the group's own
	/// listAI. That listAI must already have an entry per subtype, as initAIList can provide. Only
	/// a prior true result from checkCanFlushAI ensures every request is fully met.
	/// </summary>
	public void flushAI(Group_AI grounpAI){
		
		for(int i=0;i<grounpAI.myGroup.grounpMember.personEveryListCount.Count;i++){
			flushTypeAI(personIsUseList[i].list,personAIList[i].list,grounpAI.myGroup.grounpMember.personEveryListCount[i],grounpAI.listAI.personAIList[i].list);
		}

		for(int i=0;i<grounpAI.myGroup.grounpMember.planeEveryListCount.Count;i++){		
			flushTypeAI(planeIsUseList[i].list,planeAIList[i].list,grounpAI.myGroup.grounpMember.planeEveryListCount[i],grounpAI.listAI.planeAIList[i].list);
		}

		for(int i=0;i<grounpAI.myGroup.grounpMember.shipEveryListCount.Count;i++){
			flushTypeAI(shipIsUseList[i].list,shipAIList[i].list,grounpAI.myGroup.grounpMember.shipEveryListCount[i],grounpAI.listAI.shipAIList[i].list);
		}

		for(int i=0;i<grounpAI.myGroup.grounpMember.tankEveryListCount.Count;i++){
			flushTypeAI(tankIsUseList[i].list,tankAIList[i].list,grounpAI.myGroup.grounpMember.tankEveryListCount[i],grounpAI.listAI.tankAIList[i].list);
		}

		for(int i=0;i<grounpAI.myGroup.grounpMember.buildingEveryListCount.Count;i++){
			flushTypeAI(buildingIsUseList[i].list,buildingAIList[i].list,grounpAI.myGroup.grounpMember.buildingEveryListCount[i],grounpAI.listAI.buildingAIList[i].list);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// For each requested unit, scans from the start for the first false flag, appends that unit
	/// and sets its flag, so units go out lowest slot first. When free units run out, the remaining
	/// passes find nothing and the group just gets fewer. For example, flags [true,false,false]
	/// with allCount 2 hand over slots 1 and 2 and leave all flags true.
	/// </summary>
	private void flushTypeAI(List<bool> typeIsUse,AI_ArrayList typeBaseAI,int allCount,AI_ArrayList grounpBaseAIList){		

		for(int i=0;i<allCount;i++){
			for(int j=0;j<typeIsUse.Count;j++){
				if(!typeIsUse[j]){
					grounpBaseAIList.Add(typeBaseAI[j]);
					typeIsUse[j] = true;
					break;
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	/// <summary>
	/// Counts every pooled plane across subtypes, in use or not, since it sums list lengths.
	/// </summary>
	public int getPlaneCount(){
		int allPlaneCount = 0;
		for(int i=0;i<planeAIList.Count;i++){
			allPlaneCount += planeAIList[i].list.Count;
		}
		
		GunshipGameLogShow.Instance.GameShowUpdate();
		return allPlaneCount;
	}
	
	/// <summary>
	/// Returns the first plane subtype whose list still holds units, or -1 when every plane list is
	/// empty or there are none.
	/// </summary>
	public int getReducePlaneType(){		
		for(int i=0;i<planeAIList.Count;i++){
			if(planeAIList[i].list.Count>0){			
				return i;
			}
		}	
		GunshipGameLogShow.Instance.FuncShowLogic();
		return -1;
	}
	
	public int getShipCount(){
		int allShipCount = 0;
		for(int i=0;i<shipAIList.Count;i++){
			allShipCount += shipAIList[i].list.Count;
		}	
		GunshipGameLogShow.Instance.GameShowUpdate();
		return allShipCount;
	}
	/// <summary>
	/// Replaces the list's contents with count empty LIST_AI entries. This gives a list a slot per
	/// subtype before code such as flushAI indexes it.
	/// </summary>
	public void initAIList(List<LIST_AI> list,int count){
		list.Clear();
			for(int j=0;j<count;j++){
				LIST_AI tLIST_AI = new LIST_AI();
				list.Add(tLIST_AI);
			}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	/// <summary>
	/// Resets a MEMBER to all-zero counts with fixed subtype sizes: 3 person, 3 plane, 4 ship, 6
	/// tank and 10 building. These sizes match the loop bounds and GlobalDefineData arrays used in
	/// postionInit and setMember, so they must change together.
	/// </summary>
	public void initMember(MEMBER member){
//		人员,飞机,船,坦克,防卫塔
		
		member.personEveryListCount.Clear();
		member.planeEveryListCount.Clear();
		member.shipEveryListCount.Clear();
		member.tankEveryListCount.Clear();
		member.buildingEveryListCount.Clear();

		for(int i=0;i<3;i++){
			member.personEveryListCount.Add(0);
		}
		
		for(int i=0;i<3;i++){
			member.planeEveryListCount.Add(0);
		}
		
		for(int i=0;i<4;i++){
			member.shipEveryListCount.Add(0);
		}
		
		for(int i=0;i<6;i++){
			member.tankEveryListCount.Add(0);
		}
		
		for(int i=0;i<10;i++){
			member.buildingEveryListCount.Add(0);
		}		
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	/// <summary>
	/// Moves pooled units onto the marker children of loadGrounpMessage. A fresh zeroed MEMBER
	/// serves as a per-subtype cursor: each matching marker takes the next unused slot of its
	/// subtype's pool and then advances the count. Each pool list must therefore hold at least as
	/// many units as there are markers of its subtype.
	/// </summary>
	public void postionInit(GameObject loadGrounpMessage){
		
		MEMBER member = new MEMBER();//初始化的时候重新建立兵种列表,保证不会出现有兵种而会造成程序崩溃
		initMember(member);		
	
		bool hasShip = false;
		int loadStage = 0;
		// Only the last child whose name contains "ship" decides loadStage. It is read from the
		// fifth character of that name through parseStrToInt, so such a name must be at least five
		// characters long or Substring throws.
		for(int k=0;k<loadGrounpMessage.transform.childCount;k++){
			if(loadGrounpMessage.transform.GetChild(k).name.Contains("ship")){	
				hasShip = true;			
				loadStage = All_Powerful_Func.parseStrToInt(loadGrounpMessage.transform.GetChild(k).name.Substring(4,1));			
			}
		}
		
		// A child is tested against every category. The break only ends the subtype scan inside
		// one category, so a name matching entries in two categories places a unit in each. Within
		// a category, the first matching array entry wins.
		for(int k=0;k<loadGrounpMessage.transform.childCount;k++){
			
			for(int i=0;i<3;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.PERSON_ARRAY[i])){
					// With a ship present, persons keep the marker's exact position; without one,
					// their height comes from setPositionY.
					if(hasShip){//有军舰
						personAIList[i].list[member.personEveryListCount[i]].transform.position 
							= loadGrounpMessage.transform.GetChild(k).position;
						
						personAIList[i].list[member.personEveryListCount[i]].transform.rotation 
							= loadGrounpMessage.transform.GetChild(k).rotation;
						
						personAIList[i].list[member.personEveryListCount[i]].name
							= loadGrounpMessage.transform.GetChild(k).name;
						
						member.personEveryListCount[i]++;
					}else{
					
						float height = All_Powerful_Func.setPositionY(loadGrounpMessage.transform.GetChild(k).position);
						personAIList[i].list[member.personEveryListCount[i]].transform.position
							= new Vector3( loadGrounpMessage.transform.GetChild(k).position.x
						              ,height
						              , loadGrounpMessage.transform.GetChild(k).position.z );
						
						personAIList[i].list[member.personEveryListCount[i]].transform.rotation 
							= loadGrounpMessage.transform.GetChild(k).rotation;
						
						personAIList[i].list[member.personEveryListCount[i]].name
							= loadGrounpMessage.transform.GetChild(k).name;		
						
						member.personEveryListCount[i]++;			
					}
					break;
				}
			}
			
			for(int i=0;i<4;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.SHIP_ARRAY[i])){

					// Ships take their height from setPositionY and their rotation from the
					// marker.
					float height = All_Powerful_Func.setPositionY(loadGrounpMessage.transform.GetChild(k).position);
					shipAIList[i].list[member.shipEveryListCount[i]].transform.position
						= new Vector3( loadGrounpMessage.transform.GetChild(k).position.x
					              ,height
					              , loadGrounpMessage.transform.GetChild(k).position.z );
					
					shipAIList[i].list[member.shipEveryListCount[i]].transform.rotation 
						= loadGrounpMessage.transform.GetChild(k).rotation;
					
					shipAIList[i].list[member.shipEveryListCount[i]].name
						= loadGrounpMessage.transform.GetChild(k).name;
					
					member.shipEveryListCount[i]++;
					break;
				}
			}	
			
			for(int i=0;i<6;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.TANK_ARRAY[i])){
					
					float height = All_Powerful_Func.setPositionY(loadGrounpMessage.transform.GetChild(k).position);
					tankAIList[i].list[member.tankEveryListCount[i]].transform.position
						= new Vector3( loadGrounpMessage.transform.GetChild(k).position.x
					              ,height
					              , loadGrounpMessage.transform.GetChild(k).position.z );
					
					// Tanks ignore the marker's rotation and are set to identity.
					tankAIList[i].list[member.tankEveryListCount[i]].transform.rotation 
						= Quaternion.identity;
					
					tankAIList[i].list[member.tankEveryListCount[i]].name
						= loadGrounpMessage.transform.GetChild(k).name;
					
					member.tankEveryListCount[i]++;			
					break;
				}
			}
			
			for(int i=0;i<3;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.PLANE_ARRAY[i])){
					// Plane placement has three cases. With a ship, planes get ground height plus
					// a stage offset and identity rotation. Without a ship on level 101 or above,
					// they get ground height and identity rotation. Otherwise they keep the
					// marker's exact position and rotation.
					if(hasShip){
						float height = All_Powerful_Func.setPositionY(loadGrounpMessage.transform.GetChild(k).position);
						float extraHeight = 0;
						
						// For example, loadStage 3 lifts planes 28 units above the height from
						// setPositionY, stage 2 lifts them 15, and any other stage adds nothing.
						switch(loadStage){//据船的高度设置飞机的高度
							case 3: extraHeight = 28;break;
							case 2: extraHeight = 15;break;
							default:break;
						}
						
						planeAIList[i].list[member.planeEveryListCount[i]].transform.position
							= new Vector3( loadGrounpMessage.transform.GetChild(k).position.x
					              , height + extraHeight
					              , loadGrounpMessage.transform.GetChild(k).position.z );
						
						planeAIList[i].list[member.planeEveryListCount[i]].transform.rotation 
							= Quaternion.identity;
						
						planeAIList[i].list[member.planeEveryListCount[i]].name
							= loadGrounpMessage.transform.GetChild(k).name;			
						
						member.planeEveryListCount[i]++;
					}else if(GunshipGameData.level >= 101){
						float height = All_Powerful_Func.setPositionY(loadGrounpMessage.transform.GetChild(k).position);
						
						planeAIList[i].list[member.planeEveryListCount[i]].transform.position
							= new Vector3( loadGrounpMessage.transform.GetChild(k).position.x
					              , height
					              , loadGrounpMessage.transform.GetChild(k).position.z );
						
						planeAIList[i].list[member.planeEveryListCount[i]].transform.rotation 
							= Quaternion.identity;
						
						planeAIList[i].list[member.planeEveryListCount[i]].name
							= loadGrounpMessage.transform.GetChild(k).name;			
						
						member.planeEveryListCount[i]++;				
					}else{
						planeAIList[i].list[member.planeEveryListCount[i]].transform.position 
							= loadGrounpMessage.transform.GetChild(k).position;
						
						planeAIList[i].list[member.planeEveryListCount[i]].transform.rotation 
							= loadGrounpMessage.transform.GetChild(k).rotation;
						
						planeAIList[i].list[member.planeEveryListCount[i]].name
							= loadGrounpMessage.transform.GetChild(k).name;			
						
						member.planeEveryListCount[i]++;
					}
					break;
				}
			}

			for(int i=0;i<10;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.BUILDING_ARRAY[i])){

					// Buildings take their height from setPositionY but keep the marker's
					// rotation.
					float height = All_Powerful_Func.setPositionY(loadGrounpMessage.transform.GetChild(k).position);
					buildingAIList[i].list[member.buildingEveryListCount[i]].transform.position
						= new Vector3( loadGrounpMessage.transform.GetChild(k).position.x
					              ,height
					              , loadGrounpMessage.transform.GetChild(k).position.z );
					
					buildingAIList[i].list[member.buildingEveryListCount[i]].transform.rotation 
						= loadGrounpMessage.transform.GetChild(k).rotation;
					
					buildingAIList[i].list[member.buildingEveryListCount[i]].name
						= loadGrounpMessage.transform.GetChild(k).name;
					
					member.buildingEveryListCount[i]++;
					break;
				}
			}			
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	/// <summary>
	/// Removes one unit given its index in the flat order copyList builds. tAlljorgehCount is the
	/// running end of the current subtype's range and tReducejorgehCount is its start. Index minus
	/// start is the slot inside that subtype list, and that subtype's count in grounpMember drops
	/// by one.
	/// </summary>
	public void reduceMember(int index,MEMBER grounpMember){
					
		int tAlljorgehCount = 0;
		int tReducejorgehCount = 0;
		
		// Example: ship counts [2,1,0,0], plane counts [3,0,0] and index 4. Ships end at 3, so
		// plane subtype 0 spans 3 to 5, and slot 4-3=1 is removed from planeAIList[0]. An index
		// past the total matches nothing and removes nothing.
		for(int i=0;i<grounpMember.shipEveryListCount.Count;i++){
			tAlljorgehCount += grounpMember.shipEveryListCount[i];
			if(index < tAlljorgehCount){
				grounpMember.shipEveryListCount[i]--;
				shipAIList[i].list.RemoveAt(index-tReducejorgehCount);
				return;
			}else{
				tReducejorgehCount += grounpMember.shipEveryListCount[i];
			}
		}
		
		for(int i=0;i<grounpMember.planeEveryListCount.Count;i++){
			tAlljorgehCount += grounpMember.planeEveryListCount[i];
			if(index < tAlljorgehCount){
				grounpMember.planeEveryListCount[i]--;
				planeAIList[i].list.RemoveAt(index-tReducejorgehCount);
				return;
			}else{
				tReducejorgehCount += grounpMember.planeEveryListCount[i];
			}
		}
		
		for(int i=0;i<grounpMember.tankEveryListCount.Count;i++){
			tAlljorgehCount += grounpMember.tankEveryListCount[i];
			if(index < tAlljorgehCount){
				grounpMember.tankEveryListCount[i]--;
				tankAIList[i].list.RemoveAt(index-tReducejorgehCount);
				return;
			}else{
				tReducejorgehCount += grounpMember.tankEveryListCount[i];
			}
		}
		
		for(int i=0;i<grounpMember.personEveryListCount.Count;i++){
			tAlljorgehCount += grounpMember.personEveryListCount[i];
			if(index < tAlljorgehCount){
				grounpMember.personEveryListCount[i]--;
				personAIList[i].list.RemoveAt(index-tReducejorgehCount);
				return;
			}else{
				tReducejorgehCount += grounpMember.personEveryListCount[i];
			}
		}
		
		for(int i=0;i<grounpMember.buildingEveryListCount.Count;i++){
			tAlljorgehCount += grounpMember.buildingEveryListCount[i];
			if(index < tAlljorgehCount){
				grounpMember.buildingEveryListCount[i]--;
				buildingAIList[i].list.RemoveAt(index-tReducejorgehCount);
				return;
			}else{
				tReducejorgehCount += grounpMember.buildingEveryListCount[i];
			}
		}		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Empties the AI and is-use lists of every category; each loop clears on its first pass and
	/// does nothing for a list already empty. The base prefab lists stay, and no instantiated
	/// GameObject is destroyed here.
	/// </summary>
	public void reset(){
		for(int i=0;i<tankAIList.Count;i++){
			tankAIList.Clear();
		}
		for(int i=0;i<shipAIList.Count;i++){
			shipAIList.Clear();
		}
		for(int i=0;i<planeAIList.Count;i++){
			planeAIList.Clear();
		}
		for(int i=0;i<personAIList.Count;i++){
			personAIList.Clear();
		}
		for(int i=0;i<buildingAIList.Count;i++){
			buildingAIList.Clear();
		}
		tankIsUseList.Clear();
		shipIsUseList.Clear();
		planeIsUseList.Clear();
		personIsUseList.Clear();
		buildingIsUseList.Clear();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	/// <summary>
	/// Counts markers by subtype, adding to grounpMember's current counts, which must already be
	/// sized as initMember does. As in postionInit, a name matching several categories is counted
	/// in each.
	/// </summary>
	public void setMember(MEMBER grounpMember,GameObject loadGrounpMessage){
		
		for(int k=0;k<loadGrounpMessage.transform.childCount;k++){
			
			for(int i=0;i<3;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.PERSON_ARRAY[i])){
					grounpMember.personEveryListCount[i]++;
					break;
				}
			}
			
			for(int i=0;i<3;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.PLANE_ARRAY[i])){
					grounpMember.planeEveryListCount[i]++;
					break;
				}
			}
			
			for(int i=0;i<4;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.SHIP_ARRAY[i])){					
					grounpMember.shipEveryListCount[i]++;
					break;
				}
			}	
			
			for(int i=0;i<6;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.TANK_ARRAY[i])){
					grounpMember.tankEveryListCount[i]++;		
					break;
				}
			}
			
			for(int i=0;i<10;i++){
				if(loadGrounpMessage.transform.GetChild(k).name.Contains(GlobalDefineData.BUILDING_ARRAY[i])){
					grounpMember.buildingEveryListCount[i]++;	
					break;
				}
			}
			
			// Strips every child from the marker. DestroyImmediate removes child 0 at once, so the
			// loop ends when childCount reaches zero.
			while(loadGrounpMessage.transform.GetChild(k).childCount>0){
				DestroyImmediate(loadGrounpMessage.transform.GetChild(k).GetChild(0).gameObject);
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	/// <summary>
	/// Holds one subtype's units. Serializable lets Unity show and save these nested lists in the
	/// Inspector.
	/// </summary>
	[System.Serializable]
	public class LIST_AI{
		public AI_ArrayList list = new AI_ArrayList();
	}
	
	/// <summary>
	/// Holds one subtype's in-use flags, one per unit in the matching LIST_AI.
	/// </summary>
	[System.Serializable]
	public class LIST_AI_IS_USE{
		public List<bool> list = new List<bool>();
	}	
	/// <summary>
	/// Number of units per subtype for each category. Index i in each list lines up with base list
	/// i and subtype list i of the pools.
	/// </summary>
	[System.Serializable]
	public class MEMBER{
		public List<int> tankEveryListCount = new List<int>();
		public List<int> shipEveryListCount = new List<int>();
		public List<int> planeEveryListCount = new List<int>();
		public List<int> personEveryListCount = new List<int>();
		public List<int> buildingEveryListCount = new List<int>();
	}

}
