/*
 * Base of the pooled unit kinds (Ship_AI, Tank_AI, Warplane_AI, PersonOfEnemy_AI, Building_AI) and
 * the common body of Base_AI's hooks: the whole unit turns at rotateSpeed degrees a second, the
 * model's animation plays while it moves, smoke starts once the damage passes smokePercent, and a
 * dead unit stands still until it is put away. Ship_AI replaces most of these with its own.
 */
using UnityEngine;

public abstract class Logic_AI : Base_AI
{
	public float smokePercent = 0.3f;
	protected AI_Impact smokeImpact;
	private Renderer[] renderers;

	/// <summary>
	/// The kind's pooled damage smoke; kinds that do not smoke have none.
	/// </summary>
	protected virtual AI_Impact useSmokeImpact()
	{
		return null;
	}

	/// <summary>
	/// Init shared by the kinds: ids, kind code from the AI_Style array, then commonInit.
	/// </summary>
	protected void logicInit(SO_Controler controler, int poolIndex, int typeIndex, SHOW_TYPE showType, int[] typeArray)
	{
		this.controler = controler;
		this.poolIndex = poolIndex;
		this.showType = showType;
		type = typeArray[typeIndex];
		commonInit();
		gameObject.name = showType.ToString() + typeIndex + "_" + poolIndex;
	}

	/// <summary>
	/// Places a pooled effect on the unit and plays it.
	/// </summary>
	protected AI_Impact playImpact(AI_Impact impact)
	{
		impact.transform.position = transform.position;
		impact.play();
		return impact;
	}

	public override void liveInit()
	{
		stop();
	}

	public override void haveDied()
	{
		haveDieCommonThing();
		if (smokeImpact != null)
		{
			smokeImpact.end();
			smokeImpact = null;
		}
	}

	public override void diedAnimation()
	{
		stop();
	}

	/// <summary>
	/// Visible when any of its renderers is; a unit without renderers counts as visible.
	/// </summary>
	public override bool checkIsVisiable()
	{
		if (renderers == null)
		{
			renderers = GetComponentsInChildren<Renderer>();
		}
		for (int i = 0; i < renderers.Length; i++)
		{
			if (renderers[i] != null && renderers[i].isVisible)
			{
				return true;
			}
		}
		return renderers.Length == 0;
	}

	/// <summary>
	/// Within half a degree it snaps and reports done; slow devices snap at once.
	/// </summary>
	public override bool rotate(Quaternion qua)
	{
		float angle = Quaternion.Angle(transform.rotation, qua);
		if (angle <= 0.5f || SO_MobileLayer.checkAIRotateSpeedUp())
		{
			transform.rotation = qua;
			return true;
		}
		transform.rotation = Quaternion.Slerp(transform.rotation, qua, rotateSpeed * Time.deltaTime / angle);
		return false;
	}

	public override void rotateRightNow(Quaternion qua)
	{
		if (shotFromObj != null)
		{
			shotFromObj.transform.rotation = qua;
		}
	}

	public override void move()
	{
		if (gameObject.animation != null)
		{
			gameObject.animation.Play();
		}
	}

	public override void stop()
	{
		if (gameObject.animation != null)
		{
			gameObject.animation.Stop();
		}
	}

	/// <summary>
	/// The first hit past smokePercent fetches the smoke; every hit then sets its strength.
	/// </summary>
	public override void reduceHealth()
	{
		float percent = (allHealth - nowHealth) / allHealth;
		if (percent < smokePercent)
		{
			return;
		}
		if (smokeImpact == null && !SO_MobileLayer.checkAISmokeNotHave())
		{
			smokeImpact = useSmokeImpact();
			if (smokeImpact != null)
			{
				playImpact(smokeImpact).transform.parent = transform;
			}
		}
		if (smokeImpact != null)
		{
			smokeImpact.setFumeDamage(percent, smokePercent);
		}
	}
}
