using UnityEngine;

/// <summary>
/// 一个目标地点. The player reaches it by staying within SO_AimPlace.reachDistance of it (on the
/// ground plane) for the time its TARGET_PLACE task gives; UI_Play shows the stay as a progress
/// bar. Reaching it records its id once in the task data, hides it and checks the tasks. The
/// task prefab turns it on again for a new round.
/// </summary>
public class AimPlaceUnit : MonoBehaviour
{
	public int index;
	GameObject radarObj;
	float stayTime;

	public void initRadar()
	{
		radarObj = UI_Radiu.instance.getTargetPlace();
		radarObj.name = gameObject.name + "_radar";
		radarObj.active = false;
	}

	public void setRadar(Vector3 localPos)
	{
		radarObj.active = true;
		radarObj.transform.localPosition = localPos + new Vector3(0f, 0f, -1f);
		radarObj.transform.rotation = Quaternion.identity;
	}

	//需要停留的时间: 含这个地点的第一个任务的时间
	float getNeedTime()
	{
		for (int i = 0; i < SO_Task.instance.targetPlaceTaskList.Count; i++)
		{
			if (SO_Task.instance.targetPlaceTaskList[i].placeId.Contains(index))
			{
				return SO_Task.instance.targetPlaceTaskList[i].time;
			}
		}
		return 0;
	}

	void OnEnable()
	{
		stayTime = 0;
	}

	void OnDisable()
	{
		if (radarObj != null)
		{
			radarObj.active = false;
		}
	}

	void Update()
	{
		if (!GunshipGameData.isGameStart || GunshipGameData.isGamePause || GunshipGameData.isGameEnd) return;
		Vector3 offset = SO_Plane.instance.planeSelf.transform.position - transform.position;
		float reachDistance = SO_AimPlace.instance.reachDistance;
		if (offset.x * offset.x + offset.z * offset.z > reachDistance * reachDistance)
		{
			// Leaving the place starts the stay again.
			if (stayTime > 0)
			{
				stayTime = 0;
				UI_Play.instance.hideAimPlaceProgress();
			}
			return;
		}
		stayTime += Time.deltaTime;
		float needTime = getNeedTime();
		if (stayTime < needTime)
		{
			UI_Play.instance.updateTargetPlaceProgress(stayTime / needTime);
			return;
		}
		UI_Play.instance.hideAimPlaceProgress();
		if (!SO_Task.instance.taskAllData.reachTargetPlaceList.Contains(index))
		{
			SO_Task.instance.taskAllData.reachTargetPlaceList.Add(index);
		}
		gameObject.SetActiveRecursively(false);
		SO_Task.instance.checkTask();
	}
}
