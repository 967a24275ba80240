/*
 * Base of every unit a squad is made of. A pooled unit is set up once by its kind's init, then
 * brought to life by Group_AI.blush through live: its type id comes from its marker name
 * ("model|id"), its data from the AI style table (and the boss table), its health from that data.
 * Every frame Group_AI calls updateMessage: the unit measures the player, picks the nearest thing
 * to shoot at, sets its distance state against the squad's prepare and attack ranges, and the core
 * member drives the squad's StateAI. Hits arrive through explosion; at zero health the unit plays
 * its death, reports it and leaves the squad, and is switched off diedStayedTime later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class Base_AI : MonoBehaviour
{
	public enum SHOW_TYPE { person, tank, plane, ship, box, house, arrowHouse, station }

	/// <summary>
	/// Where the unit's target stands: beyond the prepare range, inside it, or inside the attack range.
	/// </summary>
	public enum DISTANCE_STATE { wait, prepare, attack }

	/// <summary>
	/// Fighting data of one unit, from its AI style row; bosses also carry four weapon stages.
	/// </summary>
	[Serializable]
	public class AI_DATA
	{
		public bool isBoss;
		public float attack;
		public float attackRange;
		public float shotIntervalTime;
		public float fireRate;//打玩家的开火几率,百分比
		public float fireTargetRate;//打AI目标的开火几率,百分比
		public int weaponType;//0子弹 1导弹 2炮弹 3跟踪导弹
		public float weaponSpeed;
		public int allRowCount;//一次连射的发数
		public float rowIntervalTime;
		public float[] attackCount;
		public BossOfEnemyCvsReader.WeaponDetail[] weaponDetail;
		public float[] healthStage;
		public int detailWeaponIndex;

		public AI_DATA(AI_StyleCvsReader.TypeDetail detail)
		{
			isBoss = detail.isBoss;
			attack = detail.attack;
			attackRange = detail.attackRange;
			shotIntervalTime = detail.attackInterval;
			fireRate = detail.fireRate;
			fireTargetRate = detail.fireTargetRate;
			weaponType = detail.weaponIndex;
			weaponSpeed = detail.weaponSpeed;
			allRowCount = detail.allRowCount;
			rowIntervalTime = detail.rowIntervalTime;
			if (isBoss)
			{
				attackCount = detail.bossDetail.attackCount;
				weaponDetail = detail.bossDetail.weaponDetail;
				healthStage = detail.bossDetail.healthStage;
			}
		}
	}

	public SO_Controler controler;
	public int poolIndex;
	public SHOW_TYPE showType;
	/// <summary>
	/// Kind code from AI_Style (people 0-2, tanks 10-15, planes 20-22, ships 30-33, buildings 40-49).
	/// </summary>
	public int type;
	/// <summary>
	/// Row id in the AI style table, read from the marker name in live.
	/// </summary>
	public int aiTypeIndex;
	public AI_DATA AIData;

	public Group_AI grounp_AI;
	public int grounpIndex;
	public bool isCore;
	public bool isDispath;
	public bool isDied;
	public bool isPlayerShot;
	public DISTANCE_STATE distanceState;

	public float allHealth;
	public float nowHealth;
	public float minHealthPercent = 0.8f;
	public float minHealthPixel;
	public float maxHealthPixel;
	public float baseMinHealthPixel = 0.1f;
	public float baseMaxHealthPixel = 0.05f;
	public float addPowerPercent;
	public GameObject healthGui;
	public GameObject signAim;

	public float diedStayedTime = 3f;
	public float diedStartTime;
	public float rotateSpeed = 60f;

	public GameObject shotFromObj;
	public GameObject shotAimObj;
	public float shootTime;
	/// <summary>
	/// Squared distance to the player's plane.
	/// </summary>
	public float distanceToPlane;
	/// <summary>
	/// Viewport position of the unit in the battle camera.
	/// </summary>
	public Vector3 cameraView;

	// Escape, driven by Group_AI.escape and updateGroupEscape.
	public bool isMoving;
	public float moveStartTime;
	public float movingTime;
	public float movingSpeed;
	public Vector3 moveStartPosition;
	public int movingCount;
	public Vector3 oldMovingDirection;
	public Vector3 newMovingDirection;

	private float findAimTime;
	private float attackDelayTime = -1f;
	private int rowLeft;
	private float rowTime;
	private Vector3 lastPosition;
	private Vector3 moveDirection;

	#region 各兵种实现
	public abstract void init(SO_Controler controler, int poolIndex, int typeIndex);
	/// <summary>
	/// Runs when a pooled unit comes alive.
	/// </summary>
	public abstract void liveInit();
	/// <summary>
	/// Runs when a dead unit is put away, and before the pool destroys it.
	/// </summary>
	public abstract void haveDied();
	public abstract void diedAnimation();
	public abstract bool checkIsVisiable();
	/// <summary>
	/// Turns toward qua; true once facing it.
	/// </summary>
	public abstract bool rotate(Quaternion qua);
	/// <summary>
	/// Points the weapon at qua at once.
	/// </summary>
	public abstract void rotateRightNow(Quaternion qua);
	public abstract void move();
	public abstract void stop();
	/// <summary>
	/// Runs after nowHealth has dropped.
	/// </summary>
	public abstract void reduceHealth();
	#endregion

	/// <summary>
	/// Set-up every kind shares: the muzzle child, the hidden health bar and its sizes.
	/// </summary>
	public virtual void commonInit()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).name.Contains("shotPosition"))
			{
				shotFromObj = transform.GetChild(i).gameObject;
			}
		}
		if (healthGui == null)
		{
			healthGui = new GameObject("healthGui");
			healthGui.transform.parent = transform;
			healthGui.transform.localPosition = new Vector3(0f, 8f, 0f);
			healthGui.active = false;
		}
		minHealthPixel = baseMinHealthPixel;
		maxHealthPixel = baseMaxHealthPixel;
	}

	public void live(Group_AI g, int grounpIndex, bool isFriend)
	{
		grounp_AI = g;
		this.grounpIndex = grounpIndex;
		isDied = isPlayerShot = isCore = isDispath = isMoving = false;
		movingCount = rowLeft = 0;
		shotAimObj = null;
		shootTime = 0f;
		attackDelayTime = -1f;
		distanceState = DISTANCE_STATE.wait;
		// postionInit names each unit after its marker, "model|id".
		string[] parts = name.Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
		aiTypeIndex = All_Powerful_Func.parseStrToInt(parts[parts.Length - 1]);
		AI_StyleCvsReader.TypeDetail detail = AI_StyleCvsReader.instance.getTypeDetail(aiTypeIndex);
		AIData = new AI_DATA(detail);
		nowHealth = allHealth = detail.health;
		setBossWeapon();
		oldMovingDirection = transform.forward;
		lastPosition = transform.position;
		gameObject.SetActiveRecursively(true);
		healthGui.active = false;
		All_Powerful_Func.setLayer(gameObject, isFriend ? LayerColliderData.FRIENDLY_LAYER_NAME : LayerColliderData.ENEMY_LAYER_NAME);
		// A mission target carries a sign over it until it dies.
		if (checkIsAim())
		{
			signAim = new GameObject("signAim");
			signAim.transform.parent = transform;
			signAim.transform.localPosition = new Vector3(0f, 12f, 0f);
		}
		liveInit();
	}

	/// <summary>
	/// A boss, or a unit whose type a kill or protect task names.
	/// </summary>
	public bool checkIsAim()
	{
		if (AIData.isBoss || SO_Task.instance.protectAimTask.idList.Contains(aiTypeIndex))
		{
			return true;
		}
		for (int i = 0; i < SO_Task.instance.dieAimTaskList.Count; i++)
		{
			if (SO_Task.instance.dieAimTaskList[i].id == aiTypeIndex)
			{
				return true;
			}
		}
		return false;
	}

	public bool checkCanMoveAway()
	{
		return AI_Style.checkCanMoveAway(type);
	}

	public Quaternion nowRotateion()
	{
		return transform.rotation;
	}

	/// <summary>
	/// Blends from one rotation to another; t 0.5 lies halfway.
	/// </summary>
	public void rotate(Quaternion from, Quaternion to, float t)
	{
		transform.rotation = Quaternion.Slerp(from, to, t);
	}

	/// <summary>
	/// Turns the heading toward qua at speed, keeping the slope's pitch and roll. The heading reached
	/// becomes the base of the next escape.
	/// </summary>
	public void escapeRotate(Quaternion qua, float speed)
	{
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(transform.eulerAngles.x, qua.eulerAngles.y, transform.eulerAngles.z), speed * Time.deltaTime);
		oldMovingDirection = newMovingDirection;
	}

	/// <summary>
	/// True when the unit faces the way it last moved; a unit backing away gets its slope tilt
	/// mirrored by the path movers.
	/// </summary>
	public bool isRightDirection()
	{
		return transform.forward.x * moveDirection.x + transform.forward.z * moveDirection.z >= 0f;
	}

	public void updateMessage()
	{
		if (isDied)
		{
			return;
		}
		Vector3 position = transform.position;
		if (position != lastPosition)
		{
			moveDirection = position - lastPosition;
			lastPosition = position;
		}
		distanceToPlane = Vector3.SqrMagnitude(controler.so_plane.planeSelf.transform.position - position);
		if (SO_Camera.instance != null)
		{
			cameraView = SO_Camera.instance.myCamera.WorldToViewportPoint(position);
		}
		// Weaker devices look for a new target once a second, stronger ones every frame.
		if (shotAimObj == null || !shotAimObj.active || SO_MobileLayer.checkAIEveryFrameUpdate() || Time.time - findAimTime > 1f)
		{
			findAimTime = Time.time;
			findAim();
		}
		float aimDistance = shotAimObj == null ? float.MaxValue : Vector3.SqrMagnitude(shotAimObj.transform.position - position);
		Group_AI.GROUNP_FIGHT fight = grounp_AI.myGroupFight;
		if (aimDistance <= fight.attackDistance * fight.attackDistance)
		{
			distanceState = DISTANCE_STATE.attack;
		}
		else if (aimDistance <= fight.prepareDistance * fight.prepareDistance)
		{
			distanceState = DISTANCE_STATE.prepare;
		}
		else
		{
			distanceState = DISTANCE_STATE.wait;
		}
		if (attackDelayTime >= 0f && Time.time >= attackDelayTime)
		{
			attackDelayTime = -1f;
			updateAttack();
		}
		// The rest of a burst, one row each rowIntervalTime.
		if (rowLeft > 0 && Time.time - rowTime >= AIData.rowIntervalTime)
		{
			rowLeft--;
			rowTime = Time.time;
			shotOnce();
		}
		if (isCore && grounp_AI.isNormaly)
		{
			fight.stateAI.update();
		}
	}

	/// <summary>
	/// Enemies aim at the player's plane or the nearest friendly squad, friends at the nearest
	/// enemy squad; a squad counts by its core member.
	/// </summary>
	private void findAim()
	{
		GameObject aim = null;
		float aimDistance = float.MaxValue;
		List<Group_AI> groups = null;
		if (grounp_AI.isFriend)
		{
			groups = Hostile_AI.instance.grounpAIList;
		}
		else
		{
			aim = controler.so_plane.planeSelf;
			aimDistance = distanceToPlane;
			if (Friendly_AI.instance != null)
			{
				groups = Friendly_AI.instance.grounpAIList;
			}
		}
		for (int i = 0; groups != null && i < groups.Count; i++)
		{
			if (groups[i].isBlush && !groups[i].groupIsDied && groups[i].groupAIList.Count > 0)
			{
				float distance = Vector3.SqrMagnitude(groups[i].coreAI.transform.position - transform.position);
				if (distance < aimDistance)
				{
					aimDistance = distance;
					aim = groups[i].coreAI.gameObject;
				}
			}
		}
		shotAimObj = aim;
	}

	/// <summary>
	/// Fires when the shot interval has passed and the fire roll succeeds; the interval restarts
	/// either way.
	/// </summary>
	public void updateAttack()
	{
		if (!isDied && shotAimObj != null && Time.time - shootTime >= AIData.shotIntervalTime)
		{
			shootTime = Time.time;
			if (checkProbalityShot())
			{
				shot();
			}
		}
	}

	/// <summary>
	/// The same attack, delay seconds from now.
	/// </summary>
	public void updateAttack(float delay)
	{
		attackDelayTime = Time.time + delay;
	}

	/// <summary>
	/// Rolls the percentage chance to fire: fireTargetRate at a unit, fireRate at the player.
	/// </summary>
	public bool checkProbalityShot()
	{
		bool isAimAI = shotAimObj != null && shotAimObj.GetComponent<Base_AI>() != null;
		return All_Powerful_Func.checkRandomRight((isAimAI ? AIData.fireTargetRate : AIData.fireRate) / 100f);
	}

	/// <summary>
	/// Starts a burst of allRowCount rows at shotAimObj.
	/// </summary>
	public void shot()
	{
		rowLeft = AIData.allRowCount - 1;
		rowTime = Time.time;
		shotOnce();
	}

	private void shotOnce()
	{
		if (shotAimObj == null || !shotAimObj.active)
		{
			return;
		}
		Vector3 start = shotFromObj != null ? shotFromObj.transform.position : transform.position;
		Vector3 end = shotAimObj.transform.position;
		if (end != start)
		{
			rotateRightNow(Quaternion.LookRotation(end - start));
		}
		Vector3 vel = (end - start).normalized * AIData.weaponSpeed;
		Base_AI aimAI = shotAimObj.GetComponent<Base_AI>();
		bool isAiShotAI = aimAI != null;
		switch (AIData.weaponType)
		{
		case 1:
			controler.pool.startShootMissile(vel, start, end, true, this, null, isAiShotAI, false);
			break;
		case 2:
			controler.pool.startBallisticShoot(vel, start, end, true, this, null, isAiShotAI);
			break;
		case 3:
			controler.pool.startShootTrackMissile(vel, start, end, Vector3.zero, shotAimObj, true, isAiShotAI && aimAI.showType != SHOW_TYPE.plane, this, null, isAiShotAI);
			break;
		default:
			controler.pool.startShootBullet(vel, start, end, true, this, null, isAiShotAI);
			break;
		}
	}

	/// <summary>
	/// A boss's weapon follows its health: the last stage whose percentage the health has fallen
	/// to is used.
	/// </summary>
	private void setBossWeapon()
	{
		if (!AIData.isBoss)
		{
			return;
		}
		for (int i = 0; i < AIData.healthStage.Length; i++)
		{
			if (nowHealth / allHealth * 100f <= AIData.healthStage[i])
			{
				AIData.detailWeaponIndex = i;
			}
		}
		BossOfEnemyCvsReader.WeaponDetail weapon = AIData.weaponDetail[AIData.detailWeaponIndex];
		AIData.attack = AIData.attackCount[AIData.detailWeaponIndex];
		AIData.attackRange = weapon.attackRange;
		AIData.weaponType = weapon.weaponType;
		AIData.weaponSpeed = weapon.weaponSpeed;
		AIData.allRowCount = weapon.allRowCount;
		AIData.rowIntervalTime = weapon.rowIntervalTime;
	}

	/// <summary>
	/// A hit of reduceCount; isPlayer tells whether the player's weapon made it. The squad reacts to
	/// every hit the unit survives.
	/// </summary>
	public void explosion(float reduceCount, bool isPlayer)
	{
		if (isDied)
		{
			return;
		}
		nowHealth -= reduceCount;
		isPlayerShot = isPlayer;
		reduceHealth();
		if (nowHealth <= 0f)
		{
			died();
			return;
		}
		setBossWeapon();
		// The bar shows once the health left falls to minHealthPercent; people show none.
		if (AI_Style.checkCanShowHealth(type) && nowHealth / allHealth <= minHealthPercent)
		{
			healthGui.active = true;
			healthGui.transform.localScale = new Vector3(nowHealth / allHealth, 1f, 1f);
		}
		grounp_AI.groupUnderAttack();
	}

	private void died()
	{
		nowHealth = 0f;
		isDied = true;
		diedStartTime = Time.time;
		if (signAim != null)
		{
			Destroy(signAim);
		}
		setHealthGuiFalse();
		diedAnimation();
		task();
		grounp_AI.diedMember(grounpIndex);
		Invoke("diedOver", diedStayedTime);
	}

	public void diedOver()
	{
		haveDied();
	}

	/// <summary>
	/// Reports the death for the award and the mission tasks.
	/// </summary>
	public void task()
	{
		SO_AIDied.instance.dieAI(grounp_AI.isFriend, showType, this);
	}

	public void setHealthGuiFalse()
	{
		if (healthGui != null)
		{
			healthGui.active = false;
		}
	}

	/// <summary>
	/// What every kind does when put away: it is dead, shows nothing and is switched off.
	/// </summary>
	public void haveDieCommonThing()
	{
		isDied = true;
		setHealthGuiFalse();
		if (signAim != null)
		{
			Destroy(signAim);
		}
		gameObject.SetActiveRecursively(false);
	}
}
