using UnityEngine;

/// <summary>
/// 被击中的提示: the red screen-edge warning of the battle HUD. Each round starts with it hidden.
/// </summary>
public class UI_Hit : MonoBehaviour
{
	public static UI_Hit instance;
	public GameObject hitParentGo;

	void Awake()
	{
		instance = this;
	}

	public void init()
	{
		NGUITools.SetActive(hitParentGo, false);
	}
}
