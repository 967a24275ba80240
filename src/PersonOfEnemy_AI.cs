using UnityEngine;

/// <summary>
/// Foot soldier (AI_Style.PERSON_ARRAY): shows no health, leaves no wreck effect and falls over when
/// killed.
/// </summary>
public class PersonOfEnemy_AI : Logic_AI
{
	public override void init(SO_Controler controler, int poolIndex, int typeIndex)
	{
		logicInit(controler, poolIndex, typeIndex, SHOW_TYPE.person, AI_Style.PERSON_ARRAY);
		diedStayedTime = 1.5f;
		rotateSpeed = 180f;
	}

	public override void diedAnimation()
	{
		base.diedAnimation();
		transform.eulerAngles = new Vector3(-90f, transform.eulerAngles.y, 0f);
	}
}
