using UnityEngine;

/// <summary>
/// 击毁/拾取得金币的动画: a "+coin" label that pops up at the given scale and fades out through
/// tweenAlpha. UI_Play updates the round's coin total once the animation has started.
/// </summary>
public class UI_Ani_AICoin : MonoBehaviour
{
	public static UI_Ani_AICoin instance;
	public TweenAlpha tweenAlpha;
	public UILabel coinLabel;

	void Awake()
	{
		instance = this;
	}

	public void reset()
	{
		tweenAlpha.enabled = false;
		coinLabel.text = "";
		coinLabel.alpha = 0;
	}

	//开始动画, 没有金币时不播放
	public bool start(int coin, float scale)
	{
		if (coin <= 0)
		{
			return false;
		}
		coinLabel.text = "+" + coin;
		coinLabel.transform.localScale = new Vector3(scale, scale, 1);
		coinLabel.alpha = 1;
		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
		return true;
	}
}
