using UnityEngine;

/// <summary>
/// 可拾取物: a drop from a destroyed enemy or a mission pickup of the level's task prefab. The
/// player's plane picks it up by flying within PICK_UP_DISTANCE of it. A mission group (isBase
/// false) holds its pickups as children and stands for them on the radar while any is left.
/// A picked-up object is only deactivated: SO_PickUp.reset destroys the drops, and the task
/// prefab turns its pickups on again for a new round.
/// </summary>
public class Picker : MonoBehaviour
{
	// The values are the COLLECT task's parOne in the task table.
	public enum TYPE { coin, resumeHealth, resumeWeapon, oilBox, message, smallChip }

	public const float PICK_UP_DISTANCE = 40f;
	//掉落物升到空中的时间
	public const float MOVE_UP_TIME = 1f;

	public TYPE pickUpType;
	//true: 单个可拾取物; false: 任务拾取物的组
	public bool isBase = true;
	//金币数 (掉落的金币)
	public int par1;

	GameObject radarObj;
	bool isMoveUp;
	float moveStartTime, moveStartY, moveGoalY;

	//掉落物从死亡位置升到飞机的高度
	public void startMoveUp(float height)
	{
		isMoveUp = true;
		moveStartTime = Time.time;
		moveStartY = transform.position.y;
		moveGoalY = height;
	}

	//显示的模型, 拾取检测通过模型的父节点找到 Picker
	public void initType(GameObject visualBase, TYPE type)
	{
		pickUpType = type;
		if (visualBase != null)
		{
			GameObject visual = Instantiate(visualBase) as GameObject;
			visual.transform.parent = transform;
			visual.transform.localPosition = Vector3.zero;
			visual.active = true;
		}
	}

	public void initRadar()
	{
		radarObj = UI_Radiu.instance.getPickupTarget(pickUpType);
		radarObj.name = gameObject.name + "_radar";
		radarObj.active = false;
	}

	//还有未拾取的 (组: 还有子拾取物) 才显示在雷达上
	public bool checkIsInRadar()
	{
		if (!gameObject.activeInHierarchy) return false;
		return isBase || findLeftPicker() != null;
	}

	//雷达上的位置: 组用第一个未拾取的子拾取物
	public Vector3 radarPos
	{
		get
		{
			Picker left = isBase ? this : findLeftPicker();
			return left == null ? transform.position : left.transform.position;
		}
	}

	public void setRadar(Vector3 localPos)
	{
		radarObj.active = true;
		radarObj.transform.localPosition = localPos + new Vector3(0f, 0f, -1f);
		radarObj.transform.rotation = Quaternion.identity;
	}

	public void outOfRadar()
	{
		if (radarObj != null)
		{
			radarObj.active = false;
		}
	}

	Picker findLeftPicker()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Picker child = transform.GetChild(i).GetComponent<Picker>();
			if (child != null && child.gameObject.activeSelf) return child;
		}
		return null;
	}

	void OnDisable()
	{
		outOfRadar();
	}

	void Update()
	{
		if (isMoveUp)
		{
			float percent = Mathf.Clamp01((Time.time - moveStartTime) / MOVE_UP_TIME);
			Vector3 pos = transform.position;
			transform.position = new Vector3(pos.x, Mathf.Lerp(moveStartY, moveGoalY, percent), pos.z);
			isMoveUp = percent < 1;
		}
		if (isBase && GunshipGameData.isGameStart && !GunshipGameData.isGamePause && !GunshipGameData.isGameEnd
			&& (SO_Plane.instance.planeSelf.transform.position - transform.position).sqrMagnitude <= PICK_UP_DISTANCE * PICK_UP_DISTANCE)
		{
			pickUp();
		}
	}

	/// <summary>
	/// 拾取. A coin drop pays par1 coins into the round's result; health and weapon packs refill;
	/// a mission pickup (in a mission group, or a dropped oil box or message listed as a mission
	/// target) counts into the task's shared collect counter and the tasks are checked.
	/// </summary>
	public void pickUp()
	{
		if (!gameObject.activeSelf) return;
		gameObject.SetActiveRecursively(false);
		if (pickUpType == TYPE.coin)
		{
			SO_Particle.instance.addCoin();
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.ADD_COIN);
			if (par1 > 0)
			{
				SO_Result.instance.pickUpItemCoinNum++;
				SO_Result.instance.pickUpItemCoinPrize += par1;
				UI_Play.instance.updateCalulateCoin(par1);
			}
		}
		else if (pickUpType == TYPE.resumeHealth)
		{
			UI_Health.instance.offerHealth(false);
			SO_Particle.instance.addHealth();
		}
		else if (pickUpType == TYPE.resumeWeapon)
		{
			UI_Play.instance.resmueWeapon();
		}
		bool isTask = SO_PickUp.instance.pickUpTaskObjList.Contains(this)
			|| (transform.parent != null && transform.parent.GetComponent<Picker>() != null);
		if (isTask)
		{
			SO_Task.instance.taskAllData.coinCount++;
			SO_Task.instance.checkTask();
		}
	}
}
