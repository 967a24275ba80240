using UnityEngine;

/// <summary>
/// 载入进度条: sits on the loading bar's frame. A full bar is as wide as the frame, so
/// UI_Start sets the bar's width to progress/100 of maxSpriteWidth.
/// </summary>
public class UI_Middle : MonoBehaviour
{
	public static float maxSpriteWidth;
	//进度条的底框
	public UISprite frameSprite;

	void Awake()
	{
		maxSpriteWidth = frameSprite.width;
	}
}
