using UnityEngine;

/// <summary>
/// 血条: the player plane's health bar on the battle HUD, filled by nowHealth / allHealth of
/// WarplaneMine.instance.
/// </summary>
public class UI_Health : MonoBehaviour
{
	public static UI_Health instance;
	//一个血包回复的血量比例 (拾取的血包); 道具栏的回血道具回满
	public const float PICK_UP_RESUME_PERCENT = 0.3f;
	public UISprite healthSprite;
	public UILabel healthLabel;

	void Awake()
	{
		instance = this;
	}

	//按飞机当前血量刷新血条
	public void setWarplaneHealth()
	{
		float percent = Mathf.Clamp01(WarplaneMine.instance.nowHealth / WarplaneMine.instance.allHealth);
		healthSprite.fillAmount = percent;
		healthLabel.text = Mathf.CeilToInt(percent * 100) + "%";
	}

	//新的一局: 满血显示
	public void reset()
	{
		healthSprite.fillAmount = 1;
		healthLabel.text = "100%";
	}

	//暂停结束: 显示暂停前的血量
	public void resume()
	{
		setWarplaneHealth();
	}

	/// <summary>
	/// 回血. isFull: the HUD's health item refills the plane; a picked-up health pack gives back
	/// PICK_UP_RESUME_PERCENT of allHealth. Health never goes above allHealth.
	/// </summary>
	public void offerHealth(bool isFull)
	{
		WarplaneMine plane = WarplaneMine.instance;
		if (isFull)
		{
			plane.nowHealth = plane.allHealth;
		}
		else
		{
			plane.nowHealth = Mathf.Min(plane.allHealth, plane.nowHealth + plane.allHealth * PICK_UP_RESUME_PERCENT);
		}
		setWarplaneHealth();
	}
}
