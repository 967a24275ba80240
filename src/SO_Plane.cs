/*
 * Drives the player's warplane each frame. titlPlane turns tilt readings into turn rates, pitch
 * goals and flags, and moveWarplane(dir) or stopPlane turns direction input into bank goals and
 * easing percents; Update then consumes these. Update first eases the roll of planeSelf and the
 * pitch of planeUpStroy toward their goal angles and yaws planeParent. It then moves planeParent
 * by the held direction plus a decaying inertia from the previous direction, rebuilds currentSpeed
 * and asks the camera to follow. On a direction change the old direction, its speeds and the
 * switch time are saved so the inertia can fade out over half a second.
 */
using UnityEngine;

public class SO_Plane : MonoBehaviour
{
	/// <summary>
	/// FormerlySerializedAs lets Unity load values saved under the name given in the attribute, so
	/// removing it can drop those inspector assignments.
	/// </summary>
	[UnityEngine.Serialization.FormerlySerializedAs("ct_camera")]
	public SO_Camera so_camera;

	[UnityEngine.Serialization.FormerlySerializedAs("ct_cameraShake")]
	public SO_CameraShake so_cameraShake;

	/// <summary>
	/// Supplies the speed tuning (forwardSpeed, backSpeed, rightLeftSpeed, accTime, changeScale),
	/// health and currentSpeed that most methods here read or write.
	/// </summary>
	[UnityEngine.Serialization.FormerlySerializedAs("plane")]
	public WarplaneMine warplane;

	[UnityEngine.Serialization.FormerlySerializedAs("nguiPlay")]
	public UI_Play uiPlay;

	[UnityEngine.Serialization.FormerlySerializedAs("nguiHealth")]
	public UI_Health uiHealth;

	[UnityEngine.Serialization.FormerlySerializedAs("ct_scene")]
	public SO_Scene so_scene;

	[UnityEngine.Serialization.FormerlySerializedAs("ct_aim")]
	public SO_Aim so_aim;
	
	[UnityEngine.Serialization.FormerlySerializedAs("ct_teach")]
	public SO_Teach ct_teach;

	/// <summary>
	/// Carries the pitch (rotated about PLANE_UP_DOWN_AXIS) and the local offset set by
	/// planeUpStoryMove; init parents planeSelf under it, so the roll on planeSelf stacks on top of
	/// this pitch.
	/// </summary>
	public GameObject planeUpStroy;
	/// <summary>
	/// Holds world position and yaw; every movement method and the turn in Update write to this
	/// transform, and init and reset place it at so_scene.startGo.
	/// </summary>
	public GameObject planeParent;
	/// <summary>
	/// The model created by warplane.createPlane in init; only roll about PLANE_LEFT_RIGHT_AXIS is
	/// applied to it.
	/// </summary>
	public GameObject planeSelf;
	public GameObject planeMiddle;
	public GameObject planeMiddleUp;
	public GameObject planeMiddleLow;

	/// <summary>
	/// Their localPosition values are used as offsets: planeUpStoryMove scales them by
	/// forwardBackPercent or leftRightPercent to slide planeUpStroy.
	/// </summary>
	public Transform planeForwardMove;
	public Transform planeBackMove;
	public Transform planeLeftMove;
	public Transform planeRightMove;

	public Transform planeLeft;
	public Transform planeRight;
	public Transform planeUp;
	public Transform planeDown;
	public Transform planeInit;

	/// <summary>
	/// Eased toward 1 while moving forward, -1 backward and 0 otherwise by moveWarplane(dir) and
	/// stopPlane; its sign picks planeForwardMove or planeBackMove in planeUpStoryMove.
	/// </summary>
	public float forwardBackPercent;
	/// <summary>
	/// Set only in titlPlane toward -titlLeftRight/0.4, so a right tilt makes it negative and
	/// selects planeRightMove.
	/// </summary>
	public float leftRightPercent; 
	public float titlLeftRightData; //左右倾斜的数据值

	//私有变量
	private float leftRightTitlStartTime; //开始倾斜左右时的时间，超过autoRotateWaitTime后自动归位
	/// <summary>
	/// Time of the last switch away from a real direction; planeMoveFollowInertia measures the
	/// inertia fade from here.
	/// </summary>
	private float oldPlaneStartMoveTime;  //上次平面开始移动的时间，这是为了让物体运动的惯性 
	/// <summary>
	/// Tracked in degrees instead of read back from the transform; the adjust and resume methods
	/// keep it in step with each Rotate they apply, and the auto-roll in Update compares it to the
	/// goal for exact equality.
	/// </summary>
	private float planeSelfNowRotateAngle_LeftRight;//当前物体的左右转动角度
	private float planeSelfNowRotateAngle_UpDown;//当前物体的上下转动角度
	private float planeSelfRotateAngleGoal_LeftRight; //左右转动目标角度
	/// <summary>
	/// Set when a new direction starts; planeMoveFollowKey reads elapsed time from it for the
	/// acceleration curve, and adjustUpDownTitl uses it to ramp the pitch speed.
	/// </summary>
	private float planeStartMoveTime; //平面开始移动的时间
	/// <summary>
	/// Extra pitch computed in moveWarplane(dir) while moving forward; titlPlane adds it to the
	/// pitch goal only for forward directions.
	/// </summary>
	private float planeUpDownAddAngle; //在上下平移状态时，增加的角度
	private float upDownTitlStartTime; //开始上下倾斜状态时的时间

	//公共变量
	public float planeSelfRotateAngleGoal_UpDown; //上下转换角度
	/// <summary>
	/// Signed yaw rate in degrees per second from titlPlane, positive for a right tilt and negative
	/// for a left one; Update applies -value*deltaTime about planeParent's up.
	/// </summary>
	public float planeParentRotateSpeed; //平面旋转速度
	/// <summary>
	/// Anchors of titlPlane's piecewise turn mapping: Min at the dead-zone edge, Middle at tilt
	/// 0.1, Max at tilt 0.4.
	/// </summary>
	public float planeParentRotateSpeedMax = 90.0f; //平面最大角速度
	private float planeParentRotateSpeedMiddle = 10f; //平面中间角速度
	private float planeParentRotateSpeedMin = 2f; //平面最小角速度

	/// <summary>
	/// Also sets the random spread of plus or minus half this value applied when an auto-roll cycle
	/// ends.
	/// </summary>
	private float autoRotateWaitTime = 0.4f; //左右自动回复状态的时间，0.4秒之后飞机开始倾斜往左边

	public bool isStartTitl;
	public bool isTitlLeft; //是否向左倾斜
	public bool isTitlRight; //是否向右倾斜
	public bool isTitlUp; //是否往上倾斜，暂时不用
	public bool isTitlDown; //是否往下倾斜，暂时不用
	public SO_Plane.AUTO_ROTATE leftRightAutoRotate; //左右倾斜状态，一共有3中状态 (wait：正常的移动状态，会有0.4秒的判断进不进行自动回复倾斜；startAuto：立刻进行自动回复状态；resumeAuto：回复开始，当飞机倾斜角为0时，进入wait状态。)
	public SO_Plane.AUTO_ROTATE upDownAutoRotate; //上下倾斜状态
	/// <summary>
	/// Lerp rate for both percents: with deltaTime 0.02 each call closes 4% of the remaining gap.
	/// </summary>
	private float percentMoveSpeed = 2.0f; //移动系数平滑值的速度
	/// <summary>
	/// Scratch vector rewritten before each use: moveWarplane fills it for the current and then the
	/// old direction, and getPlaneNowSpeed does the same.
	/// </summary>
	public Vector3 planeMoveGoalDir; //飞机的移动方向
	public SO_Plane.ROTATE planeRotate; //飞机现在旋转状态
	public SO_Plane.ROTATE planeOldRotate; //上一个旋转值
	public SO_Plane.DIRECTION planeDirection; //飞行的方向
	public SO_Plane.DIRECTION oldPlaneDirection; //上一次移动方向  用于惯性计算

	/// <summary>
	/// Roll axis applied to planeSelf; the tracked roll angle and the rotation sign are opposite,
	/// so a tracked +30 is applied as a -30 degree turn about this axis.
	/// </summary>
	private Vector3 PLANE_LEFT_RIGHT_AXIS = Vector3.back ; //左右移动旋转轴
	/// <summary>
	/// Pitch axis applied to planeUpStroy, with the same opposite-sign pairing between tracked
	/// angle and rotation.
	/// </summary>
	private Vector3   PLANE_UP_DOWN_AXIS = Vector3.right ; //上下移动旋转轴

	/// <summary>
	/// Speed along the main axis of the held direction, recomputed each frame by planeMoveFollowKey
	/// and copied to oldSpeed on a direction change.
	/// </summary>
	public float speed; //飞机的速度
	/// <summary>
	/// Second component used only by diagonal directions (their forward or back share); straight
	/// directions set it to 0.
	/// </summary>
	public float speedTwo; //飞机另一个方向速度
	
	/// <summary>
	/// Decaying copies of oldSpeed and oldSpeedTwo produced by planeMoveFollowInertia and reused by
	/// getPlaneNowSpeed.
	/// </summary>
	public float inertiaSpeed; //惯性速度
	public float inertiaSpeedTwo ; //另一个方向的惯性速度
	public float oldSpeed; //飞机上一个方向速度
	public float oldSpeedTwo; //飞机另一个方向上一个速度

	/// <summary>
	/// Set by titlPlane; Update pitches toward the goal while it is true and levels out while it is
	/// false.
	/// </summary>
	public bool isUpDown; //是否是在上下倾斜状态，用来左右移动时避让按键区域
	/// <summary>
	/// Last up-down reading; it starts and resets at SO_Operate.TITL_UP_DOWN_MIDDLE, the neutral
	/// value every up-down formula here measures from.
	/// </summary>
	private float titlUpDownData = SO_Operate.TITL_UP_DOWN_MIDDLE; //上下倾斜的数据值
	/// <summary>
	/// Sampled with elapsed time scaled by warplane.accTime; its output is a Lerp factor, so values
	/// outside 0..1 are clamped by Mathf.Lerp.
	/// </summary>
	public AnimationCurve planeAccCurve; //加速度的曲线
	/// <summary>
	/// Written by moveWarplane from so_scene.checkWarplaneOutOfBounds; getPlaneNowSpeed rebuilds
	/// currentSpeed only while it is true.
	/// </summary>
	public bool isOutOfBounds; //飞机是否走出边界
	
	public GameObject speedLineParent; //速度线的父物体
	public float speedLineAlpha; //速度线的alpha值
	public SpeedByLineMove speedLineMove; //速度线的重复速度
	public Material speedLineMaterial; //速度线的材质
	/// <summary>
	/// titlPlane scales this: 0.8 of it (20 degrees) at the low extreme and 0.66 of it (16.5
	/// degrees) at the high extreme.
	/// </summary>
	private float planeSelfRotateMaxAngle_UpDown = 25.0f; //上下翻转时的最大角度
	/// <summary>
	/// Created in init from warplane.warplaneBobySelf and kept inactive until getFullStateStart.
	/// </summary>
	public GameObject planeBodyClone; //飞机模型的克隆体，用于全聚焦状态 展示飞机的偏移
	/// <summary>
	/// Roll speed in degrees per second; moveWarplane(dir) sets it to 40 for lateral input, and
	/// Update lowers it to 5 for the slow auto-roll.
	/// </summary>
	private float planeSelfRotateSpeed_LeftRight = 40f;

	/// <summary>
	/// Pitch speed; zeroed whenever a direction with a vertical part starts and ramped back to 40
	/// by adjustUpDownTitl.
	/// </summary>
	private float planeSelfRotateSpeed_UpDown = 40f;

	public GUIText t;
	
	/// <summary>
	/// Set in Awake, so with several SO_Plane objects the last one to wake is the one held here.
	/// </summary>
	public static SO_Plane instance;
	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Steps the roll of planeSelf toward its goal by at most speed*deltaTime per call. Example
	/// with speed 40 and deltaTime 0.02: the step is 0.8, so from 0 toward goal 30 the angle grows
	/// 0.8 per frame, and when the gap is 0.5 it rotates exactly that and sets the tracked angle
	/// equal to the goal.
	/// </summary>
	public void adjustLeftRightTitl()
	{
		float goalToNowAngle = this.planeSelfRotateAngleGoal_LeftRight - this.planeSelfNowRotateAngle_LeftRight;

		if (Mathf.Abs(goalToNowAngle) > planeSelfRotateSpeed_LeftRight * Time.deltaTime)
		{
			if (goalToNowAngle > 0.0f)
			{
				this.planeSelf.transform.Rotate(PLANE_LEFT_RIGHT_AXIS, -planeSelfRotateSpeed_LeftRight * Time.deltaTime);
				this.planeSelfNowRotateAngle_LeftRight += planeSelfRotateSpeed_LeftRight * Time.deltaTime;
			}
			else
			{
				this.planeSelf.transform.Rotate(PLANE_LEFT_RIGHT_AXIS, planeSelfRotateSpeed_LeftRight * Time.deltaTime);
				this.planeSelfNowRotateAngle_LeftRight -= planeSelfRotateSpeed_LeftRight * Time.deltaTime;
			}
		}
		else if(goalToNowAngle != 0)
		{
			// Rotating by the exact remaining gap instead of a full step keeps the angle from
			// overshooting and swinging back and forth around the goal.
			this.planeSelf.transform.Rotate(PLANE_LEFT_RIGHT_AXIS, -goalToNowAngle);
			this.planeSelfNowRotateAngle_LeftRight = this.planeSelfRotateAngleGoal_LeftRight;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Same stepping for pitch on planeUpStroy, but the step speed first eases back toward 40. The
	/// Lerp factor (elapsed since planeStartMoveTime)/2 reaches 1 after two seconds, e.g. 0.25 at
	/// 0.5 s; because the current value is fed back in, the speed rises faster than that factor
	/// alone suggests.
	/// </summary>
	public void adjustUpDownTitl()
	{
		planeSelfRotateSpeed_UpDown = Mathf.Lerp(planeSelfRotateSpeed_UpDown, 40.0f, (Time.time - planeStartMoveTime) / 2);
		float goalToNowAngle = this.planeSelfRotateAngleGoal_UpDown - this.planeSelfNowRotateAngle_UpDown;

		if (Mathf.Abs(goalToNowAngle) > planeSelfRotateSpeed_UpDown * Time.deltaTime)
		{
			if (goalToNowAngle > 0.0f)
			{
				this.planeUpStroy.transform.Rotate(PLANE_UP_DOWN_AXIS, -planeSelfRotateSpeed_UpDown * Time.deltaTime);
				this.planeSelfNowRotateAngle_UpDown += planeSelfRotateSpeed_UpDown * Time.deltaTime;
			}
			else
			{
				this.planeUpStroy.transform.Rotate(PLANE_UP_DOWN_AXIS, planeSelfRotateSpeed_UpDown * Time.deltaTime);
				this.planeSelfNowRotateAngle_UpDown -= planeSelfRotateSpeed_UpDown * Time.deltaTime;
			}
		}
		else if (goalToNowAngle != 0)
		{
			this.planeUpStroy.transform.Rotate(PLANE_UP_DOWN_AXIS, -goalToNowAngle );
			this.planeSelfNowRotateAngle_UpDown = this.planeSelfRotateAngleGoal_UpDown;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//对敌人子弹的不同避让方式
	public void avoid()
	{

	}

	//无极开始的时候, 飞机归基本飞行状态
	public void bringBack()
	{
		// Unlike reset, keeps planeParent where it is and does not call warplane.reset; it only
		// straightens the inner transforms and clears direction, tilt and turn state.
		this.planeParent.SetActiveRecursively(true);
		this.planeUpStroy.transform.localRotation = Quaternion.identity;
		this.planeSelf.transform.position = this.planeUpStroy.transform.position;
		this.planeSelf.transform.localRotation = Quaternion.identity;

		planeRotate = SO_Plane.ROTATE.WAIT;
		oldPlaneDirection = SO_Plane.DIRECTION.WAIT;
		planeDirection = SO_Plane.DIRECTION.WAIT;
		isStartTitl = isTitlUp = isTitlDown = isTitlLeft = isTitlRight = isUpDown = false;
		// Zeroing the tracked angles together with the identity rotations above keeps tracked
		// values and transforms in step; clearing only one of them would make the adjust methods
		// rotate by stale amounts.
		forwardBackPercent = leftRightPercent = planeSelfRotateAngleGoal_UpDown = planeSelfNowRotateAngle_UpDown = planeParentRotateSpeed
			= planeSelfRotateAngleGoal_LeftRight = planeSelfNowRotateAngle_LeftRight  = titlLeftRightData = 0;
		// The up-down reading returns to its neutral value rather than zero, because every up-down
		// formula measures from TITL_UP_DOWN_MIDDLE.
		titlUpDownData = SO_Operate.TITL_UP_DOWN_MIDDLE;
		upDownTitlStartTime = Time.time;

		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//检测血量小于20%时的教学
	public void checkHealthTeach()
	{
		// Fires once health is positive and at most 20% of allHealth, e.g. 20 of 100, and only if
		// DocFileData.checkHaveResumeHealth reports false; reduceHealth calls it after each
		// counted hit.
		if (this.warplane.nowHealth > 0 && this.warplane.nowHealth / this.warplane.allHealth <= 0.2f && DocFileData.checkHaveResumeHealth() == false)
		{
			this.ct_teach.teachResumeHealthStart();
			UI_OneItem.instance.playState = UI_Play.STATE.resumeHealthTeach;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public bool checkTitlRelyRotate()
	{
		return true;
	}

	//退出全聚焦状态
	public void getFullStateEnd()
	{
		// Reverses getFullStateStart by hiding the clone and showing the real body and swing
		// objects; the clone stays parented where getFullStateStart put it.
		this.planeBodyClone.active = false;
		this.warplane.warplaneBobySelf.active = true;
		this.warplane.warplaneSwingSelf.active = true;
	}

	//进入全聚焦状态下start
	public void getFullStateStart()
	{
		this.planeBodyClone.active = true;
		// Parents the clone under the camera-relation plane entry for the current
		// GunshipGameData.planeIndex and zeroes its local pose so it sits exactly at that anchor.
		this.planeBodyClone.transform.parent = so_camera.myCamera.GetComponent<WarplaneCameraRelation>().plane[GunshipGameData.planeIndex].transform;
		this.planeBodyClone.transform.localPosition = Vector3.zero;
		this.planeBodyClone.transform.localRotation = Quaternion.identity;

		// The real body is hidden while the clone shows; planeUpStoryMove also drops its offset
		// while GunshipGameData.isFullState is true.
		this.warplane.warplaneBobySelf.active = false;
		this.warplane.warplaneSwingSelf.active = false;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//获取飞机此时现在移动的速度，这样会有方向的速度
	public void getPlaneNowSpeed()
	{
		// currentSpeed is rebuilt only in this branch; when isOutOfBounds is false it keeps its
		// previous value.
		if(this.isOutOfBounds)
		{
			warplane.currentSpeed = Vector3.zero;
			if (this.isTitlLeft || this.isTitlRight)
			{   //向左转的速度
				// Turning adds a sideways speed proportional to the yaw rate: 90 degrees per
				// second gives 90/(2π)*1.5 ≈ 21.5 along -right, and a negative rate flips it.
				warplane.currentSpeed = -this.planeParent.transform.right * (planeParentRotateSpeed / (2 * Mathf.PI) * 1.5f);
			}

			//当前滑动状态的速度
			planeMoveGoalDir = getSelfUpDownVel(warplane.planeForward, planeDirection);
			// Mirrors the moves of planeMoveFollowKey, but diagonals here use the unit vertical
			// direction plus or minus right without the /2; the whole sum is halved at the end
			// instead.
			switch (planeDirection)
			{
				case SO_Plane.DIRECTION.UP:
					warplane.currentSpeed += planeMoveGoalDir.normalized * speed;
					break;
				case SO_Plane.DIRECTION.DOWN:
					warplane.currentSpeed -= planeMoveGoalDir.normalized * speed;
					break;
				case SO_Plane.DIRECTION.LEFT:
					warplane.currentSpeed -= this.planeParent.transform.right * speed;
					break;
				case SO_Plane.DIRECTION.RIGHT:
					warplane.currentSpeed += this.planeParent.transform.right * speed;
					break;
				case SO_Plane.DIRECTION.UP_LEFT:
					warplane.currentSpeed += (planeMoveGoalDir.normalized - this.planeParent.transform.right) * (speed + speedTwo);
					break;
				case SO_Plane.DIRECTION.UP_RIGHT:
					warplane.currentSpeed += (planeMoveGoalDir.normalized + this.planeParent.transform.right) * (speed + speedTwo);
					break;
				case SO_Plane.DIRECTION.DOWN_LEFT:
					warplane.currentSpeed += (-planeMoveGoalDir.normalized - this.planeParent.transform.right) * (speed + speedTwo);
					break;
				case SO_Plane.DIRECTION.DOWN_RIGHT:
					warplane.currentSpeed += (-planeMoveGoalDir.normalized + this.planeParent.transform.right) * (speed + speedTwo);
					break;
			}

			//获取上一次滑动状态的速度
			planeMoveGoalDir = getSelfUpDownVel(warplane.planeForward, oldPlaneDirection);
			// The inertia part needs the old direction's vertical component, so the vector is
			// rebuilt for oldPlaneDirection before this switch.
			switch (oldPlaneDirection)
			{
				case SO_Plane.DIRECTION.UP:
					warplane.currentSpeed += planeMoveGoalDir.normalized * inertiaSpeed;
					break;
				case SO_Plane.DIRECTION.DOWN:
					warplane.currentSpeed -= planeMoveGoalDir.normalized * inertiaSpeed;
					break;
				case SO_Plane.DIRECTION.LEFT:
					warplane.currentSpeed -= this.planeParent.transform.right * inertiaSpeed;
					break;
				case SO_Plane.DIRECTION.RIGHT:
					warplane.currentSpeed += this.planeParent.transform.right * inertiaSpeed;
					break;
				case SO_Plane.DIRECTION.UP_LEFT:
					warplane.currentSpeed += (planeMoveGoalDir.normalized - this.planeParent.transform.right) * (inertiaSpeed + inertiaSpeedTwo);
					break;
				case SO_Plane.DIRECTION.UP_RIGHT:
					warplane.currentSpeed += (planeMoveGoalDir.normalized + this.planeParent.transform.right) * (inertiaSpeed + inertiaSpeedTwo);
					break;
				case SO_Plane.DIRECTION.DOWN_LEFT:
					warplane.currentSpeed += (-planeMoveGoalDir.normalized - this.planeParent.transform.right) * (inertiaSpeed + inertiaSpeedTwo);
					break;
				case SO_Plane.DIRECTION.DOWN_RIGHT:
					warplane.currentSpeed += (-planeMoveGoalDir.normalized + this.planeParent.transform.right) * (inertiaSpeed + inertiaSpeedTwo);
					break;
			}

			// Halving comes last: forward speed 10 plus forward inertia 4 along the same unit
			// direction gives a currentSpeed of magnitude 7.
			warplane.currentSpeed = warplane.currentSpeed * 0.5f;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//获取飞机的forwar方向，这是因为在DIRECTION UP  LEFT等时会把速度配合forward方向配合，这样不会有太大的错误感觉
	public void getPlaneForward()
	{
		// The aim object's position is fed to ViewportToWorldPoint, so its x and y are read as
		// viewport coordinates; adding 10 to z places the world point 10 units in front of the
		// camera.
		Vector3 aimGo = so_camera.myCamera.ViewportToWorldPoint(so_aim.aimParentGo.transform.position + new Vector3(0, 0, 10));

		Vector3 cameraGoPos = this.so_camera.transform.position;
		// planeForward is the camera-to-aim vector, so forward and back moves follow where the aim
		// points rather than planeParent's own forward.
		warplane.planeForward = aimGo - cameraGoPos;
	}

	//获取实际的ApplyVelocity，不断随着飞机上下倾斜角度的不同而不同
	public Vector3 getSelfUpDownVel(Vector3 vel, SO_Plane.DIRECTION dir)
	{
		//这是向上的时候飞机的角度
		if (dir == SO_Plane.DIRECTION.UP || dir == SO_Plane.DIRECTION.UP_LEFT || dir == SO_Plane.DIRECTION.UP_RIGHT)
		{
			// Keeps vel's x and z and replaces y with a fraction of the horizontal length that
			// depends on how far titlUpDownData is from TITL_UP_DOWN_MIDDLE; directions outside
			// the up and down families come back unchanged.
			if (titlUpDownData >= SO_Operate.TITL_UP_DOWN_MIDDLE)
			{
				// Within 0.06 of neutral the forward path stays level, with y set to 0.
				if (titlUpDownData - SO_Operate.TITL_UP_DOWN_MIDDLE <= 0.06f)
				{
					vel = new Vector3(vel.x, 0, vel.z);
				}
				else
				{
					// Past that zone the fraction grows linearly to 0.6 at TITL_UP_DOWN_MAX, with
					// y negated: for vel (3, y, 4) the horizontal length is 5, so at MAX y becomes
					// -3.
					vel = new Vector3(vel.x, -Mathf.Sqrt(vel.x * vel.x + vel.z * vel.z) * (titlUpDownData - SO_Operate.TITL_UP_DOWN_MIDDLE - 0.06f) / (SO_Operate.TITL_UP_DOWN_MAX - SO_Operate.TITL_UP_DOWN_MIDDLE - 0.06f) * 0.6f, vel.z);
				}
			}
			else
			{
				if (SO_Operate.TITL_UP_DOWN_MIDDLE - titlUpDownData <= 0.06f)
				{
					vel = new Vector3(vel.x, 0, vel.z);
				}
				else
				{
					// On the other side the fraction reaches 1.25 at TITL_UP_DOWN_MIN, so the same
					// (3, y, 4) gives y = 6.25 there.
					vel = new Vector3(vel.x, Mathf.Sqrt(vel.x * vel.x + vel.z * vel.z) * (titlUpDownData + 0.06f - SO_Operate.TITL_UP_DOWN_MIDDLE) / (SO_Operate.TITL_UP_DOWN_MIN + 0.06f - SO_Operate.TITL_UP_DOWN_MIDDLE) * 1.25f, vel.z);
				}
			}
			// Forward diagonals keep only half the vertical part, e.g. -3 becomes -1.5.
			if (dir != SO_Plane.DIRECTION.UP)
			{
				vel = new Vector3(vel.x, vel.y / 2, vel.z);
			}
			return vel;
		}

		if (dir == SO_Plane.DIRECTION.DOWN || dir == SO_Plane.DIRECTION.DOWN_LEFT || dir == SO_Plane.DIRECTION.DOWN_RIGHT)
		{
			// Backward moves have no dead zone: the fraction is (titl - MIDDLE)/(MAX - MIDDLE)
			// times 0.15 at or below neutral and 0.3 above it, so at MAX a horizontal length of 5
			// gives y = -1.5; backward diagonals halve this too.
			if (titlUpDownData <= SO_Operate.TITL_UP_DOWN_MIDDLE)
			{
				vel = new Vector3(vel.x, -Mathf.Sqrt(vel.x * vel.x + vel.z * vel.z) * (titlUpDownData - SO_Operate.TITL_UP_DOWN_MIDDLE) / (SO_Operate.TITL_UP_DOWN_MAX - SO_Operate.TITL_UP_DOWN_MIDDLE) * 0.15f, vel.z);
			}
			else
			{
				vel = new Vector3(vel.x, -Mathf.Sqrt(vel.x * vel.x + vel.z * vel.z) * (titlUpDownData - SO_Operate.TITL_UP_DOWN_MIDDLE) / (SO_Operate.TITL_UP_DOWN_MAX - SO_Operate.TITL_UP_DOWN_MIDDLE) * 0.3f, vel.z);
			}
			if (dir != SO_Plane.DIRECTION.DOWN)
			{
				vel = new Vector3(vel.x, vel.y / 2, vel.z);
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
		return vel;
	}

	//从仓库里拿出战机模型,初始化飞机
	public void init()
	{
		// Must run before Update moves anything: it creates planeSelf for the chosen
		// GunshipGameData.planeIndex and parents it under planeUpStroy, so roll and pitch stack.
		this.planeSelf = this.warplane.createPlane(GunshipGameData.planeIndex);
		this.planeSelf.transform.parent = this.planeUpStroy.transform;
		this.planeSelf.transform.position = this.planeUpStroy.transform.position;

		// The clone is made after the plane is created and stays inactive until getFullStateStart.
		this.planeBodyClone = Instantiate(this.warplane.warplaneBobySelf) as GameObject;
		this.planeBodyClone.active = false;
		// planeParent starts at so_scene.startGo's pose; reset returns it to the same anchor.
		this.planeParent.transform.rotation = so_scene.startGo.transform.rotation;
		this.planeParent.transform.position = so_scene.startGo.transform.position;

		this.upDownTitlStartTime = Time.time;
		All_Powerful_Func.setLayer(this.planeParent, "Plane");
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	//移动战机
	public void moveWarplane()
	{
		// Order matters: planeForward must be fresh before getSelfUpDownVel reads it, and the
		// shared planeMoveGoalDir is rebuilt for the old direction between the key move and the
		// inertia move because each of them reads it.
		getPlaneForward();  //首先获取飞机的forward方向

		// Captured before both moves so so_scene.checkWarplaneOutOfBounds receives the position
		// from the start of this frame.
		Vector3 oldPos = planeParent.transform.position;
		planeMoveGoalDir = getSelfUpDownVel(warplane.planeForward, planeDirection); //获取飞机的实际移动方向
		planeMoveFollowKey();  //飞机根据Title信息 按键移动和飞机的惯性移动
		planeMoveGoalDir = getSelfUpDownVel(warplane.planeForward, oldPlaneDirection);
		planeMoveFollowInertia();

		isOutOfBounds = so_scene.checkWarplaneOutOfBounds(oldPos); //飞机是否出场地

		// Runs after movement so the inner offset uses this frame's percents.
		planeUpStoryMove(); //飞机内里飞机的偏移
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//执行移动
	public void moveWarplane(SO_Plane.DIRECTION dir)
	{
		// The Lerp steps below use Time.deltaTime, so each call advances the easing by one frame's
		// worth; the switch bookkeeping runs only when dir differs from planeDirection.
		SO_Audio.instance.setPlaneSwingPitch(true);
		if (dir != this.planeDirection)
		{
			// Leaving a real direction saves it, its speeds and the time so planeMoveFollowInertia
			// can fade them; starting from WAIT keeps whatever inertia stopPlane already saved.
			if (this.planeDirection != SO_Plane.DIRECTION.WAIT)
			{
				this.oldPlaneDirection = this.planeDirection;
				this.oldSpeed = this.speed;
				this.oldSpeedTwo = this.speedTwo;
				this.oldPlaneStartMoveTime = Time.time;
			}
			// Restarts the acceleration curve in planeMoveFollowKey for the new direction.
			this.planeStartMoveTime = Time.time;
			if(dir == SO_Plane.DIRECTION.UP || dir == SO_Plane.DIRECTION.DOWN || dir == SO_Plane.DIRECTION.UP_LEFT || dir == SO_Plane.DIRECTION.UP_RIGHT || dir == SO_Plane.DIRECTION.DOWN_LEFT || dir == SO_Plane.DIRECTION.DOWN_RIGHT)
			{ 
				// Starting any direction with a vertical part drops the pitch speed to 0, and
				// adjustUpDownTitl ramps it back to 40.
				planeSelfRotateSpeed_UpDown = 0;
			}
		}

		if (dir == SO_Plane.DIRECTION.LEFT || dir == SO_Plane.DIRECTION.UP_LEFT || dir == SO_Plane.DIRECTION.DOWN_LEFT)
		{  //向左移动时，向右倾斜一定角度
			// Lateral input banks the model: goal +30 for the left-side directions and -30 for the
			// right-side ones, at 40 degrees per second; UP, DOWN and WAIT leave the bank goal as
			// it was.
			planeSelfRotateAngleGoal_LeftRight = 30f;
			planeSelfRotateSpeed_LeftRight = 40;
		}
		else if(dir == SO_Plane.DIRECTION.RIGHT || dir == SO_Plane.DIRECTION.DOWN_RIGHT || dir == SO_Plane.DIRECTION.UP_RIGHT)
		{  //向右移动时，向左倾斜一定角度
			planeSelfRotateAngleGoal_LeftRight = -30f;
			planeSelfRotateSpeed_LeftRight = 40;
		}

		if(dir == SO_Plane.DIRECTION.UP || dir == SO_Plane.DIRECTION.UP_LEFT || dir == SO_Plane.DIRECTION.UP_RIGHT)
		{
			// With percentMoveSpeed 2 and deltaTime 0.02, forwardBackPercent closes 4% of its gap
			// per call: 0, 0.04, 0.078 and on toward 1.
			this.forwardBackPercent = Mathf.Lerp(this.forwardBackPercent, 1, this.percentMoveSpeed * Time.deltaTime);
			this.setSpeedLine(); //设置前进速度线

			//计算飞机此刻应该往上翻转的附加角度

			if (isUpDown && titlUpDownData > SO_Operate.TITL_UP_DOWN_MIDDLE)
			{
				// With r the normalized distance from neutral toward TITL_UP_DOWN_MAX, the extra
				// pitch is -15r - 5: -5 just past neutral and -20 at MAX.
				planeUpDownAddAngle = (titlUpDownData - SO_Operate.TITL_UP_DOWN_MIDDLE) / (SO_Operate.TITL_UP_DOWN_MAX - SO_Operate.TITL_UP_DOWN_MIDDLE) * -15f + -5f;
			}
			else if (isUpDown && titlUpDownData < SO_Operate.TITL_UP_DOWN_MIDDLE)
			{
				// Here r is negative, so -10r + 5 rises above 5, e.g. r = -0.5 gives 10; when
				// isUpDown is false neither branch runs and the previous value stays.
				planeUpDownAddAngle = (titlUpDownData - SO_Operate.TITL_UP_DOWN_MIDDLE) / (SO_Operate.TITL_UP_DOWN_MAX - SO_Operate.TITL_UP_DOWN_MIDDLE) * -10f + 5f;
			}
			if (dir == SO_Plane.DIRECTION.UP_RIGHT || dir == SO_Plane.DIRECTION.UP_LEFT)
				planeUpDownAddAngle /= 2;
		}
		else if(dir == SO_Plane.DIRECTION.DOWN || dir == SO_Plane.DIRECTION.DOWN_LEFT || dir == SO_Plane.DIRECTION.DOWN_RIGHT)
		{
			this.forwardBackPercent = Mathf.Lerp(this.forwardBackPercent, -1, this.percentMoveSpeed * Time.deltaTime);
			// Backward, lateral-only and idle moves clear the extra pitch and fade the speed lines
			// instead of setting them.
			this.planeUpDownAddAngle = 0;

			this.reduceSpeedLineAlpha();
		}
		else
		{
			this.forwardBackPercent = Mathf.Lerp(this.forwardBackPercent, 0, this.percentMoveSpeed * Time.deltaTime);
			this.planeUpDownAddAngle = 0;
			this.reduceSpeedLineAlpha();
		}

		// planeDirection is updated last so the comparisons above still see the previous
		// direction.
		this.planeDirection = dir;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//不向左倾斜状态了
	public void noLeftRightTitl()
	{
		// Called from titlPlane when the left-right tilt is inside the dead zone; clearing both
		// tilt flags stops the yaw in Update, and the wait state lets resumeLeftRightTitl level
		// the bank.
		this.leftRightAutoRotate = SO_Plane.AUTO_ROTATE.wait;
		this.planeRotate = SO_Plane.ROTATE.WAIT;
		this.isStartTitl = false;
		this.isTitlLeft = false;
		this.isTitlRight = false;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	//由惯性作用的飞机移动方式
	public void planeMoveFollowInertia()
	{
		// inertiaScale 2 makes the Lerp factor reach 1 half a second after the switch: an old
		// speed of 10 is 5 after 0.25 s and 0 from 0.5 s on.
		float inertiaScale = 2.0f;
		// WAIT has no case, so with no saved direction nothing moves here.
		switch (this.oldPlaneDirection)
		{
			case SO_Plane.DIRECTION.UP:
				this.inertiaSpeed = Mathf.Lerp(this.oldSpeed, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.planeParent.transform.position += planeMoveGoalDir.normalized * this.inertiaSpeed * Time.deltaTime;
				break;
			case SO_Plane.DIRECTION.DOWN:
				this.inertiaSpeed = Mathf.Lerp(this.oldSpeed, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.planeParent.transform.position -= planeMoveGoalDir.normalized * this.inertiaSpeed * Time.deltaTime;
				break;
			case SO_Plane.DIRECTION.LEFT:
				this.inertiaSpeed = Mathf.Lerp(this.oldSpeed, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.planeParent.transform.position -= this.planeParent.transform.right * this.inertiaSpeed * Time.deltaTime;
				break;
			case SO_Plane.DIRECTION.RIGHT:
				this.inertiaSpeed = Mathf.Lerp(this.oldSpeed, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.planeParent.transform.position += this.planeParent.transform.right * this.inertiaSpeed * Time.deltaTime;
				break;
			case SO_Plane.DIRECTION.UP_LEFT:
				this.inertiaSpeed = Mathf.Lerp(this.oldSpeed, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.inertiaSpeedTwo = Mathf.Lerp(this.oldSpeedTwo, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				// The diagonal vector (unit vertical direction plus or minus right) is halved and
				// then multiplied by the sum of both decayed speeds, matching planeMoveFollowKey's
				// diagonal moves.
				this.planeParent.transform.position += (planeMoveGoalDir.normalized - this.planeParent.transform.right) / 2 * (this.inertiaSpeed + this.inertiaSpeedTwo) * Time.deltaTime;
				break;
			case SO_Plane.DIRECTION.UP_RIGHT:
				this.inertiaSpeed = Mathf.Lerp(this.oldSpeed, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.inertiaSpeedTwo = Mathf.Lerp(this.oldSpeedTwo, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.planeParent.transform.position += (planeMoveGoalDir.normalized + this.planeParent.transform.right) / 2 * (this.inertiaSpeed + this.inertiaSpeedTwo) * Time.deltaTime;
				break;
			case SO_Plane.DIRECTION.DOWN_LEFT:
				this.inertiaSpeed = Mathf.Lerp(this.oldSpeed, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.inertiaSpeedTwo = Mathf.Lerp(this.oldSpeedTwo, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.planeParent.transform.position += (-planeMoveGoalDir.normalized - this.planeParent.transform.right) / 2 * (this.inertiaSpeed + this.inertiaSpeedTwo) * Time.deltaTime;
				break;
			case SO_Plane.DIRECTION.DOWN_RIGHT:
				this.inertiaSpeed = Mathf.Lerp(this.oldSpeed, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.inertiaSpeedTwo = Mathf.Lerp(this.oldSpeedTwo, 0, (Time.time - this.oldPlaneStartMoveTime) * inertiaScale);
				this.planeParent.transform.position += (-planeMoveGoalDir.normalized + this.planeParent.transform.right) / 2 * (this.inertiaSpeed + this.inertiaSpeedTwo) * Time.deltaTime;
				break;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//首先飞机根据每个加速曲线 来获取飞机的每个方向速度，然后开始计算飞机此刻应该移动的方向和速度
	public void planeMoveFollowKey()
	{
		// Also the floor for lateral speed: it is held at no less than half of
		// warplane.rightLeftSpeed.
		float leftRightSpeedScale = 0.5f; //飞机向左移动速度比较弱，这样才能让飞机不会在地图前方看不到
		// Each case derives speed from time since planeStartMoveTime through planeAccCurve; only
		// UP falls through to the shared move after the switch, the other cases move and return.
		switch (this.planeDirection)
		{
			case SO_Plane.DIRECTION.UP:
				// Two phases: until 1/accTime seconds the curve lifts speed from 0 to
				// forwardSpeed, then it keeps rising toward forwardSpeed*changeScale on a slower
				// time scale (×0.12). With accTime 2 the first phase lasts 0.5 s.
				if (Time.time - this.planeStartMoveTime > 1 / warplane.accTime)
				{  
					speed = Mathf.Lerp(warplane.forwardSpeed, warplane.forwardSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.12f));
				}
				else
				{
					speed = Mathf.Lerp(0, warplane.forwardSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime));
				}
				break;
			case SO_Plane.DIRECTION.DOWN:
				// Backward has a single phase up to warplane.backSpeed and moves against
				// planeMoveGoalDir.
				speed = Mathf.Lerp(0, warplane.backSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime));
				this.planeParent.transform.position -= planeMoveGoalDir.normalized * speed * Time.deltaTime;
				this.speedTwo = 0;
				return ;
			case SO_Plane.DIRECTION.LEFT:
				// Lateral moves use 0.7 of accTime for the first phase, so with accTime 2 it lasts
				// 1/1.4 ≈ 0.71 s, and 0.16 for the boost phase.
				if (Time.time - this.planeStartMoveTime > 1 / (warplane.accTime * 0.7f))
				{  
					speed = Mathf.Lerp(warplane.rightLeftSpeed, warplane.rightLeftSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.16f));
				}
				else
				{
					speed = Mathf.Lerp(0, warplane.rightLeftSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.7f));
				}
				// The floor is applied after the curve, e.g. rightLeftSpeed 8 gives at least 4
				// from the first frame.
				if (speed <= warplane.rightLeftSpeed * leftRightSpeedScale)
				{
					speed = warplane.rightLeftSpeed * leftRightSpeedScale;
				}
				this.speedTwo = 0;
				this.planeParent.transform.position -= this.planeParent.transform.right * speed * Time.deltaTime;
				return ;
			case SO_Plane.DIRECTION.RIGHT:
				if (Time.time - this.planeStartMoveTime > 1 / (warplane.accTime * 0.7f))
				{  
					speed = Mathf.Lerp(warplane.rightLeftSpeed, warplane.rightLeftSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.16f));
				}
				else
				{
					speed = Mathf.Lerp(0, warplane.rightLeftSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.7f));
				}
				if (speed <= warplane.rightLeftSpeed * leftRightSpeedScale)
				{
					speed = warplane.rightLeftSpeed * leftRightSpeedScale;
				}
				this.speedTwo = 0;
				this.planeParent.transform.position += this.planeParent.transform.right * speed * Time.deltaTime;
				return ;
			case SO_Plane.DIRECTION.UP_LEFT:
				if (Time.time - this.planeStartMoveTime > 1 / (warplane.accTime * 0.7f))
				{  
					speed = Mathf.Lerp(warplane.rightLeftSpeed, warplane.rightLeftSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.16f));
				}
				else
				{
					speed = Mathf.Lerp(0, warplane.rightLeftSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.7f));
				}

				// The forward share of a forward diagonal follows the same two-phase rule as UP,
				// switching at 1/accTime.
				if (Time.time - planeStartMoveTime <= 1 / warplane.accTime)
				{  
					speedTwo = Mathf.Lerp(0, warplane.forwardSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime));
				}
				else
				{
					speedTwo = Mathf.Lerp(warplane.forwardSpeed, warplane.forwardSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.12f));
				}

				if (speed <= warplane.rightLeftSpeed * leftRightSpeedScale)
				{
					speed = warplane.rightLeftSpeed * leftRightSpeedScale;
				}
				// Both components are halved and the direction is halved again below: speeds 8 and
				// 10 become 4 and 5, and the move is (dir ± right)/2 * 9, about 6.4 units per
				// second when the two unit vectors are perpendicular.
				speed = speed / 2;
				speedTwo = speedTwo / 2;
				this.planeParent.transform.position += 
					(planeMoveGoalDir.normalized - this.planeParent.transform.right) / 2 * (speed + speedTwo) * Time.deltaTime;
				return ;
			case SO_Plane.DIRECTION.UP_RIGHT:
				if (Time.time - this.planeStartMoveTime > 1 / (warplane.accTime * 0.7f))
				{  
					speed = Mathf.Lerp(warplane.rightLeftSpeed, warplane.rightLeftSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.16f));
				}
				else
				{
					speed = Mathf.Lerp(0, warplane.rightLeftSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.7f));
				}

				if (Time.time - planeStartMoveTime <= 1 / warplane.accTime)
				{  
					speedTwo = Mathf.Lerp(0, warplane.forwardSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime));
				}
				else
				{
					speedTwo = Mathf.Lerp(warplane.forwardSpeed, warplane.forwardSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.12f));
				}

				if (speed <= warplane.rightLeftSpeed * leftRightSpeedScale)
				{
					speed = warplane.rightLeftSpeed * leftRightSpeedScale;
				}
				speed = speed / 2;
				speedTwo = speedTwo / 2;
				this.planeParent.transform.position +=
					(planeMoveGoalDir.normalized + this.planeParent.transform.right) / 2 * (speed + speedTwo) * Time.deltaTime;
				return ;
			case SO_Plane.DIRECTION.DOWN_LEFT:
				if (Time.time - this.planeStartMoveTime > 1 / (warplane.accTime * 0.7f))
				{  
					speed = Mathf.Lerp(warplane.rightLeftSpeed, warplane.rightLeftSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.16f));
				}
				else
				{
					speed = Mathf.Lerp(0, warplane.rightLeftSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.7f));
				}
				// Backward diagonals take their back share from warplane.backSpeed in one phase,
				// with no boost phase.
				this.speedTwo = Mathf.Lerp(0, warplane.backSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime));
				if (speed <= warplane.rightLeftSpeed * leftRightSpeedScale)
				{
					speed = warplane.rightLeftSpeed * leftRightSpeedScale;
				}
				speed = speed / 2;
				speedTwo = speedTwo / 2;
				this.planeParent.transform.position +=
					(-planeMoveGoalDir.normalized - this.planeParent.transform.right) / 2 * (speed + speedTwo) * Time.deltaTime;
				return ;
			case SO_Plane.DIRECTION.DOWN_RIGHT:
				if (Time.time - this.planeStartMoveTime > 1 / (warplane.accTime * 0.7f))
				{  
					speed = Mathf.Lerp(warplane.rightLeftSpeed, warplane.rightLeftSpeed * warplane.changeScale, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.16f));
				}
				else
				{
					speed = Mathf.Lerp(0, warplane.rightLeftSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime * 0.7f));
				}
				this.speedTwo = Mathf.Lerp(0, warplane.backSpeed, planeAccCurve.Evaluate((Time.time - this.planeStartMoveTime) * warplane.accTime));
				if (speed <= warplane.rightLeftSpeed * leftRightSpeedScale)
				{
					speed = warplane.rightLeftSpeed * leftRightSpeedScale;
				}
				speed = speed / 2;
				speedTwo = speedTwo / 2;
				this.planeParent.transform.position +=
					(-planeMoveGoalDir.normalized + this.planeParent.transform.right) / 2 * (speed + speedTwo) * Time.deltaTime;
				return;
			// WAIT returns before moving and leaves speed as it was; stopPlane is what zeroes it.
			default :
			    return ;	
		}
		// Reached only by UP.
		this.speedTwo = 0;
		this.planeParent.transform.position += planeMoveGoalDir.normalized * speed * Time.deltaTime;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//飞机内部模型的移动
	public void planeUpStoryMove()
	{
		// Starts from zero so in full-focus state the inner model snaps back to its parent's
		// origin.
		Vector3 upStoryPos = Vector3.zero;
		if (GunshipGameData.isFullState == false)
		{
			if (forwardBackPercent >= 0)
			{
				upStoryPos += this.planeForwardMove.localPosition * this.forwardBackPercent;
			}
			else
			{
				// A negative percent times the negated back offset gives planeBackMove scaled by
				// the percent's size, e.g. -0.5 gives half of planeBackMove.localPosition; the
				// same holds for planeRightMove below.
				upStoryPos += -this.planeBackMove.localPosition * this.forwardBackPercent;
			}

			if (leftRightPercent >= 0)
			{
				upStoryPos += this.planeLeftMove.localPosition * this.leftRightPercent;
			}
			else
			{
				upStoryPos += -this.planeRightMove.localPosition * this.leftRightPercent;
			}
		}
		this.planeUpStroy.transform.localPosition = upStoryPos;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//根据敌人子弹的威力大小计算敌人的血量
	public void reduceHealth(Armament.TYPE type, float damge, Vector3 weaponVel)
	{
		// Damage is ignored once the game has ended.
		if (GunshipGameData.isGameEnd == false)
		{
			//这是为了造成反弹后的无效子弹，方便操作
			if (this.warplane.bringBackCount <= 0 || Time.time - this.warplane.bringBackTime >= this.warplane.bringBackNoMatchTime)
			{ 
				// Reached only if no bring-back has happened yet or warplane.bringBackNoMatchTime
				// has passed since the last one. In teach mode the passed damage is replaced:
				// Random.Range with int arguments gives 5 to 9 while health is at least 40%, and 0
				// below that.
				if (GunshipGameData.isTeach)
				{
					if (this.warplane.nowHealth / this.warplane.allHealth >= 0.4f)
					{
						damge = Random.Range(5, 10);
					}
					else
					{
						damge = 0;
					}
				}
				// The health UI and checkHealthTeach run before the death check below.
				this.warplane.nowHealth = this.warplane.nowHealth - damge;
				this.uiHealth.setWarplaneHealth();
				checkHealthTeach();
				if (this.warplane.nowHealth <= 0)
				{  
					so_cameraShake.diedShake();
					SO_CameraShotFarAndNear.instance.die();

					// Clamped to 0 before warplane.die so a hit larger than the remaining health
					// does not leave a negative value.
					this.warplane.nowHealth = 0;
					this.warplane.die();
				}
				else
				{
					// Armament.TYPE.NoGod hits get only the bullet shake; every other type gets
					// the missile shake and uiPlay.dropHealth.
					if (type != Armament.TYPE.NoGod)
					{
						so_cameraShake.missileShotShakeLeft();
						this.uiPlay.dropHealth();
					}
					else
					{
						so_cameraShake.bulletShotShake();
					}
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//减少速度线的alpha值
	public void reduceSpeedLineAlpha()
	{
		// Everything here is skipped unless SO_MobileLayer.checkHaveSpeedLine is true.
		if (SO_MobileLayer.checkHaveSpeedLine() == true)
		{
			// Fades at 4*deltaTime per call: with deltaTime 0.02 an alpha of 1 becomes 0.92, and
			// once under 0.1 it snaps to 0 and the lines are hidden.
			this.speedLineAlpha = Mathf.Lerp(this.speedLineAlpha, 0, 4.0f * Time.deltaTime);
			if (this.speedLineAlpha < 0.1f)
			{
				this.speedLineAlpha = 0;
				this.speedLineParent.SetActiveRecursively(false);
			}

			this.speedLineParent.transform.position = this.planeSelf.transform.position;
			this.speedLineParent.transform.rotation = this.planeUpStroy.transform.rotation;

			// The ratio is currentSpeed magnitude over half of forwardSpeed, so moving at
			// forwardSpeed gives 2 and a line speed of 1.6.
			float speedScaleTwo = warplane.currentSpeed.magnitude * 2 / warplane.forwardSpeed;
			this.speedLineMove.speed = speedScaleTwo * 0.8f;
			// Material alpha is 0.3 of speedLineAlpha, so full alpha shows as 0.3.
			this.speedLineMaterial.SetColor("_TintColor", new Color(1, 1, 1, this.speedLineAlpha * 0.3f));
			GunshipGameLogShow.Instance.GameShowUpdate();
		}
	}

	//回归初始画面
	public void reset()
	{
		// Full restart: also calls WarplaneMine.instance.findMessage and warplane.reset and moves
		// planeParent back to so_scene.startGo, which bringBack does not do.
		this.planeParent.SetActiveRecursively(true);
		WarplaneMine.instance.findMessage();
		// Assigns the start object's world rotation as the local rotation, which matches init's
		// world rotation only when planeParent has no rotated parent.
		this.planeParent.transform.localRotation = so_scene.startGo.transform.rotation;
		this.planeParent.transform.position = so_scene.startGo.transform.position;

		this.planeUpStroy.transform.localRotation = Quaternion.identity;

		this.planeSelf.transform.position = this.planeUpStroy.transform.position;
		this.planeSelf.transform.localRotation = Quaternion.identity;

		warplane.reset();
		planeRotate = SO_Plane.ROTATE.WAIT;
		oldPlaneDirection = SO_Plane.DIRECTION.WAIT;
		planeDirection = SO_Plane.DIRECTION.WAIT;
		isStartTitl = isTitlUp = isTitlDown = isTitlLeft = isTitlRight = isUpDown = false;
		forwardBackPercent = leftRightPercent = planeSelfRotateAngleGoal_UpDown = planeSelfNowRotateAngle_UpDown = planeParentRotateSpeed
			= planeSelfRotateAngleGoal_LeftRight = planeSelfNowRotateAngle_LeftRight = titlLeftRightData = 0;
		titlUpDownData = SO_Operate.TITL_UP_DOWN_MIDDLE;
		upDownTitlStartTime = Time.time;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//回复左右角度
	public void resumeLeftRightTitl()
	{
		// Levels the bank toward 0 in steps of speed*deltaTime, snapping the last part, with the
		// same sign pairing as adjustLeftRightTitl; Update calls it only when no lateral direction
		// is held and the auto-roll is waiting.
		if (this.planeSelfNowRotateAngle_LeftRight != 0)
		{
			if (Mathf.Abs(this.planeSelfNowRotateAngle_LeftRight) >= planeSelfRotateSpeed_LeftRight * Time.deltaTime)
			{
				if (this.planeSelfNowRotateAngle_LeftRight > 0)
				{
					this.planeSelf.transform.Rotate(PLANE_LEFT_RIGHT_AXIS, planeSelfRotateSpeed_LeftRight * Time.deltaTime);
					this.planeSelfNowRotateAngle_LeftRight -= planeSelfRotateSpeed_LeftRight * Time.deltaTime;
				}
				else
				{
					this.planeSelf.transform.Rotate(PLANE_LEFT_RIGHT_AXIS, -planeSelfRotateSpeed_LeftRight * Time.deltaTime);
					this.planeSelfNowRotateAngle_LeftRight += planeSelfRotateSpeed_LeftRight * Time.deltaTime;
				}
			}
			else
			{
				this.planeSelf.transform.Rotate(PLANE_LEFT_RIGHT_AXIS, this.planeSelfNowRotateAngle_LeftRight);
				this.planeSelfNowRotateAngle_LeftRight = 0;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//回复上下角度
	public void resumeUpDownTitl()
	{
		// Same leveling for pitch on planeUpStroy, using whatever pitch speed adjustUpDownTitl
		// last left; right after a vertical start that speed is 0 and the pitch holds.
		if (this.planeSelfNowRotateAngle_UpDown != 0)
		{
			if (Mathf.Abs(this.planeSelfNowRotateAngle_UpDown) >= planeSelfRotateSpeed_UpDown * Time.deltaTime)
			{
				if (this.planeSelfNowRotateAngle_UpDown > 0)
				{
					this.planeUpStroy.transform.Rotate(PLANE_UP_DOWN_AXIS, planeSelfRotateSpeed_UpDown * Time.deltaTime);
					this.planeSelfNowRotateAngle_UpDown -= planeSelfRotateSpeed_UpDown * Time.deltaTime;
				}
				else
				{
					this.planeUpStroy.transform.Rotate(PLANE_UP_DOWN_AXIS, -planeSelfRotateSpeed_UpDown * Time.deltaTime);
					this.planeSelfNowRotateAngle_UpDown += planeSelfRotateSpeed_UpDown * Time.deltaTime;
				}
			}
			else
			{
				this.planeUpStroy.transform.Rotate(PLANE_UP_DOWN_AXIS, this.planeSelfNowRotateAngle_UpDown);
				this.planeSelfNowRotateAngle_UpDown = 0;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//设置速度线
	public void setSpeedLine()
	{
		// Lines show only above a speed ratio of 1.2, where the ratio is currentSpeed magnitude
		// over half of forwardSpeed.
		if (SO_MobileLayer.checkHaveSpeedLine() == true)
		{
			this.speedLineParent.transform.position = this.planeSelf.transform.position;
			this.speedLineParent.transform.rotation = this.planeUpStroy.transform.rotation;
			float speedScale = warplane.currentSpeed.magnitude * 2 / warplane.forwardSpeed;
			if (speedScale < 1.2f)
			{
				this.speedLineParent.SetActiveRecursively(false);
				this.speedLineAlpha = 0;
			}
			else
			{
				this.speedLineParent.SetActiveRecursively(true);
				// Alpha rises linearly from 0 at ratio 1.2 to 1 at warplane.changeScale, e.g.
				// changeScale 2 and ratio 1.6 give 0.5.
				this.speedLineAlpha = 1 - (warplane.changeScale - speedScale) / (warplane.changeScale - 1.2f);
				this.speedLineMaterial.SetColor("_TintColor", new Color(1, 1, 1, this.speedLineAlpha * 0.3f));
				this.speedLineMove.speed = speedScale * 0.8f;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//停止飞机
	public void stopPlane()
	{
		// Same saving as a direction switch in moveWarplane(dir), so releasing input hands the
		// current speeds to planeMoveFollowInertia to fade over half a second.
		if (this.planeDirection != SO_Plane.DIRECTION.WAIT)
		{
			this.oldPlaneDirection = this.planeDirection;
			this.oldSpeed = this.speed;
			this.oldSpeedTwo = this.speedTwo;
			this.oldPlaneStartMoveTime = Time.time;
		}
		speed = 0;
		this.planeDirection = SO_Plane.DIRECTION.WAIT;

		// Each call moves forwardBackPercent 2*deltaTime of the way toward 0.
		this.forwardBackPercent = Mathf.Lerp(this.forwardBackPercent, 0, this.percentMoveSpeed * Time.deltaTime);
		this.reduceSpeedLineAlpha();
		
		SO_Audio.instance.setPlaneSwingPitch(false);

		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//类Title偏移的方法，Plane倾斜
	public void titlPlane(float titlUpDown, float titlLeftRight)
	{
		string upDownStr = titlUpDown.ToString();
		if (upDownStr.Length >= 6)
		{
			upDownStr = upDownStr.Substring(0, 6);
		}
		string leftRightStr = titlLeftRight.ToString();
		if (leftRightStr.Length >= 6)
		{
			leftRightStr = leftRightStr.Substring(0, 6);
		}
		t.text = " upDown : " + upDownStr + "  leftRight : " + leftRightStr + "  angle : " + planeParentRotateSpeed;
		// Left-right tilt inside ±TITL_LEFT_RIGHT_BOUNDS is a dead zone handled by
		// noLeftRightTitl; outside it the yaw rate is piecewise linear in the tilt.
		this.titlLeftRightData = titlLeftRight;
		float leftRightBounds = SO_Operate.TITL_LEFT_RIGHT_BOUNDS;

		if (Mathf.Abs(titlLeftRight) > leftRightBounds)
		{
			if (titlLeftRight > 0)
			{
				planeRotate = SO_Plane.ROTATE.RIGHT;
				this.isTitlRight = true;
				this.isTitlLeft = false;
				if (titlLeftRight <= 0.1f)
				{
					// From the bound to 0.1 the rate runs from Min (2) to Middle (10); past 0.1 it
					// climbs 80 per 0.3 of tilt, so 0.25 gives 50 and 0.4 gives 90, and larger
					// tilts are not clamped: 0.55 gives 130.
					this.planeParentRotateSpeed = (titlLeftRight - leftRightBounds) / (0.1f - leftRightBounds) * (this.planeParentRotateSpeedMiddle - this.planeParentRotateSpeedMin) + this.planeParentRotateSpeedMin;
				}
				else
				{
					this.planeParentRotateSpeed = (titlLeftRight - 0.1f) / 0.3f * (this.planeParentRotateSpeedMax - this.planeParentRotateSpeedMiddle) + this.planeParentRotateSpeedMiddle;
				}
				// A right tilt drives leftRightPercent toward -titlLeftRight/0.4, e.g. 0.2 heads
				// for -0.5.
				this.leftRightPercent = Mathf.Lerp(this.leftRightPercent, -titlLeftRight / 0.4f, this.percentMoveSpeed * Time.deltaTime);
			}
			else
			{
				planeRotate = SO_Plane.ROTATE.LEFT;
				this.isTitlLeft = true;
				this.isTitlRight = false;
				
				if (titlLeftRight >= -0.1f)
				{
					// The left side mirrors this with negative rates: -0.25 gives (-0.15/0.3)*80 -
					// 10 = -50.
					this.planeParentRotateSpeed = (titlLeftRight + leftRightBounds) / (0.1f - leftRightBounds) * (this.planeParentRotateSpeedMiddle - this.planeParentRotateSpeedMin) - this.planeParentRotateSpeedMin;
				}
				else
				{
					this.planeParentRotateSpeed = (titlLeftRight + 0.1f) / 0.3f * (this.planeParentRotateSpeedMax - this.planeParentRotateSpeedMiddle) - this.planeParentRotateSpeedMiddle;
				}
				this.leftRightPercent = Mathf.Lerp(this.leftRightPercent, titlLeftRight / -0.4f, this.percentMoveSpeed * Time.deltaTime);
			}

			//有时往左倾斜在一瞬间，根本不可能倾斜，对此优化
			if (planeRotate != this.planeOldRotate)
			{
				// Only a change of turn side restarts the auto-roll timer and resets its state, so
				// holding one side lets the wait in Update run out.
				this.leftRightTitlStartTime = Time.time;
				this.leftRightAutoRotate = SO_Plane.AUTO_ROTATE.wait;
				this.planeOldRotate = planeRotate;
			}
		}
		else
		{
            noLeftRightTitl();
        }

		//上下状态时 飞机向下往上的倾斜角度，使用下面的titlUpDown不同的数值来划分的数据
		this.titlUpDownData = titlUpDown;
		// The up-down dead zone is TITL_UP_DOWN_MIDDLE ± TITL_UP_DOWN_BOUNDS; outside it isUpDown
		// turns on and a pitch goal is computed.
		float upDownLowBounds = SO_Operate.TITL_UP_DOWN_MIDDLE - SO_Operate.TITL_UP_DOWN_BOUNDS;
		float upDownHeightBounds = SO_Operate.TITL_UP_DOWN_MIDDLE + SO_Operate.TITL_UP_DOWN_BOUNDS;
		if (titlUpDown < upDownLowBounds)
		{
			this.isUpDown = true;
			// Below the zone the ratio is measured from the upper bound and reaches 1 at
			// TITL_UP_DOWN_MIN, where the goal is 25*0.8 = 20 degrees; forward directions then add
			// planeUpDownAddAngle.
			this.planeSelfRotateAngleGoal_UpDown = (titlUpDown - upDownHeightBounds) / (SO_Operate.TITL_UP_DOWN_MIN - upDownHeightBounds) * planeSelfRotateMaxAngle_UpDown * 0.8f;
			if (planeDirection == SO_Plane.DIRECTION.UP || planeDirection == SO_Plane.DIRECTION.UP_LEFT || planeDirection == SO_Plane.DIRECTION.UP_RIGHT)
			{
				this.planeSelfRotateAngleGoal_UpDown += planeUpDownAddAngle;
			}
			else if (planeDirection == SO_Plane.DIRECTION.DOWN || planeDirection == SO_Plane.DIRECTION.DOWN_LEFT || planeDirection == SO_Plane.DIRECTION.DOWN_RIGHT)
			{
				// Backward directions force a positive goal of at least 10 degrees, halved for
				// backward diagonals, so 7 becomes 10 and then 5 on DOWN_LEFT.
				planeSelfRotateAngleGoal_UpDown = Mathf.Abs(planeSelfRotateAngleGoal_UpDown);
				if (planeSelfRotateAngleGoal_UpDown <= 10)
				{
					planeSelfRotateAngleGoal_UpDown = 10;
				}
				if (planeDirection != SO_Plane.DIRECTION.DOWN)
					planeSelfRotateAngleGoal_UpDown /= 2;
			}
		}
		else if (titlUpDown > upDownHeightBounds)
		{
			this.isUpDown = true;
			// Above the zone the ratio is measured from the lower bound and negated, giving -16.5
			// degrees (25*0.66) at TITL_UP_DOWN_MAX.
			this.planeSelfRotateAngleGoal_UpDown = (titlUpDown - upDownLowBounds) / -(SO_Operate.TITL_UP_DOWN_MAX - upDownLowBounds) * planeSelfRotateMaxAngle_UpDown * 0.66f;
			if (planeDirection == SO_Plane.DIRECTION.UP || planeDirection == SO_Plane.DIRECTION.UP_LEFT || planeDirection == SO_Plane.DIRECTION.UP_RIGHT)
			{
				this.planeSelfRotateAngleGoal_UpDown += planeUpDownAddAngle;
			}
			if (planeDirection == SO_Plane.DIRECTION.DOWN || planeDirection == SO_Plane.DIRECTION.DOWN_LEFT || planeDirection == SO_Plane.DIRECTION.DOWN_RIGHT)
			{
				planeSelfRotateAngleGoal_UpDown = Mathf.Abs(planeSelfRotateAngleGoal_UpDown);
				if (planeSelfRotateAngleGoal_UpDown <= 10)
				{
					planeSelfRotateAngleGoal_UpDown = 10;
				}
				if (planeDirection != SO_Plane.DIRECTION.DOWN)
					planeSelfRotateAngleGoal_UpDown /= 2;
			}
		}
		else if (planeDirection == SO_Plane.DIRECTION.DOWN || planeDirection == SO_Plane.DIRECTION.DOWN_LEFT || planeDirection == SO_Plane.DIRECTION.DOWN_RIGHT)
		{
			// Inside the dead zone a backward move still pitches to a fixed 10 degrees (5 for
			// diagonals); any other direction clears isUpDown so Update levels the pitch.
			this.isUpDown = true;
			this.planeSelfRotateAngleGoal_UpDown = 10;
			if (planeDirection != SO_Plane.DIRECTION.DOWN)
				planeSelfRotateAngleGoal_UpDown /= 2;
		}
		else
		{
			this.isUpDown = false;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	void Update()
	{
		// After the game ends nothing below runs, so the plane neither turns nor moves.
		if (GunshipGameData.isGameEnd == false)
		{
			//飞机的倾斜状态
			if (this.planeDirection == SO_Plane.DIRECTION.LEFT || this.planeDirection == SO_Plane.DIRECTION.RIGHT || this.planeDirection == SO_Plane.DIRECTION.DOWN_RIGHT || this.planeDirection == SO_Plane.DIRECTION.DOWN_LEFT || this.planeDirection == SO_Plane.DIRECTION.UP_LEFT || this.planeDirection == SO_Plane.DIRECTION.UP_RIGHT)
			{
				// A held lateral direction drives the bank toward the ±30 goal from
				// moveWarplane(dir); otherwise the bank levels only in the wait state, since the
				// auto-roll below drives it in the other two states.
				adjustLeftRightTitl();
			}
			else if (leftRightAutoRotate == SO_Plane.AUTO_ROTATE.wait)
			{
				resumeLeftRightTitl();
			}

			//飞机方向状态
			if (this.isTitlLeft || this.isTitlRight)
			{
				//左右转换
				this.planeParent.transform.Rotate(this.planeParent.transform.up, -planeParentRotateSpeed * Time.deltaTime);
				// Yaw above is applied on every tilting frame; the auto-roll below is skipped in
				// teach mode.
				if (GunshipGameData.isTeach == false)
				{
					// While a direction is held, the else branch below restarts the timer each
					// frame before it runs out, so the wait expires only when no direction was
					// held just before.
					if (Time.time - this.leftRightTitlStartTime > this.autoRotateWaitTime)
					{
						if (this.planeDirection != SO_Plane.DIRECTION.LEFT
							&& this.planeDirection != SO_Plane.DIRECTION.RIGHT && this.planeDirection != SO_Plane.DIRECTION.DOWN_RIGHT && this.planeDirection != SO_Plane.DIRECTION.DOWN_LEFT && this.planeDirection != SO_Plane.DIRECTION.UP_LEFT && this.planeDirection != SO_Plane.DIRECTION.UP_RIGHT)
						{
							// Auto-roll cycle: bank slowly (5 degrees per second) to -20 for a
							// left turn or +20 for a right turn, then back to 0, then wait again;
							// each step waits for the tracked angle to equal the goal exactly,
							// which adjustLeftRightTitl ensures by snapping.
							this.planeSelfRotateSpeed_LeftRight = 5.0f;
							if (this.leftRightAutoRotate == SO_Plane.AUTO_ROTATE.wait)
							{
								if (this.isTitlLeft)
								{
									this.planeSelfRotateAngleGoal_LeftRight = -20.0f;
								}
								else
								{
									this.planeSelfRotateAngleGoal_LeftRight = 20.0f;
								}
								this.leftRightAutoRotate = SO_Plane.AUTO_ROTATE.startAutoRotate;
							}
							else if(this.leftRightAutoRotate == SO_Plane.AUTO_ROTATE.startAutoRotate)
							{
								if (this.planeSelfRotateAngleGoal_LeftRight == this.planeSelfNowRotateAngle_LeftRight)
								{
									this.planeSelfRotateAngleGoal_LeftRight = 0;
									this.leftRightAutoRotate = SO_Plane.AUTO_ROTATE.resumeAutoRotate;
								}
							}
							else
							{
								if (this.planeSelfRotateAngleGoal_LeftRight == this.planeSelfNowRotateAngle_LeftRight)
								{
									this.leftRightAutoRotate = SO_Plane.AUTO_ROTATE.wait;
									// Backdates the timer by 0.4 s minus a random r in [-0.2,
									// 0.2], so the next cycle starts r seconds later, or on the
									// next frame when r is zero or negative.
									this.leftRightTitlStartTime = Time.time - this.autoRotateWaitTime + Random.Range(-this.autoRotateWaitTime / 2, this.autoRotateWaitTime / 2);
								}
							}

							this.adjustLeftRightTitl();
						}
						else
						{
							// A lateral direction held after the wait has run out restarts the
							// timer and cancels the auto-roll, leaving the bank to the lateral ±30
							// goal.
							this.leftRightTitlStartTime = Time.time;
							this.leftRightAutoRotate = SO_Plane.AUTO_ROTATE.wait;
						}
					}
					else if (this.planeDirection != SO_Plane.DIRECTION.WAIT)
					{
						this.leftRightTitlStartTime = Time.time;
						this.leftRightAutoRotate = SO_Plane.AUTO_ROTATE.wait;
					}
				}
			}

			//上下倾斜的状态
			if (isUpDown)
			{
				// Pitch toward the goal from titlPlane while isUpDown holds, otherwise level out.
				this.adjustUpDownTitl();
			}
			else
			{
				this.resumeUpDownTitl();
			}

			// Movement runs after the tilt updates, then currentSpeed is rebuilt and the camera is
			// set last so it follows this frame's position.
			this.moveWarplane(); //移动飞机

			this.getPlaneNowSpeed(); //设置飞机的移动速度

			this.so_camera.setCamera();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// States of the auto-roll cycle in Update: wait counts down autoRotateWaitTime,
	/// startAutoRotate banks toward ±20, resumeAutoRotate returns to 0.
	/// </summary>
	public enum AUTO_ROTATE {
		wait,
		startAutoRotate,
		resumeAutoRotate
	}

	/// <summary>
	/// Held movement direction; WAIT means none, and each diagonal combines a forward or backward
	/// share with a sideways share.
	/// </summary>
	public enum DIRECTION {
		WAIT,
		UP,
		DOWN,
		LEFT,
		RIGHT,
		UP_LEFT,
		UP_RIGHT,
		DOWN_LEFT,
		DOWN_RIGHT
	}

	/// <summary>
	/// Turn side chosen in titlPlane from the sign of the left-right tilt; planeOldRotate keeps the
	/// previous side to detect a change.
	/// </summary>
	public enum ROTATE {
		WAIT,
		LEFT,
		RIGHT
	}
}
