using UnityEngine;

/// <summary>
/// 武器发射按钮: the battle HUD's weapon buttons, button i for the weapon on mount slot i
/// (SO_Weapon.slotIndex). A weapon fires for as long as its button is held, at the screen
/// centre (0, 0; the weapon aims at a locked target itself). Each button's count label is
/// given to its weapon, which shows its clip and reload there. addClipAnimation shows "+count"
/// over the buttons of the weapons a refill loaded.
/// </summary>
public class UI_WeaponShoot : UI_BaseLogic
{
	public const int WEAPON_SLOT_COUNT = WarplaneLoadCvsReader.LOAD_SLOT_COUNT;
	//补弹提示显示的时间
	public const float ADD_CLIP_SHOW_TIME = 1.5f;
	public static UI_WeaponShoot instance;
	public GameObject[] weaponShootParentGo = new GameObject[WEAPON_SLOT_COUNT];
	//弹夹数 / 装弹倒计时
	public UILabel[] countLabel = new UILabel[WEAPON_SLOT_COUNT];
	//补弹数字
	public UILabel[] addClipLabel = new UILabel[WEAPON_SLOT_COUNT];

	SO_Weapon[] slotWeapon = new SO_Weapon[WEAPON_SLOT_COUNT];
	bool[] isPressSlot = new bool[WEAPON_SLOT_COUNT];
	float addClipStartTime;
	bool isAddClipShow;
	UI_BaseButton slotButton;

	void Awake()
	{
		instance = this;
	}

	//按当前挂载的武器显示按钮
	public void setWeaponShootNGUI()
	{
		for (int i = 0; i < WEAPON_SLOT_COUNT; i++)
		{
			slotWeapon[i] = null;
		}
		for (int i = 0; i < SO_Weapon.instance.soWeaponList.Count; i++)
		{
			SO_Weapon weapon = SO_Weapon.instance.soWeaponList[i];
			slotWeapon[weapon.slotIndex] = weapon;
			weapon.countLabel = countLabel[weapon.slotIndex];
			weapon.showClip();
		}
		for (int i = 0; i < WEAPON_SLOT_COUNT; i++)
		{
			initButton(weaponShootParentGo[i], ref slotButton, i);
			NGUITools.SetActive(weaponShootParentGo[i], slotWeapon[i] != null);
		}
	}

	//松开所有按钮 (停止发射), 隐藏补弹提示
	public void reset()
	{
		for (int i = 0; i < WEAPON_SLOT_COUNT; i++)
		{
			releaseSlot(i);
		}
		hideAddClip();
	}

	void hideAddClip()
	{
		isAddClipShow = false;
		for (int i = 0; i < WEAPON_SLOT_COUNT; i++)
		{
			NGUITools.SetActive(addClipLabel[i].gameObject, false);
		}
	}

	/// <summary>
	/// 补弹动画 for soWeaponList[1] to [4] (UI_Play.resmueWeapon); -1: no such weapon, or
	/// unlimited ammunition.
	/// </summary>
	public void addClipAnimation(int one, int two, int three, int four)
	{
		int[] counts = { one, two, three, four };
		hideAddClip();
		for (int i = 0; i < counts.Length; i++)
		{
			if (counts[i] == -1) continue;
			UILabel label = addClipLabel[SO_Weapon.instance.soWeaponList[i + 1].slotIndex];
			NGUITools.SetActive(label.gameObject, true);
			label.text = "+" + counts[i];
			label.alpha = 1;
		}
		addClipStartTime = Time.time;
		isAddClipShow = true;
	}

	public override void commonPressButton(UI_BaseButton obj)
	{
		isPressSlot[obj.sign] = true;
	}

	public override void commonLeaveButton(UI_BaseButton obj)
	{
		releaseSlot(obj.sign);
	}

	void releaseSlot(int slot)
	{
		if (isPressSlot[slot])
		{
			isPressSlot[slot] = false;
			if (slotWeapon[slot] != null)
			{
				slotWeapon[slot].stopShootWeapon();
			}
		}
	}

	void Update()
	{
		if (GunshipGameData.isGameStart && !GunshipGameData.isGamePause && !GunshipGameData.isGameEnd)
		{
			for (int i = 0; i < WEAPON_SLOT_COUNT; i++)
			{
				if (isPressSlot[i] && slotWeapon[i] != null)
				{
					slotWeapon[i].nguiClickShotWeapon(0, 0);
				}
			}
		}
		// The refill numbers fade out over the last half of their time, then hide.
		if (isAddClipShow)
		{
			float shown = Time.time - addClipStartTime;
			for (int i = 0; i < WEAPON_SLOT_COUNT; i++)
			{
				addClipLabel[i].alpha = Mathf.Clamp01(2 * (ADD_CLIP_SHOW_TIME - shown) / ADD_CLIP_SHOW_TIME);
			}
			if (shown >= ADD_CLIP_SHOW_TIME)
			{
				hideAddClip();
			}
		}
	}
}
