using UnityEngine;

/// <summary>
/// Enemy or friendly plane (AI_Style.PLANE_ARRAY). Its rotors spin from commonInit on; shot down,
/// it bursts, dives and bursts again where it meets the ground or the water.
/// </summary>
public class Warplane_AI : Logic_AI
{
	private bool isDropped;

	public override void init(SO_Controler controler, int poolIndex, int typeIndex)
	{
		logicInit(controler, poolIndex, typeIndex, SHOW_TYPE.plane, AI_Style.PLANE_ARRAY);
		diedStayedTime = 4f;
		rotateSpeed = 90f;
	}

	/// <summary>
	/// List_AI calls this right after AddComponent, and init calls it again, so each rotor ("fans")
	/// gets one spinner only.
	/// </summary>
	public override void commonInit()
	{
		base.commonInit();
		foreach (Transform child in GetComponentsInChildren<Transform>())
		{
			if (child.name.Contains("fans") && child.GetComponent<Revolve>() == null)
			{
				child.gameObject.AddComponent<Revolve>();
			}
		}
	}

	protected override AI_Impact useSmokeImpact()
	{
		return SO_Pool.instance.myImpactPool.usePlaneSmokeEffect();
	}

	public override void diedAnimation()
	{
		base.diedAnimation();
		isDropped = false;
		playImpact(SO_Pool.instance.myImpactPool.usePlaneExplosion());
	}

	void Update()
	{
		if (isDied && !isDropped && gameObject.active && !GunshipGameData.isGamePause)
		{
			transform.position += (transform.forward * 40f + Vector3.down * 80f) * Time.deltaTime;
			if (transform.position.y <= All_Powerful_Func.setPositionY(transform.position))
			{
				isDropped = true;
				playImpact(All_Powerful_Func.checkHaveNoWater() ? SO_Pool.instance.myImpactPool.usePlaneDropExplosion() : SO_Pool.instance.myImpactPool.usePlaneDropExplosionWater());
			}
		}
	}
}
