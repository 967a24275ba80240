using UnityEngine;

/// <summary>
/// Defence tower (AI_Style.BUILDING_ARRAY), shown as an arrow house (箭楼): turns slowly and bursts
/// like a big building when killed.
/// </summary>
public class Building_AI : Logic_AI
{
	public override void init(SO_Controler controler, int poolIndex, int typeIndex)
	{
		logicInit(controler, poolIndex, typeIndex, SHOW_TYPE.arrowHouse, AI_Style.BUILDING_ARRAY);
		diedStayedTime = 3f;
		rotateSpeed = 30f;
		// Weaker devices drop the tower's shadow part.
		if (SO_MobileLayer.checkBuildingShadowDelete())
		{
			for (int i = transform.childCount - 1; i >= 0; i--)
			{
				if (transform.GetChild(i).name.Contains("shadow"))
				{
					DestroyImmediate(transform.GetChild(i).gameObject);
				}
			}
		}
	}

	public override void diedAnimation()
	{
		base.diedAnimation();
		playImpact(SO_Pool.instance.myImpactPool.useBigBuildingExplosion());
	}
}
