/*
 * Runs one squad of units from spawn to destruction. startGame builds the spawn anchor and member
 * placeholders, and Update waits on a spawn timer, player distance or enemy shortage before
 * checkCanBlush fills the squad from the pool. blush then registers the squad, records each
 * member's offset from the anchor, parents members to a carrier, picks a core member, and sets up
 * paths and a radar marker. The state code switches between defence, attack and escape through
 * flags that Update polls every frame. Carriers clone this component to send out one-plane squads.
 * diedMember keeps the parallel per-member lists in step and tears the squad down when it empties
 * or loses a carrier core.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class Group_AI : MonoBehaviour {
	[FormerlySerializedAs("isStart")]
	public bool isStarted;
	[FormerlySerializedAs("isNormal")]
	public bool isNormaly;
	public SO_Controler controler;
	public List_AI listAI;
	[FormerlySerializedAs("grounpListIndex")]
	public int groupListIndex;
	[FormerlySerializedAs("linkGrounp")]
	public Group_AI[] linkGroup = new Group_AI[3];
	public int linkIndex;
	public GameObject[] mapList;
	[FormerlySerializedAs("myGrounp")]
	public GROUNP myGroup;
	[FormerlySerializedAs("myGrounpFight")]
	public GROUNP_FIGHT myGroupFight;
	[FormerlySerializedAs("grounpIsDie")]
	public bool groupIsDied;
	[FormerlySerializedAs("isFriendly")]
	public bool isFriend;
	[FormerlySerializedAs("grounpAllCount")]
	public int groupAllCount;
	[FormerlySerializedAs("grounpAIList")]
	public AI_ArrayList groupAIList = new AI_ArrayList();
	public bool isHaveDefencePath;
	public bool isHaveAutoPath;
	public AutoPath_AI autoPahtAI;
	public RandomPath_AI randomPathAI;
	public FollowTargetPath_AI followTargetPathAI;
	public List<Vector3> autoPathDistanceCenterList = new List<Vector3>();
	public Base_AI coreAI;
	public int coreIndex;
	[FormerlySerializedAs("isFlush")]
	public bool isBlush;
	[FormerlySerializedAs("isStartFlush")]
	public bool isStartToBlush;
	[FormerlySerializedAs("isLookAround")]
	public bool isLookingAround;
	public List<Quaternion> lookAroundRotateList = new List<Quaternion>();
	[FormerlySerializedAs("isGrounpAttack")]
	public bool isGrounpAttacked;
	[FormerlySerializedAs("isGrounpPrepare")]
	public bool isGrounpReady;
	[FormerlySerializedAs("isShipMove")]
	public bool isShipMoved;
	[FormerlySerializedAs("loadGrounpMessage")]
	public GameObject loadGroupMessage;
	[FormerlySerializedAs("dispathPlaneTime")]
	public float dispathWarplaneTime;
	[FormerlySerializedAs("dispathPlaneIntervalTime")]
	public float dispathWarplaneIntervalTime = 0.9f;
	[FormerlySerializedAs("grounpAttackStartTime")]
	public float groupAttackStartTime;
	public List<Quaternion> attackStartRotateList = new List<Quaternion>();
	public float startAttackTime;
	[FormerlySerializedAs("isProtectOrConvoy")]
	public bool isProtectOrEscort;
	[FormerlySerializedAs("isEscape")]
	public bool isEscaped;
	[FormerlySerializedAs("isPlaneGrounp")]
	public int isWarplaneGroup;
	[FormerlySerializedAs("isShipGrounp")]
	public int isShipGroup;
	public GameObject radarObj;
	public bool isTarget;
	public bool isBoss;
	/// <summary>
	/// Time of the last spawn check; after spawn, Update reuses it as the start of the 3-second
	/// settle period before isNormaly is set.
	/// </summary>
	private float checkCanFlushTime;
	private float checkCanFlushIntervalTime = 5.0f;
	private GameObject map;
	private int mapIndexCount;
	private float startTime;
	[FormerlySerializedAs("isFirst")]
	public bool isFirstTime = true;
	private float intervalAttackTime = 0.3f;

	/// <summary>
	/// Extra attack and prepare range, indexed by the ship level digit that memeberInit reads, so
	/// that digit must be 0 to 3.
	/// </summary>
	private float[] shipAddDistance = {
		100f,
		150f,
		250f,
		400f
	};

	/// <summary>
	/// Parents every member after index 0 to the member at index 0, so escorts and carried planes
	/// move and turn with the carrier.
	/// </summary>
	public void addParentChildRelationWithShip() {
		if (checkIsShipGroup()) {
			for (int i = 0; i < groupAIList.Count; i++) {
				if (i != 0) {
					groupAIList[i].transform.parent = groupAIList[0].transform;
				}
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void AIOutOfRadar() {
		if (radarObj != null) {
			radarObj.active = false;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Shows the marker at the given radar-local position, one unit toward negative z, and clears
	/// any rotation the marker picked up.
	/// </summary>
	public void AISetInRadar(Vector3 pos) {
		radarObj.active = true;
		radarObj.transform.localPosition = pos + new Vector3(0f, 0f, -1f);
		radarObj.transform.rotation = Quaternion.identity;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Activates a pooled squad. postionInit must run before members go live so each offset is
	/// measured in spawn layout. Index 0 becomes core before pathInit, because state and path setup
	/// read the core.
	/// </summary>
	public void blush() {
		if (groupAIList.Count != 0) {
			controler.so_grounpStateDisplay.addGrounp(this);
			groupAllCount = groupAIList.Count;
			postionInit();
			addParentChildRelationWithShip();
			for (int i = 0; i < groupAIList.Count; i++) {
				groupAIList[i].live(this, i, isFriend);
			}
			coreIndex = 0;
			coreAI = groupAIList[coreIndex];
			groupAIList[coreIndex].isCore = true;
			pathInit();
			radarInit();
			rotateCheck();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Arms the spawn timer. Setting checkCanFlushTime to minus the interval makes the first
	/// interval test in Update pass at once; for example, at time 12, 12 - (-5) = 17 &gt; 5.
	/// </summary>
	public void blushSetTime() {
		isStartToBlush = true;
		startTime = checkCanFlushTime = Time.time;
		checkCanFlushTime = -checkCanFlushIntervalTime;
	}

	/// <summary>
	/// Spawns only when the pool can supply the members; renovateAI fills listAI and copyList
	/// flattens it into groupAIList before blush. The check time is reset either way, so a refused
	/// spawn is retried five seconds later.
	/// </summary>
	public void checkCanBlush() {
		if (controler.pool.myAIPool.checkCanRenovateAI(this)) {
			isBlush = true;
			controler.pool.myAIPool.renovateAI(this);
			listAI.copyList(groupAIList);
			blush();
			setGroupIsEscoryProtectGrounp();
			autoPahtAI.missionArrowInit();
			Hostile_AI.instance.checkLackGrounp();
		}
		checkCanFlushTime = Time.time;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Planes aboard a carrier sit at indices shipCount to shipCount + planeCount - 1 and may not
	/// shoot. With one ship and two planes, indices 1 and 2 return false and indices 0 and 3 return
	/// true.
	/// </summary>
	public bool checkCanShot(int index) {
		int planeCount = listAI.getPlaneCount();
		int shipCount = listAI.getShipCount();
		if (shipCount > 0 && index >= shipCount && index < shipCount + planeCount) {
			return false;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return true;
	}

	/// <summary>
	/// Only a squad that has both a ship and planes left can launch aircraft.
	/// </summary>
	public bool checkGroupCanDispatchWarplane() {
		int planeCount = listAI.getPlaneCount();
		return listAI.getShipCount() > 0 && planeCount > 0;
	}

	public bool checkIsBoss() {
		return groupAIList[0].AIData.isBoss && groupAIList[0].showType == Base_AI.SHOW_TYPE.tank;
	}

	/// <summary>
	/// Computed from listAI on the first call and cached, so later losses do not change the answer.
	/// A squad counts as warplane-only when it has planes and no ship.
	/// </summary>
	public bool checkIsWarplaneGroup() {
		if (isWarplaneGroup == 0) {
			int planeCount = listAI.getPlaneCount();
			int shipCount = listAI.getShipCount();
			if (planeCount > 0 && shipCount == 0) {
				isWarplaneGroup = 1;
			} else {
				isWarplaneGroup = -1;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return isWarplaneGroup == 1;
	}

	/// <summary>
	/// The carrier is always member 0 of a ship squad, which is why escorts are parented to it.
	/// </summary>
	public bool checkIsShipCarry(int index) {
		return checkIsShipGroup() && index == 0;
	}

	public bool checkIsShipGroup() {
		if (isShipGroup == 0) {
			if (listAI.getShipCount() > 0) {
				isShipGroup = 1;
			} else {
				isShipGroup = -1;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
		return isShipGroup == 1;
	}

	public bool checkShipIsMoving() {
		return checkIsShipGroup() && !myGroupFight.stateAI.isAllAsleep();
	}

	public void clearAll() {
		if (radarObj != null) {
			UnityEngine.Object.DestroyImmediate(radarObj);
		}
	}

	/// <summary>
	/// Adds the squad to the friendly or hostile manager list. Its position there becomes
	/// groupListIndex, which groupDestory later uses to remove it.
	/// </summary>
	public void createGroup() {
		if (isFriend) {
			Friendly_AI.instance.grounpAIList.Add(this);
			groupListIndex = Friendly_AI.instance.grounpAIList.Count - 1;
			base.gameObject.name = "friend_dispath" + groupListIndex;
		} else {
			Hostile_AI.instance.grounpAIList.Add(this);
			groupListIndex = Hostile_AI.instance.grounpAIList.Count - 1;
			base.gameObject.name = "enemy_dispath" + groupListIndex;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Hands the member to the dead-unit list, then renumbers the remaining members so each
	/// grounpIndex matches its list position again.
	/// </summary>
	public void destoryMember(int index) {
		controler.diedAI.addToList(groupAIList[index]);
		groupAIList.RemoveAt(index);
		for (int i = 0; i < groupAIList.Count; i++) {
			groupAIList[i].grounpIndex = i;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Removes the same index from the per-member lists that run parallel to groupAIList. Lists
	/// that were never filled are skipped because they are empty.
	/// </summary>
	public void destroyOtherMessage(int index) {
		if (autoPathDistanceCenterList.Count > 0) {
			autoPathDistanceCenterList.RemoveAt(index);
		}
		if (lookAroundRotateList.Count > 0) {
			lookAroundRotateList.RemoveAt(index);
		}
		if (attackStartRotateList.Count > 0) {
			attackStartRotateList.RemoveAt(index);
		}
		if (isHaveDefencePath) {
			randomPathAI.destoryRandom(index);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Order matters: the member leaves groupAIList before the parallel lists, both at the same
	/// index. When the core dies in a ship squad, every remaining member is killed and the whole
	/// squad is destroyed. Otherwise the new index 0 becomes core. An empty squad is destroyed.
	/// </summary>
	public void diedMember(int index) {
		if (groupAIList.Count > 0) {
			// Escorts are unparented while the carrier is still member 0, before they die, so
			// they no longer follow the carrier's transform.
			if (index == coreIndex && checkIsShipGroup()) {
				removeParentChildRelationWithShip();
			}
			destoryMember(index);
			destroyOtherMessage(index);
			if (groupAIList.Count > 0) {
				if (index == coreIndex) {
					if (checkIsShipGroup()) {
						for (int i = 0; i < groupAIList.Count; i++) {
							groupAIList[i].isDied = true;
							UnityEngine.Object.Destroy(groupAIList[i].signAim);
							groupAIList[i].setHealthGuiFalse();
							groupAIList[i].haveDied();
							groupAIList[i].task();
						}
						groupDestory();
					} else {
						coreIndex = 0;
						coreAI = groupAIList[coreIndex];
						groupAIList[coreIndex].isCore = true;
					}
				}
			} else {
				groupDestory();
			}
			listAI.reduceMember(index, myGroup.grounpMember);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Launches up to dispathPlaneCount planes, capped at the planes left; asking for 3 with 2
	/// aboard launches 2. Each plane gets a new squad made from a clone of this component, with its
	/// own state, group data and radar marker.
	/// </summary>
	public void dispathWarplane(int dispathPlaneCount) {
		int planeCount = listAI.getPlaneCount();
		if (planeCount > 0) {
			if (planeCount < dispathPlaneCount) {
				dispathPlaneCount = planeCount;
			}
			for (int i = 0; i < dispathPlaneCount; i++) {
				int reducePlaneType = listAI.getReducePlaneType();
				myGroup.grounpMember.planeEveryListCount[reducePlaneType]--;
				// The clone carries copies of this squad's fields, so each shared field is
				// replaced or cleared below before the clone is used.
				Group_AI newGroup = UnityEngine.Object.Instantiate(base.gameObject.GetComponent<Group_AI>()) as Group_AI;
				// Moves the plane one level up in the hierarchy so it no longer moves with the
				// carrier.
				listAI.planeAIList[reducePlaneType].list[0].transform.parent = listAI.planeAIList[reducePlaneType].list[0].transform.parent.parent;
				newGroup.myGroupFight = new GROUNP_FIGHT();
				newGroup.myGroupFight.stateAI = new StateAI();
				newGroup.myGroupFight.attackDistance = myGroupFight.attackDistance;
				newGroup.myGroupFight.prepareDistance = myGroupFight.prepareDistance;
				newGroup.myGroup = new GROUNP();
				newGroup.myGroup.grounpMember = new List_AI.MEMBER();
				newGroup.listAI.initMember(newGroup.myGroup.grounpMember);
				newGroup.myGroup.grounpMember.planeEveryListCount[reducePlaneType] = 1;
				if (GunshipGameData.level < 101) {
					newGroup.myGroup.speed = 120f;
				} else {
					newGroup.myGroup.speed = 150f;
				}
				// The -1 index and the preset flags let the new squad skip the spawn wait and the
				// cached ship and plane checks.
				newGroup.myGroup.index = -1;
				newGroup.isBlush = true;
				newGroup.isWarplaneGroup = 1;
				newGroup.isShipGroup = -1;
				// reset and listInit empty the lists the clone carried over; the plane is then
				// added as the new squad's only member.
				newGroup.reset();
				newGroup.listInit();
				newGroup.listAI.planeAIList[reducePlaneType].list.Add(listAI.planeAIList[reducePlaneType].list[0]);
				newGroup.listAI.copyList(newGroup.groupAIList);
				// Cleared so radarInit fetches a new marker instead of sharing the carrier's.
				newGroup.radarObj = null;
				newGroup.groupAllCount = newGroup.groupAIList.Count;
				for (int j = 0; j < newGroup.groupAIList.Count; j++) {
					newGroup.groupAIList[j].grounp_AI = newGroup;
					newGroup.groupAIList[j].grounpIndex = j;
					newGroup.groupAIList[j].isDispath = true;
				}
				newGroup.radarInit();
				newGroup.coreIndex = 0;
				newGroup.coreAI = newGroup.groupAIList[newGroup.coreIndex];
				newGroup.groupAIList[coreIndex].isCore = true;
				newGroup.myGroupFight.stateAI.init(newGroup);
				newGroup.followTargetPathAI.init();
				// Path movers on the clone are stopped; the launched squad moves only through
				// followTargetPathAI.
				AutoPath_AI autoPath = newGroup.gameObject.GetComponent<AutoPath_AI>();
				if (autoPath != null) {
					autoPath.isStartToMove = false;
				}
				RandomPath_AI randomPath = newGroup.gameObject.GetComponent<RandomPath_AI>();
				if (randomPath != null) {
					randomPath.isStartRandom = false;
				}
				newGroup.createGroup();
				dispathWarplaneTime = Time.time;
				for (int m = 0; m < groupAIList.Count; m++) {
					if (groupAIList[m] == listAI.planeAIList[reducePlaneType].list[0]) {
						groupAIList.RemoveAt(m);
						destroyOtherMessage(m);
						break;
					}
				}
				listAI.planeAIList[reducePlaneType].list.RemoveRange(0, 1);
			}
			// The launched entries were removed above; renumbers what remains.
			for (int k = 0; k < groupAIList.Count; k++) {
				groupAIList[k].grounpIndex = k;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void endMove() {
		if (!isHaveDefencePath) {
			autoPahtAI.endMove();
		} else {
			randomPathAI.endRandomMove();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Only ground squads that are not boss squads scatter. In the wait state, a squad already
	/// moving along a path keeps going. Protected or escorted squads never scatter, and a scatter
	/// already running is not restarted.
	/// </summary>
	public void escape() {
		if (!checkIsShipGroup() && !checkIsWarplaneGroup() && !checkIsBoss()) {
			if (coreAI.distanceState == Base_AI.DISTANCE_STATE.wait) {
				if (isHaveAutoPath && autoPahtAI.isStartToMove) {
					return;
				}
				if (isHaveDefencePath && randomPathAI.isStartRandom) {
					return;
				}
			}
			if (!isProtectOrEscort && !isEscaped) {
				isEscaped = true;
				for (int i = 0; i < groupAIList.Count; i++) {
					if (groupAIList[i].checkCanMoveAway() && !groupAIList[i].isMoving) {
						groupAIList[i].isMoving = true;
						groupAIList[i].moveStartTime = Time.time;
						groupAIList[i].movingTime = UnityEngine.Random.Range(2f, 4f);
						groupAIList[i].movingSpeed = UnityEngine.Random.Range(4f, 8f);
						groupAIList[i].moveStartPosition = groupAIList[i].gameObject.transform.position;
						float angle = 0f;
						Base_AI member = groupAIList[i];
						int movingCount = member.movingCount;
						member.movingCount = movingCount + 1;
						// Alternating movingCount picks the side of the turn, so successive
						// escapes turn first left then right of the previous heading, each by a
						// random angle of 0 to 180 degrees.
						if (movingCount % 2 == 0) {
							angle = UnityEngine.Random.Range(0f, 180f);
						} else {
							angle = UnityEngine.Random.Range(-180f, 0f);
						}
						// Rotates the old XZ heading by the angle. Heading (1,0,0) turned by 90
						// degrees gives (cos90, sin90), so the new heading is (0,0,1).
						float cos = Mathf.Cos(angle * ((float)Math.PI / 180f));
						float sin = Mathf.Sin(angle * ((float)Math.PI / 180f));
						Vector2 direction = new Vector2(groupAIList[i].oldMovingDirection.x * cos - groupAIList[i].oldMovingDirection.z * sin, groupAIList[i].oldMovingDirection.x * sin + groupAIList[i].oldMovingDirection.z * cos);
						groupAIList[i].newMovingDirection = new Vector3(direction.x, 0f, direction.y);
					}
				}
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Returns the squared distance; callers must compare it with squared thresholds.
	/// </summary>
	public float getDistance(Vector3 a, Vector3 b) {
		return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z);
	}

	/// <summary>
	/// Removes the squad from its manager list and renumbers the others. When the last hostile
	/// squad dies, the mission succeeds automatically unless it has a collect, target-place or
	/// convoy task, and allDie runs in both cases.
	/// </summary>
	public void groupDestory() {
		if (isFriend) {
			Friendly_AI.instance.grounpAIList.RemoveAt(groupListIndex);
			for (int i = 0; i < Friendly_AI.instance.grounpAIList.Count; i++) {
				Friendly_AI.instance.grounpAIList[i].groupListIndex = i;
			}
		} else {
			Hostile_AI.instance.grounpAIList.RemoveAt(groupListIndex);
			for (int j = 0; j < Hostile_AI.instance.grounpAIList.Count; j++) {
				Hostile_AI.instance.grounpAIList[j].groupListIndex = j;
			}
			Hostile_AI.instance.checkLackGrounp();
			if (Hostile_AI.instance.grounpAIList.Count == 0) {
				bool canAutoSuccess = true;
				for (int k = 0; k < SO_Task.instance.allTask.missionType.Count; k++) {
					if (SO_Task.instance.allTask.missionType[k] == SO_Task.TASK_TYPE.COLLECT || SO_Task.instance.allTask.missionType[k] == SO_Task.TASK_TYPE.TARGET_PLACE || SO_Task.instance.allTask.missionType[k] == SO_Task.TASK_TYPE.CONVOY_PROTECT_GROUNP) {
						canAutoSuccess = false;
					}
				}
				if (canAutoSuccess) {
					SO_Task.instance.taskSuccess();
					SO_Task.instance.autoSuccess();
				}
				UI_Play.instance.allDie();
			}
		}
		if (radarObj != null) {
			UnityEngine.Object.DestroyImmediate(radarObj);
		}
		controler.so_grounpDie.dieGrounp(this);
		// Set before the object is destroyed so Update stops processing this squad.
		groupIsDied = true;
		UnityEngine.Object.DestroyImmediate(base.gameObject);
		controler.so_grounpStateDisplay.deleteGrounp(this);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Warplane squads chase their target; other squads stay put and turn to aim.
	/// </summary>
	public void groupEndAttack() {
		if (checkIsWarplaneGroup()) {
			groupMoveEndAttack();
		} else {
			groupNotMoveEndAttack();
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void groupEndDefence() {
		if (checkIsWarplaneGroup()) {
			groupMoveEndDefence();
		} else {
			groupNotMoveEndDefence();
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void groupEndLookAround() {
	}

	public void groupMoveDefence() {
		followTargetPathAI.startToFollow(false);
	}

	public void groupMoveEndAttack() {
		followTargetPathAI.endFollowing();
	}

	public void groupMoveEndDefence() {
		followTargetPathAI.endFollowing();
	}

	public void groupMoveStartAttack() {
		followTargetPathAI.startToFollow(true);
	}

	/// <summary>
	/// Stops every member and sets isGrounpReady so Update runs updateGroupPrepare. A ship squad
	/// that was moving, or a boss squad, keeps moving through shipMove.
	/// </summary>
	public void groupNotMoveDefence() {
		isShipMoved = checkShipIsMoving();
		isGrounpReady = true;
		for (int i = 0; i < groupAIList.Count; i++) {
			groupAIList[i].stop();
		}
		if (isShipMoved) {
			shipMove();
		} else if (checkIsBoss()) {
			shipMove();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void groupNotMoveEndAttack() {
		isGrounpAttacked = false;
	}

	public void groupNotMoveEndDefence() {
		isGrounpReady = false;
		if (isShipMoved) {
			myGroupFight.stateAI.waitStateAI.movement.endMovement();
		} else if (checkIsBoss()) {
			myGroupFight.stateAI.waitStateAI.movement.endMovement();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Stores each member's current rotation as the starting point of the 0.5-second turn in
	/// updateGroupAttack. Entries are appended, so they line up with groupAIList indices when the
	/// list starts empty.
	/// </summary>
	public void groupNotMoveStartAttack() {
		isGrounpAttacked = true;
		groupAttackStartTime = Time.time;
		attackStartRotateList.Clear();
		for (int i = 0; i < groupAIList.Count; i++) {
			attackStartRotateList.Add(groupAIList[i].nowRotateion());
			groupAIList[i].stop();
		}
		isShipMoved = checkShipIsMoving();
		if (isShipMoved) {
			shipMove();
		} else if (checkIsBoss()) {
			shipMove();
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Under attack, each member fires after a random delay of up to 0.3 seconds. In a ship squad,
	/// planes never fire. A carrier also launches one plane when at least
	/// dispathWarplaneIntervalTime (0.9 s by default) has passed since the last launch.
	/// </summary>
	public void groupShotTargetAim(bool isUnderAttack) {
		bool shipGroup = checkIsShipGroup();
		if (isUnderAttack) {
			if (shipGroup) {
				for (int i = 0; i < groupAIList.Count; i++) {
					if (groupAIList[i].showType != Base_AI.SHOW_TYPE.plane) {
						groupAIList[i].updateAttack(UnityEngine.Random.Range(0f, 0.3f));
					}
				}
			} else {
				for (int j = 0; j < groupAIList.Count; j++) {
					groupAIList[j].updateAttack(UnityEngine.Random.Range(0f, 0.3f));
				}
			}
		} else if (shipGroup) {
			for (int k = 0; k < groupAIList.Count; k++) {
				if (groupAIList[k].showType != Base_AI.SHOW_TYPE.plane) {
					groupAIList[k].updateAttack();
				}
			}
		} else {
			for (int l = 0; l < groupAIList.Count; l++) {
				groupAIList[l].updateAttack();
			}
		}
		if (checkGroupCanDispatchWarplane() && Time.time - dispathWarplaneTime > dispathWarplaneIntervalTime) {
			dispathWarplane(1);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void groupStartAttack() {
		if (checkIsWarplaneGroup()) {
			groupMoveStartAttack();
		} else {
			groupNotMoveStartAttack();
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void groupStartDefence() {
		if (checkIsWarplaneGroup()) {
			groupMoveDefence();
		} else {
			groupNotMoveDefence();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void groupStartLookAround() {
	}

	/// <summary>
	/// Reacts only when the previous hit came at least 0.3 seconds earlier. startAttackTime is
	/// updated on every call, so hits closer together than that are ignored. The reaction depends
	/// on the core's distance state. waitAvoidRate is a percentage, so 40 gives a 0.4 chance to
	/// escape.
	/// </summary>
	public void groupUnderAttack() {
		if (Time.time - startAttackTime >= intervalAttackTime) {
			switch (coreAI.distanceState) {
			case Base_AI.DISTANCE_STATE.wait:
				if (All_Powerful_Func.checkRandomRight(myGroup.waitAvoidRate / 100f)) {
					escape();
				}
				break;
			case Base_AI.DISTANCE_STATE.prepare:
				if (!isProtectOrEscort) {
					myGroupFight.stateAI.prepareStateAI.underAttack();
				}
				groupShotTargetAim(true);
				break;
			case Base_AI.DISTANCE_STATE.attack:
				groupShotTargetAim(true);
				break;
			}
		}
		startAttackTime = Time.time;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public bool isMoveOver() {
		if (!isHaveDefencePath) {
			return autoPahtAI.checkReachGoal();
		}
		return randomPathAI.checkRandomMoveOver();
	}

	/// <summary>
	/// Sets up one list per unit kind, each with its own slot count, before memeberInit fills them.
	/// </summary>
	public void listInit() {
		listAI.initAIList(listAI.shipAIList, 4);
		listAI.initAIList(listAI.tankAIList, 6);
		listAI.initAIList(listAI.planeAIList, 3);
		listAI.initAIList(listAI.personAIList, 3);
		listAI.initAIList(listAI.buildingAIList, 10);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Fills mapList from children named index1 to indexN, where N is the number of direct children
	/// of the path root. Slot N-1 holds indexN, so mapIndex values are 1-based.
	/// </summary>
	public void mapInit() {
		map = controler.so_scene.pathGo;
		mapIndexCount = map.transform.childCount;
		mapList = new GameObject[mapIndexCount];
		Transform[] children = map.GetComponentsInChildren<Transform>();
		for (int i = 0; i < children.Length; i++) {
			for (int j = 0; j < mapIndexCount; j++) {
				if (children[i].name.Equals("index" + (j + 1))) {
					mapList[j] = children[i].gameObject;
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Each detail entry is split into model id, angle and distance. A placeholder object is
	/// created per member under a new anchor at the spawn point; listAI later replaces them with
	/// real units.
	/// </summary>
	public void memeberInit(Vector3 position) {
		int shipLevel = -1;
		int personCount = 0;
		loadGroupMessage = new GameObject("grounp");
		loadGroupMessage.transform.eulerAngles = new Vector3(0f, myGroup.directionAngle, 0f);
		loadGroupMessage.transform.position = position;
		loadGroupMessage.transform.parent = base.transform;
		for (int i = 0; i < myGroup.grounpMemberDetail.Count; i++) {
			string[] parts = myGroup.grounpMemberDetail[i].Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
			string modelName = AI_StyleCvsReader.instance.getModelName(parts[0]);
			// The last character of a ship model name is read as its level and decides the range
			// bonus below.
			if (modelName.Contains("ship")) {
				shipLevel = All_Powerful_Func.parseStrToInt(modelName.Substring(modelName.Length - 1, 1));
			}
			// When person thinning is enabled, every second person is skipped: the 1st and 3rd are
			// kept and the 2nd and 4th are dropped.
			if (SO_MobileLayer.checkCanDeletePerson() && modelName.Contains("person")) {
				personCount++;
				if (personCount % 2 == 0) {
					continue;
				}
			}
			GameObject memberObj = new GameObject(modelName + "|" + parts[0]);
			memberObj.transform.parent = loadGroupMessage.transform;
			float angle = All_Powerful_Func.parseStrToFloat(parts[1]) + myGroup.directionAngle;
			float distance = All_Powerful_Func.parseStrToFloat(parts[2]);
			// Polar to local XZ offset: the terms multiplied by 0 vanish, so x =
			// distance·cos(angle) and z = distance·sin(angle). Distance 10 at 90 degrees gives
			// about (0, 0, 10).
			memberObj.transform.localPosition = new Vector3(distance * Mathf.Cos(Mathf.Deg2Rad * angle) - 0f * Mathf.Sin(Mathf.Deg2Rad * angle), 0f, distance * Mathf.Sin(Mathf.Deg2Rad * angle) + 0f * Mathf.Cos(Mathf.Deg2Rad * angle));
			memberObj.transform.rotation = loadGroupMessage.transform.rotation;
		}
		List_AI.MEMBER member = new List_AI.MEMBER();
		listAI.initMember(member);
		listAI.setMember(member, loadGroupMessage);
		myGroup.grounpMember = member;
		// Levels 0 and 1 add half their bonus to attack range, capped at 750; higher levels add
		// the full bonus, capped at 850. Level 1 on 500 gives 575; level 3 on 600 gives 1000,
		// capped to 850. Prepare range always gets the full bonus with no cap.
		if (shipLevel != -1) {
			if (shipLevel <= 1) {
				myGroupFight.attackDistance = myGroupFight.attackDistance + shipAddDistance[shipLevel] / 2f;
				if (myGroupFight.attackDistance >= 750f) {
					myGroupFight.attackDistance = 750f;
				}
			} else {
				myGroupFight.attackDistance += shipAddDistance[shipLevel];
				if (myGroupFight.attackDistance >= 850f) {
					myGroupFight.attackDistance = 850f;
				}
			}
			myGroupFight.prepareDistance += shipAddDistance[shipLevel];
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void pathInit() {
		myGroupFight.stateAI.init(this);
		// Records whether an auto path exists; rotateCheck and escape depend on this flag.
		isHaveAutoPath = autoPahtAI.init();
		randomPathAI.init();
		followTargetPathAI.init();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Stores each member's offset from the anchor with height dropped, in groupAIList order. Paths
	/// and rotateCheck add these offsets to path points to keep the formation.
	/// </summary>
	public void postionInit() {
		listAI.postionInit(loadGroupMessage);
		for (int i = 0; i < groupAIList.Count; i++) {
			Vector3 offset = groupAIList[i].transform.position - loadGroupMessage.transform.position;
			offset = new Vector3(offset.x, 0f, offset.z);
			autoPathDistanceCenterList.Add(offset);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Only the first targetable member decides the marker type, because the loop stops there. A
	/// boss marker is used only for enemy squads not led by a plane. The marker starts hidden until
	/// AISetInRadar shows it.
	/// </summary>
	public void radarInit() {
		bool hasAim = false;
		bool hasBoss = false;
		for (int i = 0; i < groupAIList.Count; i++) {
			if (groupAIList[i].checkIsAim()) {
				hasAim = true;
				if (groupAIList[i].AIData.isBoss) {
					hasBoss = true;
				}
				break;
			}
		}
		if (hasAim) {
			if (isFriend) {
				radarObj = UI_Radiu.instance.getAIFriendlyTargetRadarTarget();
			} else if (hasBoss && groupAIList[0].showType != Base_AI.SHOW_TYPE.plane) {
				radarObj = UI_Radiu.instance.getBossTarget();
			} else {
				radarObj = UI_Radiu.instance.getAIEnemyTargetRadarTarget();
			}
		} else if (isFriend) {
			radarObj = UI_Radiu.instance.getFriendlyRadarTarget();
		} else {
			radarObj = UI_Radiu.instance.getEnemyRadarTarget();
		}
		isTarget = hasAim;
		isBoss = hasBoss;
		radarObj.name = base.gameObject.name + "_radar";
		radarObj.active = false;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Moves escorts back to the carrier's parent so they keep their place after the carrier is
	/// gone.
	/// </summary>
	public void removeParentChildRelationWithShip() {
		if (checkIsShipGroup()) {
			for (int i = 0; i < groupAIList.Count; i++) {
				if (i != 0) {
					groupAIList[i].transform.parent = groupAIList[0].transform.parent;
				}
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void reset() {
		isLookingAround = false;
		isGrounpAttacked = false;
		isGrounpReady = false;
		isShipMoved = false;
		listAI.reset();
		groupAIList.Clear();
		autoPathDistanceCenterList.Clear();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Points a ship or plane lead at the second path point, shifted by its own formation offset.
	/// Without an auto path nothing is turned.
	/// </summary>
	public void rotateCheck() {
		if (isHaveAutoPath && (groupAIList[0].showType == Base_AI.SHOW_TYPE.ship || groupAIList[0].showType == Base_AI.SHOW_TYPE.plane)) {
			Vector3 direction = autoPahtAI.pathList[1].transform.position + autoPathDistanceCenterList[0] - groupAIList[0].transform.position;
			groupAIList[0].transform.rotation = Quaternion.LookRotation(direction);
		}
	}

	/// <summary>
	/// Starts the spawn timer at once when the squad is not tied to a mission, when missions run
	/// concurrently, or when the tied mission has been reached.
	/// </summary>
	public void setBlushStart() {
		if (myGroup.flushMission <= 0) {
			blushSetTime();
		} else if (SO_Task.instance.allTask.isMissionConcurrent) {
			blushSetTime();
		} else if (myGroup.flushMission <= SO_Task.instance.allTask.nowMissionIndex) {
			blushSetTime();
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void setGroupIsEscoryProtectGrounp() {
		for (int i = 0; i < SO_Task.instance.allTask.missionType.Count; i++) {
			if (SO_Task.instance.allTask.missionType[i] == SO_Task.TASK_TYPE.CONVOY_PROTECT_GROUNP) {
				for (int j = 0; j < groupAIList.Count; j++) {
					if (groupAIList[j].aiTypeIndex == SO_Task.instance.convoyGrounpTask.id) {
						isProtectOrEscort = true;
						SO_Task.instance.isFriendly = isFriend;
					}
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Holds at most three linked squads; once linkIndex reaches the array length, further links
	/// are dropped.
	/// </summary>
	public void setLinkGroup(Group_AI ai) {
		if (linkIndex < linkGroup.Length) {
			linkGroup[linkIndex] = ai;
			linkIndex++;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Replaces the wait state's movement with a new MoveMovement each time, so a finished movement
	/// can simply be restarted.
	/// </summary>
	public void shipMove() {
		myGroupFight.stateAI.waitStateAI.movement = new MoveMovement();
		myGroupFight.stateAI.waitStateAI.movement.myState = myGroupFight.stateAI.waitStateAI;
		myGroupFight.stateAI.waitStateAI.movement.startMovement();
	}

	/// <summary>
	/// Time markers start one interval in the past so the first hit reaction and the first plane
	/// launch are not delayed. mapInit and listInit must run before memeberInit, which reads
	/// mapList and fills listAI.
	/// </summary>
	public void startGame(bool isFriendly) {
		isFriend = isFriendly;
		startAttackTime = Time.time - intervalAttackTime;
		dispathWarplaneTime = Time.time - dispathWarplaneIntervalTime;
		if (myGroup.produceTime == 0f && (myGroup.flushMission <= 0 || SO_Task.instance.allTask.isMissionConcurrent)) {
			setBlushStart();
		}
		if (isFriendly) {
			base.gameObject.name = "friend_grounp" + groupListIndex;
		} else {
			base.gameObject.name = "enemy_grounp" + groupListIndex;
		}
		mapInit();
		listInit();
		memeberInit(mapList[myGroup.mapIndex - 1].transform.position);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void startMove() {
		if (!isHaveDefencePath) {
			autoPahtAI.startMove();
		} else {
			randomPathAI.startRandomMove();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Nothing runs while the squad is dead or the game is paused or over. Before spawn, checks run
	/// at most every five seconds. Distance-triggered squads also spawn once the player comes
	/// within the squared range.
	/// </summary>
	private void Update() {
		if (!groupIsDied && !GunshipGameData.isGamePause && !GunshipGameData.isGameEnd) {
			if (!isBlush && isStartToBlush) {
				if (myGroup.isFlushFromDistance) {
					if (Time.time - checkCanFlushTime > checkCanFlushIntervalTime) {
						if (getDistance(loadGroupMessage.transform.position, controler.so_plane.planeSelf.transform.position) <= 362880f) {
							checkCanBlush();
						}
					}
				}
				if (Time.time - checkCanFlushTime > checkCanFlushIntervalTime) {
					// Enemy squads with a production time over 20 seconds may spawn early when the
					// hostile side lacks squads.
					if (myGroup.produceTime > 20f && !isFriend) {
						if (Hostile_AI.instance.isLackGrounp) {
							checkCanBlush();
						} else if (Time.time - startTime > myGroup.produceTime) {
							checkCanBlush();
						}
					} else if (Time.time - startTime > myGroup.produceTime) {
						checkCanBlush();
					}
				}
			}
			// After spawn, the first frame with the game started records the time, and isNormaly
			// is set three seconds later.
			if (isBlush && !isNormaly && GunshipGameData.isGameStart) {
				if (!isStarted) {
					isStarted = true;
					checkCanFlushTime = Time.time;
				} else if (Time.time - checkCanFlushTime >= 3f) {
					isNormaly = true;
				}
			}
			for (int i = 0; i < groupAIList.Count; i++) {
				groupAIList[i].updateMessage();
			}
			if (isLookingAround) {
				updateGroupLookAround();
			}
			if (isGrounpReady) {
				updateGroupPrepare();
			}
			if (isGrounpAttacked) {
				updateGroupAttack();
			}
			if (isEscaped) {
				updateGroupEscape();
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Ordinary members turn toward their target over the first 0.5 seconds of the attack, blending
	/// from the stored start rotation; 0.25 s in, the blend factor is 0.5. Members that are moving,
	/// not visible, or are people do not turn. Boss squads and the carrier instead restart the ship
	/// movement whenever it ends.
	/// </summary>
	public void updateGroupAttack() {
		for (int i = 0; i < groupAIList.Count; i++) {
			if (!checkIsBoss() && !checkIsShipCarry(i)) {
				if (checkCanShot(i) && groupAIList[i].shotAimObj != null && !groupAIList[i].isMoving && !SO_MobileLayer.checkAIAttackNotRotate() && groupAIList[i].checkIsVisiable() && groupAIList[i].showType != Base_AI.SHOW_TYPE.person && Time.time - groupAttackStartTime < 0.5f) {
					groupAIList[i].rotate(attackStartRotateList[i], Quaternion.LookRotation(new Vector3(groupAIList[i].shotAimObj.transform.position.x, groupAIList[i].transform.position.y, groupAIList[i].shotAimObj.transform.position.z) - groupAIList[i].transform.position), (Time.time - groupAttackStartTime) / 0.5f);
				}
				continue;
			} else {
				if (isShipMoved) {
					if (myGroupFight.stateAI.waitStateAI.movement.checkIsEnd()) {
						shipMove();
					}
					continue;
				}
				if (checkIsBoss() && myGroupFight.stateAI.waitStateAI.movement.checkIsEnd()) {
					shipMove();
				}
				continue;
			}
		}
		groupShotTargetAim(false);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Each escaping member moves from its start point along its new heading at movingSpeed for
	/// movingTime seconds. The position is snapped to terrain height and tilted to follow the
	/// slope. Points with no terrain height are skipped for that frame.
	/// </summary>
	public void updateGroupEscape() {
		for (int i = 0; i < groupAIList.Count; i++) {
			Base_AI ai = groupAIList[i];
			if (ai.checkCanMoveAway() && ai.isMoving) {
				if (Time.time - ai.moveStartTime <= ai.movingTime) {
					Vector3 target = ai.moveStartPosition + (Time.time - ai.moveStartTime) * ai.movingSpeed * ai.newMovingDirection;
					float heightPosition = controler.so_scene.heightManager.getHeightPosition(target);
					float lookY = 0f;
					if (heightPosition != SO_HeightManager.notInReach) {
						Vector3 delta = new Vector3(target.x, heightPosition, target.z) - ai.transform.position;
						Quaternion rotation = Quaternion.identity;
						if (delta != Vector3.zero) {
							rotation = Quaternion.Lerp(ai.transform.rotation, Quaternion.LookRotation(delta), 50f * Time.deltaTime);
						}
						if (ai.isRightDirection()) {
							ai.transform.eulerAngles = new Vector3(rotation.eulerAngles.x, ai.transform.eulerAngles.y, rotation.eulerAngles.z);
						} else {
							ai.transform.eulerAngles = new Vector3(0f - rotation.eulerAngles.x, ai.transform.eulerAngles.y, 0f - rotation.eulerAngles.z);
						}
						ai.transform.position = new Vector3(target.x, heightPosition, target.z);
					}
					// lookY is always 0, so the facing stays level while escapeRotate turns the
					// member toward its heading.
					ai.escapeRotate(Quaternion.LookRotation(new Vector3(ai.newMovingDirection.x, lookY, ai.newMovingDirection.z)), 4f);
					continue;
				}
				ai.isMoving = false;
			}
		}
		// The escape state ends only once no member is still moving.
		bool anyMoving = false;
		for (int j = 0; j < groupAIList.Count; j++) {
			if (groupAIList[j].isMoving) {
				anyMoving = true;
			}
		}
		isEscaped = anyMoving;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void updateGroupLookAround() {
	}

	/// <summary>
	/// Each ordinary member with a target turns on the spot to face it, with height ignored. Boss
	/// squads and the carrier keep the ship movement going instead.
	/// </summary>
	public void updateGroupPrepare() {
		for (int i = 0; i < groupAIList.Count; i++) {
			if (!checkIsBoss() && !checkIsShipCarry(i) && groupAIList[i].shotAimObj != null) {
				if (checkCanShot(i) && !groupAIList[i].isMoving) {
					groupAIList[i].rotate(Quaternion.LookRotation(new Vector3(groupAIList[i].shotAimObj.transform.position.x, groupAIList[i].transform.position.y, groupAIList[i].shotAimObj.transform.position.z) - groupAIList[i].transform.position));
				}
				continue;
			} else {
				if (isShipMoved) {
					if (myGroupFight.stateAI.waitStateAI.movement.checkIsEnd()) {
						shipMove();
					}
					continue;
				}
				if (checkIsBoss() && myGroupFight.stateAI.waitStateAI.movement.checkIsEnd()) {
					shipMove();
				}
				continue;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Spawn settings for a squad. mapIndex is 1-based into mapList. Each grounpMemberDetail entry
	/// holds a model id, an angle and a distance, and waitAvoidRate is a percentage.
	/// </summary>
	[Serializable]
	public class GROUNP {
		public int index;
		public List_AI.MEMBER grounpMember;
		public float produceTime;
		public List<string> grounpMemberDetail = new List<string>();
		public int mapIndex;
		public float speed;
		public float directionAngle;
		public int grounpIndex;
		public bool isFlushFromDistance;
		public int flushMission;
		public float waitAvoidRate;
		public float attackAvoidRate;
	}

	/// <summary>
	/// Range thresholds for the squad's state machine; memeberInit raises them for ship squads.
	/// </summary>
	[Serializable]
	public class GROUNP_FIGHT {
		public float prepareDistance;
		public float attackDistance;
		public StateAI stateAI;
	}
}
