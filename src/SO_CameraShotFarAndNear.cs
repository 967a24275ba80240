/*
 * Toggles the battle view from a button, only while play is running, unpaused and unfinished.
 * Death or the end of play puts it back to the normal view, and the switched state is mirrored
 * into GunshipGameData.isFullState.
 */
using UnityEngine;

/// <summary>
/// 远近镜头切换: 按钮在普通视角和拉近的全聚焦视角之间切换. 拉近时视野变窄, 战机换成挂在摄像机上的克隆体
/// (SO_Plane.getFullStateStart), 定向导弹的锁定距离增加 (SO_Aim). 死亡和结束时回到普通视角.
/// </summary>
public class SO_CameraShotFarAndNear : UI_BaseLogic
{
	public static SO_CameraShotFarAndNear instance;

	public GameObject switchButtonGo;
	public float nearFieldOfView = 60f;
	public float farFieldOfView = 30f;
	public bool isSwitched; //是否是拉近的视角

	private UI_BaseButton switchButton;

	void Awake()
	{
		instance = this;
	}

	//开始游戏或继续时: 普通视角, 显示按钮
	public void initUI()
	{
		if (switchButton == null)
		{
			// The button is wired up only on the first call; later starts just reset the view and
			// show the button.
			initButton(switchButtonGo, ref switchButton, 0, true);
		}
		setSwitched(false);
		NGUITools.SetActive(switchButtonGo, true);
	}

	public override void commonTapButton(UI_BaseButton obj)
	{
		if (GunshipGameData.isGameStart && !GunshipGameData.isGameEnd && !GunshipGameData.isGamePause)
		{
			setSwitched(!isSwitched);
		}
	}

	public void die()
	{
		over();
	}

	//结束: 回到普通视角, 隐藏按钮
	public void over()
	{
		setSwitched(false);
		NGUITools.SetActive(switchButtonGo, false);
	}

	private void setSwitched(bool isSwitched)
	{
		// The plane swap runs only on a real change, but the flag and field of view are always
		// rewritten, so initUI also restores nearFieldOfView.
		if (this.isSwitched != isSwitched)
		{
			if (isSwitched)
			{
				controler.so_plane.getFullStateStart();
			}
			else
			{
				controler.so_plane.getFullStateEnd();
			}
		}
		this.isSwitched = isSwitched;
		GunshipGameData.isFullState = isSwitched;
		SO_Camera.instance.myCamera.fieldOfView = isSwitched ? farFieldOfView : nearFieldOfView;
	}
}
