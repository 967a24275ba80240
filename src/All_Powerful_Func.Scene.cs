using UnityEngine;

/// <summary>
/// 场景工具: helpers over the scene's objects, the ground and the weapon kinds.
/// </summary>
public static partial class All_Powerful_Func
{
	/// <summary>
	/// Ray tests start this high above a point and look straight down.
	/// </summary>
	private const float GROUND_RAY_HEIGHT = 10000f;

	/// <summary>
	/// Height of the first surface under the point's x and z, or -256 when nothing is there.
	/// </summary>
	public static float setGroundPosition(Vector3 position)
	{
		RaycastHit hit;
		if (Physics.Raycast(new Vector3(position.x, GROUND_RAY_HEIGHT, position.z), Vector3.down, out hit, GROUND_RAY_HEIGHT * 2f))
		{
			return hit.point.y;
		}
		return -256;
	}

	/// <summary>
	/// Like setGroundPosition, but keeps the point's own height where nothing is under it.
	/// </summary>
	public static float setPositionY(Vector3 position)
	{
		float y = setGroundPosition(position);
		return y == -256 ? position.y : y;
	}

	/// <summary>
	/// The map has no water when no part of it is named "river" (the part SO_Scene.getWater
	/// dresses as water).
	/// </summary>
	public static bool checkHaveNoWater()
	{
		if (SO_Scene.instance == null || SO_Scene.instance.mapParentGo == null)
		{
			return true;
		}
		foreach (Transform t in SO_Scene.instance.mapParentGo.GetComponentsInChildren<Transform>())
		{
			if (t.name.ToLower().Contains("river"))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Moves go and all its children to the named layer.
	/// </summary>
	public static void setLayer(GameObject go, string layerName)
	{
		int layer = LayerMask.NameToLayer(layerName);
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
		{
			t.gameObject.layer = layer;
		}
	}

	/// <summary>
	/// Marks go and all its children static (for batching) or not.
	/// </summary>
	public static void setStaticState(GameObject go, bool isStatic)
	{
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
		{
			t.gameObject.isStatic = isStatic;
		}
	}

	/// <summary>
	/// Lets the UIAnchor on the parent of tran place it again, after tran was moved inside it.
	/// </summary>
	public static void setParentPostionToAnchor(Transform tran)
	{
		UIAnchor anchor = tran.parent == null ? null : tran.parent.GetComponent<UIAnchor>();
		if (anchor != null)
		{
			anchor.enabled = true;
		}
	}

	public static string getWeaponTypeStr(Armament.TYPE type)
	{
		switch (type)
		{
			case Armament.TYPE.bullet: return "Machine gun";
			case Armament.TYPE.missile: return "Missile";
			case Armament.TYPE.ballisticMissile: return "Ballistic missile";
			case Armament.TYPE.targetMissile: return "Guided missile";
			case Armament.TYPE.rocket: return "Rocket";
		}
		return type.ToString();
	}
}
