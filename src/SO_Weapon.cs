/*
 * Each battle rebuilds the player's weapons from the save's loadout string: one child object per
 * filled slot, with SO_Pill for bullets and SO_Rocket for rockets. A shot passes through
 * checkCanWeaponShoot, the plane's shootMissile and then uiClickShotSetData, which spends ammo and
 * starts a reload when the clip empties. Update then drives countShow until fillClip refills the
 * clip. reduceWeaponNowClip writes the spent ammo back to the save.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家武器. 场景中的 SO_Weapon (instance) 按当前战机的挂载生成每个武器 (机枪 SO_Pill, 火箭 SO_Rocket,
/// 导弹/弹道导弹/跟踪导弹用本类), 放在 soWeaponList 中, 顺序与挂载位一致. 每个武器一个弹夹 capacityCount 发,
/// 打空后装弹 resumeAllTime 秒; 本局弹药 allCapcity 取自存档 nowClip (-1 无限), 结束时扣除所用的弹药.
/// </summary>
public class SO_Weapon : MonoBehaviour
{
	public static SO_Weapon instance;

	public SO_Controler controler;
	public List<SO_Weapon> soWeaponList = new List<SO_Weapon>();
	public ArmamentPropertyCvsReader.ArmamentProperty weaponProperty;

	public int slotIndex; //挂载位, 即 UI_WeaponShoot 的按钮下标
	public int allCapcity; //本局剩余弹药, -1 无限
	public int nowCapcity; //当前弹夹内的弹药
	public int useCount; //本局已用, 还未从存档扣除
	public int shotCount; //发射次数, 用来交替发射点
	public bool isResume; //装弹中
	public float resumeStartTime;
	public float lastShotTime;
	public float countDown; //装弹剩余时间
	public UILabel countLabel; //弹夹数 / 装弹倒计时, 由武器按钮设置

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	void Update()
	{
		if (isResume)
		{
			countShow(weaponProperty.resumeAllTime, Time.time - resumeStartTime);
		}
	}

	//按存档的挂载生成武器, 规则同 SO_Pool.setWeaponLevelInit
	public void init()
	{
		for (int i = 0; i < soWeaponList.Count; i++)
		{
			// Weapons from the previous run are destroyed first, so a retry can call init again.
			Destroy(soWeaponList[i].gameObject);
		}
		soWeaponList.Clear();
		string weaponList = DocFileData.planeLoadWeaponStr[DocFileData.choosePlaneIndex];
		if (GunshipGameData.isTeach)
		{
			weaponList = "101|201||404||";
		}
		string[] weaponStr = weaponList.Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
		for (int i = 0; i < weaponStr.Length && i < WarplaneLoadCvsReader.LOAD_SLOT_COUNT; i++)
		{
			// An empty entry leaves its slot empty but still uses up its index, so slotIndex keeps
			// matching the button position. Only the first LOAD_SLOT_COUNT entries are read.
			if (weaponStr[i].Equals(string.Empty))
			{
				continue;
			}
			ArmamentPropertyCvsReader.ArmamentProperty property = ArmamentPropertyCvsReader.instance.getWeaponProperty(All_Powerful_Func.parseStrToInt(weaponStr[i]));
			// A weapon is built only when checkThisWeaponIsLocked returns true for it, in level
			// 13, or in the teaching level.
			if (DocFileData.checkThisWeaponIsLocked(property.arrayIndex) || GunshipGameData.level == 13 || GunshipGameData.isTeach)
			{
				GameObject go = new GameObject("weapon" + i);
				go.transform.parent = transform;
				SO_Weapon weapon;
				if (property.type == Armament.TYPE.bullet)
				{
					weapon = go.AddComponent<SO_Pill>();
				}
				else if (property.type == Armament.TYPE.rocket)
				{
					weapon = go.AddComponent<SO_Rocket>();
				}
				else
				{
					weapon = go.AddComponent<SO_Weapon>();
				}
				weapon.controler = controler;
				weapon.weaponProperty = property;
				weapon.slotIndex = i;
				// reset reads weaponProperty, so it must follow the assignments above.
				weapon.reset();
				soWeaponList.Add(weapon);
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//新的一局: 装满弹夹; 教学关借用的武器弹药无限 (不是玩家的, 不从存档扣除)
	public void reset()
	{
		allCapcity = GunshipGameData.isTeach ? -1 : weaponProperty.nowClip;
		useCount = 0;
		shotCount = 0;
		isResume = false;
		// Back-dating by one interval lets the first shot pass the interval check at once: with
		// interval 0.5, Time.time 0 gives 0 - (-0.5) = 0.5.
		lastShotTime = -weaponProperty.intervalTime;
		fillClip();
	}

	//暂停结束或复活后: 停止所有武器的连发
	public void resumePlay()
	{
		for (int i = 0; i < soWeaponList.Count; i++)
		{
			soWeaponList[i].stopShootWeapon();
			soWeaponList[i].showClip();
		}
	}

	//补弹道具: 有限弹药的武器加一个弹夹
	public void reAffordWeapon()
	{
		if (allCapcity != -1)
		{
			allCapcity += weaponProperty.capacityCount;
			// Lowering useCount keeps the refill from being charged to the save: capacity 10 after
			// 12 shots leaves useCount 2. More refills than shots make it negative, which raises
			// nowClip at the end.
			useCount -= weaponProperty.capacityCount;
			if (isResume == false && nowCapcity <= 0)
			{
				fillClip();
			}
			showClip();
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//结束时把本局用掉的弹药从存档扣除
	public void reduceWeaponNowClip()
	{
		if (weaponProperty.nowClip != -1 && useCount != 0)
		{
			// 直接写回: setWeaponAddClip 把 -1 当作无限
			weaponProperty.nowClip = Mathf.Max(0, weaponProperty.nowClip - useCount);
			DocFileData.weaponTypeNowClip[weaponProperty.arrayIndex] = weaponProperty.nowClip;
			DocFileData.save();
		}
		useCount = 0;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//点击发射: 导弹, 弹道导弹和跟踪导弹
	public virtual void nguiClickShotWeapon(float percentX, float percentY)
	{
		if (checkCanWeaponShoot())
		{
			// While a target is locked, the tap position is replaced by the target's screen
			// position.
			if (controler.so_aim.isIn)
			{
				getShotPercent(ref percentX, ref percentY);
			}
			controler.warplane.shootMissile(percentX, percentY, this, weaponProperty.freCount, shotCount++);
			uiClickShotSetData();
			if (weaponProperty.type == Armament.TYPE.ballisticMissile)
			{
				SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_LINE_MISSILE_SHOT);
			}
			else if (weaponProperty.type == Armament.TYPE.targetMissile)
			{
				SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_TARGET_SHOT);
			}
			else
			{
				SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_MISSILE_SHOT);
			}
		}
		else if (isWeaponHaveNoClip())
		{
			// A refused shot is silent unless all ammo is gone; a reload or the interval gap alone
			// plays nothing.
			SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_MISSION_NO_CLIP);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	//停止发射 (松开按钮)
	public virtual void stopShootWeapon()
	{
		controler.pool.endPlayMissileSmokeEffect();
	}

	//不在装弹, 弹夹有弹, 且距上次发射超过间隔
	public bool checkCanWeaponShoot()
	{
		return !isResume && nowCapcity > 0 && Time.time - lastShotTime >= weaponProperty.intervalTime;
	}

	//弹药用光
	public bool isWeaponHaveNoClip()
	{
		return allCapcity == 0 && nowCapcity <= 0;
	}

	//瞄准锁定时, 射向锁定目标在屏幕上的位置 (相对屏幕中心的百分比)
	public void getShotPercent(ref float percentX, ref float percentY)
	{
		if (controler.so_aim.tran != null)
		{
			Vector3 view = controler.so_camera.myCamera.WorldToViewportPoint(controler.so_aim.tran.position);
			// The viewport centre 0.5 maps to 0, and view.x 0.75 gives 25. Without an aim
			// transform the inputs stay as they were.
			percentX = (view.x - 0.5f) * 100;
			percentY = (view.y - 0.5f) * 100;
		}
	}

	//发射后扣除弹药, 弹夹空了开始装弹
	public void uiClickShotSetData()
	{
		lastShotTime = Time.time;
		nowCapcity--;
		if (allCapcity != -1)
		{
			allCapcity--;
			useCount++;
		}
		if (nowCapcity <= 0)
		{
			stopShootWeapon();
			// An allCapcity of -1 also reloads. Only limited ammo at exactly zero skips the
			// reload, and it may then show the refill hint outside the teaching level.
			if (allCapcity != 0)
			{
				isResume = true;
				resumeStartTime = Time.time;
			}
			else if (GunshipGameData.isTeach == false && DocFileData.teachHaveUseWeaponStage == 0)
			{
				SO_Teach.instance.teachResumeWeaponStart();
			}
		}
		showClip();
	}

	//装弹倒计时, 到时装满弹夹
	public void countShow(float allTime, float passTime)
	{
		countDown = allTime - passTime;
		if (countDown <= 0)
		{
			countDown = 0;
			isResume = false;
			fillClip();
		}
		else if (countLabel != null)
		{
			// Rounded up, so 2.1 seconds left shows 3s.
			countLabel.text = Mathf.CeilToInt(countDown) + "s";
		}
	}

	private void fillClip()
	{
		nowCapcity = weaponProperty.capacityCount;
		// The clip is capped by what remains: capacity 10 with 4 left gives 4.
		if (allCapcity != -1 && allCapcity < nowCapcity)
		{
			nowCapcity = allCapcity;
		}
		showClip();
	}

	public void showClip()
	{
		// While reloading, the label shows countShow's countdown instead.
		if (countLabel != null && isResume == false)
		{
			countLabel.text = allCapcity == -1 ? nowCapcity + string.Empty : nowCapcity + "/" + allCapcity;
		}
	}
}
