using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 目标地点: the places a TARGET_PLACE task sends the player to. A task prefab's child named
/// "target" holds them as its children, each named by its place id (the ids of the task
/// table's parOne).
/// </summary>
public class SO_AimPlace : MonoBehaviour
{
	public static SO_AimPlace instance;
	//飞机与地点水平距离小于这个值时算在地点内
	public float reachDistance = 150f;
	public List<AimPlaceUnit> aimPlaceList = new List<AimPlaceUnit>();

	void Awake()
	{
		instance = this;
	}

	public void init(Transform target)
	{
		for (int i = 0; i < target.childCount; i++)
		{
			AimPlaceUnit place = target.GetChild(i).gameObject.AddComponent<AimPlaceUnit>();
			place.index = All_Powerful_Func.parseStrToInt(target.GetChild(i).name);
			place.initRadar();
			aimPlaceList.Add(place);
		}
	}
}
