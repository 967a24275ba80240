using UnityEngine;

/// <summary>
/// 船的浪花 (the ship's child "hailang"): faint while the ship lies still, stronger while it
/// turns in place and full while it sails. The alpha eases to the state's value and the wave
/// texture scrolls faster the stronger it is.
/// </summary>
public class ShipWave : MonoBehaviour
{
	public enum STATE { STATIC, ROTATE, MOVE }
	public STATE state = STATE.STATIC;
	public float staticAlpha = 0.3f;
	public float rotateAlpha = 0.6f;
	public float moveAlpha = 1f;
	//透明度每秒的变化
	public float fadeSpeed = 1f;
	public float scrollSpeed = 0.5f;
	//每张地图的浪花颜色 (下标 mapIndex-1), 没有时为白色
	public Color[] mapColor = new Color[0];

	Color color = Color.white;
	float alpha;
	float offsetY;

	public void startStatic()
	{
		state = STATE.STATIC;
	}

	public void startToMove()
	{
		state = STATE.MOVE;
	}

	//原地转向时浪花, 航行中保持航行的浪花
	public void rotate()
	{
		if (state != STATE.MOVE)
		{
			state = STATE.ROTATE;
		}
	}

	public void setColor()
	{
		int mapIndex = GunshipGameData.mapIndex - 1;
		color = mapIndex >= 0 && mapIndex < mapColor.Length ? mapColor[mapIndex] : Color.white;
	}

	void Update()
	{
		float goal = state == STATE.MOVE ? moveAlpha : (state == STATE.ROTATE ? rotateAlpha : staticAlpha);
		alpha = Mathf.MoveTowards(alpha, goal, fadeSpeed * Time.deltaTime);
		offsetY = (offsetY + scrollSpeed * alpha * Time.deltaTime) % 1f;
		// Each ship's wave has its own material, so one ship's state does not show on another.
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].material.SetColor("_TintColor", new Color(color.r, color.g, color.b, alpha));
			renderers[i].material.mainTextureOffset = new Vector2(0f, offsetY);
		}
	}
}
