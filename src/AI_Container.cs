/*
 * Acts as a thin MonoBehaviour front for a List_AI: it forwards destroy and refresh calls, and
 * builds a level by having listAI fill one reused AI_ArrayList using enemyMember. reset empties
 * the ten category and in-use lists on listAI plus the level list, then rebuilds the level.
 */
using UnityEngine;

public class AI_Container : MonoBehaviour 
{
	public SO_Pool myPool;
	public List_AI listAI;
	
	private AI_ArrayList enemyBaseAIList = new AI_ArrayList();
	public List_AI.MEMBER enemyMember = new List_AI.MEMBER();

	public void AIDestory(int type, int index)
	{
		listAI.AIDestory(type, index);
	}
	
	public bool checkCanRenovateAI(Group_AI grounpAI)
	{
		return listAI.checkCanFlushAI(grounpAI);
	}
	
	public AI_ArrayList createLevel()
	{
		listAI.createLevel(enemyMember, enemyBaseAIList);
		return enemyBaseAIList;
	}
	
	public void renovateAI(Group_AI grounpAI)
	{
		listAI.flushAI(grounpAI);
	}
	
	public void reset()
	{
		listAI.planeAIList.Clear();
		listAI.shipAIList.Clear();
		listAI.personAIList.Clear();
		listAI.tankAIList.Clear();
		listAI.buildingAIList.Clear();
		listAI.planeIsUseList.Clear();
		listAI.shipIsUseList.Clear();
		listAI.personIsUseList.Clear();
		listAI.tankIsUseList.Clear();
		listAI.buildingIsUseList.Clear();
		enemyBaseAIList.Clear();
		createLevel();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
}
