/*
 * Collects friendly group definitions and spawns one Group_AI per definition. setGrounpData
 * appends a movement record and a fight record to two parallel lists at the same index. initGrounp
 * then clones grounpAIObj for each index when GunshipGameData.isGounpMake is set. The stored
 * definitions are kept, so reset can destroy the live groups and rebuild them from the same data.
 * Awake stores the component in the static instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class Friendly_AI : MonoBehaviour {

	public SO_Controler controler;
	
	public Group_AI grounpAIObj;
	
	public List<Group_AI> grounpAIList = new List<Group_AI>();
	
	/// <summary>
	/// Parallel to grounpFightDataList: entry i of each list describes the same group, so they must
	/// only grow together.
	/// </summary>
	List<Group_AI.GROUNP> grounpDataList = new List<Group_AI.GROUNP>();
	
	List<Group_AI.GROUNP_FIGHT> grounpFightDataList = new List<Group_AI.GROUNP_FIGHT>();
	
	public static Friendly_AI instance;

	void Awake(){
		instance = this;
	}
	
	public void setGrounpData(int grounpIndex, int mapIndex, float grounpDirection, float speed, float attackDis, float defenceDistance, float flushTime, float waitAvoidRate, float attackAvoidRate, int flushDueToMission, int memberCount, List<string> memberList){
		Group_AI.GROUNP myGrounp = new Group_AI.GROUNP();
		myGrounp.index = grounpIndex;
		myGrounp.produceTime = flushTime;
		myGrounp.mapIndex = mapIndex;
		myGrounp.speed = speed;
		myGrounp.directionAngle = grounpDirection;
		// The group's own number goes in index, while grounpIndex is set to 1 for every friendly
		// group.
		myGrounp.grounpIndex = 1;
		myGrounp.grounpMemberDetail = memberList;
		myGrounp.waitAvoidRate = waitAvoidRate;
		myGrounp.attackAvoidRate = attackAvoidRate;
		myGrounp.flushMission = flushDueToMission;
		
		Group_AI.GROUNP_FIGHT myGrounpFight = new Group_AI.GROUNP_FIGHT();
		StateAI stateAIScript = new StateAI();
		myGrounpFight.stateAI = stateAIScript;
		myGrounpFight.attackDistance = attackDis;
		myGrounpFight.prepareDistance = defenceDistance;
		
		// Each call adds a new group, so repeating a call adds a duplicate.
		grounpDataList.Add(myGrounp);
		grounpFightDataList.Add(myGrounpFight);
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void initGrounp()
	{
		if(GunshipGameData.isGounpMake)
		{
			for(int lp=0; lp<grounpDataList.Count; lp++)
			{
				Group_AI grounpAIScript = Instantiate(grounpAIObj) as Group_AI;
				grounpAIScript.myGroup = grounpDataList[lp];//将层的数据传给队
				grounpAIScript.myGroupFight = grounpFightDataList[lp];
				grounpAIScript.groupListIndex = lp;
				// The fight state is reset before startGame(true) so each spawn begins from a
				// fresh state.
				grounpAIScript.myGroupFight.stateAI.reset();
				
				grounpAIScript.startGame(true);
				
				grounpAIList.Add(grounpAIScript);
			}
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void setGrounpFlushed(){
		for(int lp=0; lp<grounpAIList.Count; lp++){
			grounpAIList[lp].setBlushStart();
		}
	}
	
	public void init () {
		initGrounp();
	}
	
	public void reset(){
		// Iterates over an array snapshot. Each group is removed from the display and cleared
		// before its GameObject is destroyed, and the list is emptied afterward.
		Group_AI[] tempGroupAIList = grounpAIList.ToArray();
		for(int lp = 0; lp < tempGroupAIList.Length; lp++){
			controler.so_grounpStateDisplay.deleteGrounp(tempGroupAIList[lp]);
			
			tempGroupAIList[lp].clearAll();
			
			DestroyImmediate(tempGroupAIList[lp].gameObject);
		}
		
		grounpAIList.Clear();
		initGrounp();
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void targetLineShow(){

	}

}
