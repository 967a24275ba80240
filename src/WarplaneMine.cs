/*
 * Drives the player's plane during a level. createPlane loads the model, lets the base class pick
 * up its parts, copies health, speeds, agility and lock distance from the plane's
 * WarplaneLoadCvsReader row, then calls reset. bringBack handles a revive and die handles death.
 * Each shoot method takes an aim offset in percent from the screen centre, which
 * getShotEndPosition turns into a world point. It then hands one projectile per muzzle to
 * controler.pool, aimed at that point at the weapon's speed. The bound checks test viewport
 * positions against windows around the screen centre.
 */
using UnityEngine;

/// <summary>
/// 玩家战机: 血量, 速度, 自动瞄准, 雷达范围, 发射武器, 死亡与复活. 模型由 createPlane 从
/// Resources 载入 (PLANE_LOAD_PATH + planeIndex), 模型上需要 WarplaneModelUnit.
/// 发射的瞄准点用相对屏幕中心的百分比 (percentX, percentY) 表示.
/// </summary>
public class WarplaneMine : BaseWarplane
{
	public const string PLANE_LOAD_PATH = "Prefab/Warplane";

	public static WarplaneMine instance;

	public SO_Controler controler;

	public float nowHealth;
	public float allHealth;

	public Vector3 currentSpeed; //飞机当前的移动速度
	public Vector3 planeForward; //摄像机到瞄准点的方向

	public float forwardSpeed; //前进速度 (表 planeSpeed)
	public float backSpeed;
	public float rightLeftSpeed;
	/// <summary>
	/// Fractions of forwardSpeed used by createPlane: a table speed of 100 gives backSpeed 60 and
	/// rightLeftSpeed 80.
	/// </summary>
	public float backSpeedScale = 0.6f;
	public float rightLeftSpeedScale = 0.8f;
	public float accTime = 1f; //加速系数, 第一段加速持续 1/accTime 秒
	public float changeScale = 2f; //持续加速后的最大倍数
	public float autoAim; //定向导弹的锁定距离 (表 planeAutoAim)
	public float scanDistance = 1500f; //雷达范围
	public float shotDistance = 1200f; //瞄准点的距离

	/// <summary>
	/// bringBack counts up and stamps Time.time; reset zeroes both for a new attempt at the level.
	/// </summary>
	public int bringBackCount; //本关复活次数
	public float bringBackTime; //上次复活的时间
	public float bringBackNoMatchTime = 3f; //复活后的无敌时间

	// 稳定区 (视口坐标, 以屏幕中心为原点的半宽): 敌人在其中时操作变稳
	public float stabilityBoundsX = 0.2f;
	public float stabilityBoundsY = 0.2f;
	// 定向导弹的锁定区 (视口坐标, 以屏幕中心为原点的半宽)
	public float missileShotBoundsX = 0.15f;
	public float missileShotBoundsY = 0.2f;

	/// <summary>
	/// Index of the next machine-gun burst, passed to setShotPosition and advanced once per
	/// shootBullet call; reset and stopShootBullet set it back to 0.
	/// </summary>
	private int bulletShotCount;

	void Awake()
	{
		// Each Awake overwrites the static, so the plane object awakened last is the one other
		// code reaches.
		instance = this;
	}

	//载入战机模型, 取部件, 设置数据
	public GameObject createPlane(int planeIndex)
	{
		// For plane 3 this loads Prefab/Warplane3; findMessage and setObjMessage run once warplane
		// is assigned and before the table data is read.
		this.warplane = Instantiate(Resources.Load(PLANE_LOAD_PATH + planeIndex)) as GameObject;
		this.findMessage();
		this.setObjMessage();

		// The row is looked up by position, which matches because planeIndex equals its place in
		// planeDesList.
		WarplaneLoadCvsReader.PlaneDes des = WarplaneLoadCvsReader.instance.planeDesList[planeIndex];
		this.allHealth = des.planeHealth;
		this.forwardSpeed = des.planeSpeed;
		this.backSpeed = this.forwardSpeed * this.backSpeedScale;
		this.rightLeftSpeed = this.forwardSpeed * this.rightLeftSpeedScale;
		// Agility 50 gives accTime 1, a first acceleration phase of one second; agility 100 gives
		// 2, halving it.
		this.accTime = des.planeFiexibility / 50f;
		this.autoAim = des.planeAutoAim;
		// reset runs last so that nowHealth picks up the allHealth just set.
		this.reset();
		return this.warplane;
	}

	//重新开始本关: 满血, 螺旋桨转动
	public void reset()
	{
		this.nowHealth = this.allHealth;
		this.bringBackCount = 0;
		this.bringBackTime = 0;
		this.currentSpeed = Vector3.zero;
		this.bulletShotCount = 0;
		this.bulletEndShine();
		this.startFly();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//复活: 满血, 复活后 bringBackNoMatchTime 秒无敌
	public void bringBack()
	{
		// Unlike reset, the revive count grows here instead of being zeroed, and bulletShotCount
		// is left as it is.
		this.bringBackCount++;
		this.bringBackTime = Time.time;
		this.nowHealth = this.allHealth;
		this.currentSpeed = Vector3.zero;
		this.startFly();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	//死亡: 停火, 螺旋桨停转, 飞机消失, 显示死亡界面
	public void die()
	{
		for (int i = 0; i < SO_Weapon.instance.soWeaponList.Count; i++)
		{
			SO_Weapon.instance.soWeaponList[i].stopShootWeapon();
		}
		this.AIMessage();
		this.currentSpeed = Vector3.zero;
		// SetActiveRecursively(false) hides the plane's parent object together with all of its
		// children.
		controler.so_plane.planeParent.SetActiveRecursively(false);
		SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_BULLET_SELF_EXPLOSION);
		UI_End.instance.endStart(UI_End.STATE.Plane_Die);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//瞄准点: 锁定时为锁定的目标; 否则为屏幕中心偏移 percent% 处的视线与地面 (高度表) 的交点,
	//距离 shotDistance 内没有地面时为视线上 shotDistance 处
	public Vector3 getShotEndPosition(float percentX, float percentY)
	{
		// Both checks are needed: isIn can be set while the locked transform is null, and then the
		// ray below is used instead.
		if (controler.so_aim.isIn && controler.so_aim.tran != null)
		{
			return controler.so_aim.tran.position;
		}
		Camera camera = controler.so_camera.myCamera;
		Vector3 from = camera.transform.position;
		// Viewport z is the distance along the camera's view; percentX 10 gives viewport x 0.6, a
		// tenth of the screen width right of centre.
		Vector3 far = camera.ViewportToWorldPoint(new Vector3(0.5f + percentX / 100f, 0.5f + percentY / 100f, this.shotDistance));
		SO_HeightManager heightManager = controler.so_scene.heightManager;
		// The ray is sampled every 10 units or less: a 1205-unit ray gives 121 steps of about 9.96
		// units.
		int stepCount = Mathf.CeilToInt((far - from).magnitude / 10f);
		Vector3 last = from;
		for (int i = 1; i <= stepCount; i++)
		{
			Vector3 point = Vector3.Lerp(from, far, (float)i / stepCount);
			float height = heightManager.getHeightPosition(point);
			// notInReach marks a point outside the height data; such samples are stepped past and
			// not treated as ground.
			if (height != SO_HeightManager.notInReach && point.y <= height)
			{
				// 在这一步内按高度插值
				float lastHeight = heightManager.getHeightPosition(last);
				if (lastHeight != SO_HeightManager.notInReach && last.y > lastHeight)
				{
					// Linear crossing between the two samples: 6 units above ground at last and 4
					// below at point gives t = 6/(6+4) = 0.6.
					return Vector3.Lerp(last, point, (last.y - lastHeight) / (last.y - lastHeight + height - point.y));
				}
				// When the previous sample has no usable height or is not above it, the first
				// sample found below ground is used as it is.
				return point;
			}
			last = point;
		}
		// No ground was met along the ray, so the aim point is its far end at shotDistance.
		return far;
	}

	//机枪: 每次 freCount 发, 从枪口射向瞄准点
	public void shootBullet(float percentX, float percentY, SO_Weapon weapon, int freCount)
	{
		Vector3[] shotPosition = new Vector3[freCount];
		// Post-increment: the first burst after a reset uses index 0, the next 1, and so on.
		this.setShotPosition(ref shotPosition, Armament.TYPE.cannon, this.bulletShotCount++);
		Vector3 endPosition = this.getShotEndPosition(percentX, percentY);
		for (int i = 0; i < freCount; i++)
		{
			Vector3 vel = (endPosition - shotPosition[i]).normalized * weapon.weaponProperty.speed;
			controler.pool.startShootBullet(vel, shotPosition[i], endPosition, controler.so_aim.isIn, null, weapon, false);
		}
		//枪口闪光
		if (this.bulletShineLeft != null)
		{
			// A single round lights the front flash and more rounds light the left and right ones;
			// bulletEndShine turns them off again.
			if (freCount == 1)
			{
				this.bulletShineFront.SetActive(true);
			}
			else
			{
				this.bulletShineLeft.SetActive(true);
				this.bulletShineRight.SetActive(true);
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void bulletEndShine()
	{
		if (this.bulletShineLeft != null)
		{
			this.bulletShineLeft.SetActive(false);
			this.bulletShineRight.SetActive(false);
			this.bulletShineFront.SetActive(false);
		}
	}

	//停止机枪, 下次从第一组枪管开始
	public new void stopShootBullet()
	{
		this.bulletShotCount = 0;
		this.bulletEndShine();
	}

	//火箭: count 发一组, volley 0 为第一组, 1 为延迟的第二组
	public void shootRocket(float percentX, float percentY, SO_Weapon weapon, int count, int shotIndex, int volley)
	{
		Vector3[] shotPosition = new Vector3[count];
		this.setShotPosition(ref shotPosition, Armament.TYPE.rocket, shotIndex);
		Vector3 endPosition = this.getShotEndPosition(percentX, percentY);
		for (int i = 0; i < count; i++)
		{
			Vector3 vel = (endPosition - shotPosition[i]).normalized * weapon.weaponProperty.speed;
			// 单发时左右交替; 多发时偶数为左
			bool isLeft = count == 1 ? shotIndex % 2 == 0 : (i + volley) % 2 == 0;
			controler.pool.startRockShoot(vel, shotPosition[i], endPosition, this.currentSpeed, null, weapon, false, isLeft, count);
		}
		this.shotMissileEffect(Armament.TYPE.rocket, count, shotIndex);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//导弹, 弹道导弹, 跟踪导弹 (按武器类型)
	public void shootMissile(float percentX, float percentY, SO_Weapon weapon, int count, int shotIndex)
	{
		Armament.TYPE type = weapon.weaponProperty.type;
		Vector3[] shotPosition = new Vector3[count];
		this.setShotPosition(ref shotPosition, type, shotIndex);
		Vector3 endPosition = this.getShotEndPosition(percentX, percentY);
		// Read once, so every missile of the salvo uses the same lock state.
		bool isIn = controler.so_aim.isIn;
		for (int i = 0; i < count; i++)
		{
			Vector3 vel = (endPosition - shotPosition[i]).normalized * weapon.weaponProperty.speed;
			if (type == Armament.TYPE.ballisticMissile)
			{
				controler.pool.startBallisticShoot(vel, shotPosition[i], endPosition, isIn, null, weapon, false);
			}
			else if (type == Armament.TYPE.targetMissile)
			{
				// 锁定时跟踪瞄准区内的目标
				GameObject target = isIn && controler.so_aim.tran != null ? controler.so_aim.tran.gameObject : null;
				// Without a lock, target is null and diff is zero, and the call gets false for
				// having a target and true for !isIn.
				Vector3 diff = target != null ? endPosition - target.transform.position : Vector3.zero;
				controler.pool.startShootTrackMissile(vel, shotPosition[i], endPosition, diff, target, target != null, !isIn, null, weapon, false);
			}
			else
			{
				controler.pool.startShootMissile(vel, shotPosition[i], endPosition, isIn, null, weapon, false, false);
			}
		}
		this.shotMissileEffect(type, count, shotIndex);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//发射烟雾
	private void shotMissileEffect(Armament.TYPE type, int count, int shotIndex)
	{
		Transform[] tran = new Transform[count];
		this.setShotTran(tran, type, shotIndex);
		// Smoke starts only when setShotTran filled the first slot.
		if (tran[0] != null)
		{
			controler.pool.shotMissileSmokeEffect(tran);
		}
	}

	//视口坐标在稳定区内时返回 0..1 (越小越靠近中心), 否则 -1
	public float getInStabilityBoundsPercentY(Vector3 viewPos)
	{
		// viewPos.z at or below 0 is behind the camera and counts as outside.
		if (viewPos.z <= 0 || Mathf.Abs(viewPos.x - 0.5f) > this.stabilityBoundsX || Mathf.Abs(viewPos.y - 0.5f) > this.stabilityBoundsY)
		{
			return -1;
		}
		// Viewport y 0.6 against the 0.2 half-height gives 0.5; y 0.75 lies outside and gives -1.
		return Mathf.Abs(viewPos.y - 0.5f) / this.stabilityBoundsY;
	}

	/// <summary>
	/// Same window test as the Y version, but the result scales the horizontal offset by
	/// stabilityBoundsX.
	/// </summary>
	public float getInStabilityBoundsPercentX(Vector3 viewPos)
	{
		if (viewPos.z <= 0 || Mathf.Abs(viewPos.x - 0.5f) > this.stabilityBoundsX || Mathf.Abs(viewPos.y - 0.5f) > this.stabilityBoundsY)
		{
			return -1;
		}
		return Mathf.Abs(viewPos.x - 0.5f) / this.stabilityBoundsX;
	}

	//是否在定向导弹的锁定区内
	public bool isInMissileShotBounds(Vector3 viewPos)
	{
		// Edges count as inside: viewport x 0.65 with missileShotBoundsX 0.15 is in, 0.66 is out.
		return viewPos.z > 0 && Mathf.Abs(viewPos.x - 0.5f) <= this.missileShotBoundsX && Mathf.Abs(viewPos.y - 0.5f) <= this.missileShotBoundsY;
	}
}
