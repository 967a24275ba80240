using UnityEngine;

/// <summary>
/// 武器发射按钮: the battle HUD's five weapon buttons, slot i for SO_Weapon.instance.soWeaponList[i]
/// (0 the gun, 1-4 the missiles). A weapon fires for as long as its button is held, at the
/// screen centre (0, 0; the weapon aims at a locked target itself). addClipAnimation shows
/// "+count" over the missile slots a refill loaded.
/// </summary>
public class UI_WeaponShoot : UI_BaseLogic
{
	public const int WEAPON_SLOT_COUNT = 5;
	//补弹提示显示的时间
	public const float ADD_CLIP_SHOW_TIME = 1.5f;
	public static UI_WeaponShoot instance;
	public GameObject[] weaponShootParentGo = new GameObject[WEAPON_SLOT_COUNT];
	//导弹栏1-4上的补弹数字
	public UILabel[] addClipLabel = new UILabel[WEAPON_SLOT_COUNT - 1];

	bool[] isPressSlot = new bool[WEAPON_SLOT_COUNT];
	float addClipStartTime;
	bool isAddClipShow;
	UI_BaseButton slotButton;

	void Awake()
	{
		instance = this;
	}

	//按装备的武器显示按钮
	public void setWeaponShootNGUI()
	{
		int weaponCount = SO_Weapon.instance.soWeaponList.Count;
		for (int i = 0; i < WEAPON_SLOT_COUNT; i++)
		{
			initButton(weaponShootParentGo[i], ref slotButton, i);
			NGUITools.SetActive(weaponShootParentGo[i], i < weaponCount);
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
		for (int i = 0; i < addClipLabel.Length; i++)
		{
			NGUITools.SetActive(addClipLabel[i].gameObject, false);
		}
	}

	//补弹动画, -1 为没有这个导弹栏或弹药无限
	public void addClipAnimation(int one, int two, int three, int four)
	{
		int[] counts = { one, two, three, four };
		for (int i = 0; i < addClipLabel.Length; i++)
		{
			NGUITools.SetActive(addClipLabel[i].gameObject, counts[i] != -1);
			addClipLabel[i].text = "+" + counts[i];
			addClipLabel[i].alpha = 1;
		}
		addClipStartTime = Time.time;
		isAddClipShow = true;
	}

	public override void commonPressButton(UI_BaseButton obj)
	{
		if (obj.isPress)
		{
			isPressSlot[obj.sign] = true;
		}
		else
		{
			releaseSlot(obj.sign);
		}
	}

	void releaseSlot(int slot)
	{
		if (isPressSlot[slot])
		{
			isPressSlot[slot] = false;
			if (slot < SO_Weapon.instance.soWeaponList.Count)
			{
				SO_Weapon.instance.soWeaponList[slot].stopShootWeapon();
			}
		}
	}

	void Update()
	{
		if (GunshipGameData.isGameStart && !GunshipGameData.isGamePause && !GunshipGameData.isGameEnd)
		{
			for (int i = 0; i < WEAPON_SLOT_COUNT && i < SO_Weapon.instance.soWeaponList.Count; i++)
			{
				if (isPressSlot[i])
				{
					SO_Weapon.instance.soWeaponList[i].nguiClickShotWeapon(0, 0);
				}
			}
		}
		// The refill numbers fade out over the last half of their time, then hide.
		if (isAddClipShow)
		{
			float shown = Time.time - addClipStartTime;
			for (int i = 0; i < addClipLabel.Length; i++)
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
