using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 死亡单位: a member leaves its squad here when it dies. A unit the player shot down may drop
/// its pickup (dropPickUpIndex of the type table) with dropPickUpRate percent.
/// </summary>
public class SO_DiedAI : MonoBehaviour {
	public List<Base_AI> diedAIList = new List<Base_AI>();

	public void addToList(Base_AI baseAI){
		diedAIList.Add(baseAI);
		if (baseAI.isPlayerShot){
			AI_StyleCvsReader.TypeDetail detail = AI_StyleCvsReader.instance.getTypeDetail(baseAI.aiTypeIndex);
			if (detail != null && Random.Range(0,100) < detail.dropPickUpRate){
				SO_PickUp.instance.initDrop(baseAI.gameObject, detail.dropPickUpIndex);
			}
		}
	}

	public void reset(){
		diedAIList.Clear();
	}
}
