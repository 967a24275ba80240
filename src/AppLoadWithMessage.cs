using UnityEngine;

/// <summary>
/// 场景切换: 1 is the main menu, 2 the battle.
/// </summary>
public static class AppLoadWithMessage
{
	public static void load(int sceneIndex)
	{
		Debug.Log("load scene " + sceneIndex);
		Application.LoadLevel(sceneIndex);
	}
}
