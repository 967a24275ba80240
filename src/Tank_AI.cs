/*
 * Sets up a tank through logicInit with the tank show type and style, a died-stay time of 3 and a
 * rotate speed of 60, and draws its smoke and its death explosion from the impact pool's tank
 * effects.
 */
using UnityEngine;

/// <summary>
/// Tank or gun emplacement (AI_Style.TANK_ARRAY); codes 14 and 15 cannot be pushed away.
/// </summary>
public class Tank_AI : Logic_AI
{
	public override void init(SO_Controler controler, int poolIndex, int typeIndex)
	{
		logicInit(controler, poolIndex, typeIndex, SHOW_TYPE.tank, AI_Style.TANK_ARRAY);
		diedStayedTime = 3f;
		rotateSpeed = 60f;
	}

	protected override AI_Impact useSmokeImpact()
	{
		return SO_Pool.instance.myImpactPool.useTankSmokeEffect();
	}

	public override void diedAnimation()
	{
		base.diedAnimation();
		AI_Impact impact = SO_Pool.instance.myImpactPool.useTankExplosion();
		impact.transform.position = transform.position;
		impact.playTankExplosion(transform.position);
	}
}
