/*
 * Drives the particle effects and the light attached to a damaged or exploding unit. init finds
 * the child effects by name and records the current parent, so end can reattach the object there
 * and deactivate it after use. play and playTankExplosion activate the object, and setFumeDamage
 * scales the black smoke emission rate with damage.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class AI_Impact : MonoBehaviour 
{
	[FormerlySerializedAs("smokeParticle")]
	public ParticleSystem fumeParticle;//冒黑烟的粒子
	public ParticleSystem houseFiredParticle;//起火的粒子，会时不时脉冲火苗
	[FormerlySerializedAs("houseSmokeParticle")]
	public ParticleSystem houseFumedParticle;//房子内部冒黑烟的粒子
	public GameObject tankExplosionLight;
	
	private float HOUSE_FIRE_PARTICLE_MAX_COUNT = 20f;
	private float HOUSE_SMOKE_PARTICLE_MAX_COUNT = 5f;
	private float SMOKE_PARTICLE_MAX_COUNT = 10f;
	private float startPercent = 0.2f;
	
	public Transform parent;
	
	/// <summary>
	/// The init. 粒子初始化函数
	/// </summary>
	public void init()
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			// The name checks run in order, so children named house plus fire or house plus smoke
			// are claimed first and a house smoke child never becomes fumeParticle; later matches
			// overwrite earlier ones.
			if(this.transform.GetChild(i).name.Contains("house")&&this.transform.GetChild(i).name.Contains("fire"))
			{
				houseFiredParticle = this.transform.GetChild(i).particleSystem;
			}
			else if(this.transform.GetChild(i).name.Contains("house")&&this.transform.GetChild(i).name.Contains("smoke"))
			{
				houseFumedParticle = this.transform.GetChild(i).particleSystem;
			}
			else if(this.transform.GetChild(i).name.Contains("smoke"))
			{
				fumeParticle = this.transform.GetChild(i).particleSystem;
			}
			else if(this.transform.GetChild(i).name.Contains("light"))
			{
				tankExplosionLight = this.transform.GetChild(i).gameObject;
			}
		}
		parent = this.transform.parent;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void end()
	{
		//用完后，挂回原先的父物体
		this.transform.parent = parent;
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void play()
	{
		// Each system is stopped before activation, and the null checks let objects that lack some
		// of these effects still play.
		if(houseFumedParticle != null)
			houseFumedParticle.Stop();
		if(fumeParticle != null)
			fumeParticle.Stop();
		if(houseFiredParticle!=null)
			houseFiredParticle.Stop();
		this.gameObject.SetActiveRecursively(true);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void playTankExplosion(Vector3 position)
	{
		this.gameObject.SetActiveRecursively(true);
		tankExplosionLight.transform.position = position;
	}
	
	public void setHouseDamge(float percent, float minPercent)
	{}
	
	/// <summary>
	/// 设置黑烟粒子的强度
	/// </summary>
	/// <param name="rate">
	/// A <see cref="System.Single"/>
	/// </param>
	public void setFumeDamage(int rate)
	{
		fumeParticle.emissionRate = rate;
	}
	
	/// <summary>
	/// 根据损血程度，设置黑烟粒子的强度
	/// </summary>
	/// <param name="percent">
	/// A <see cref="System.Single"/>
	/// </param>
	/// <param name="minPercent">
	/// A <see cref="System.Single"/>
	/// </param>
	public void setFumeDamage(float percent, float minPercent)
	{
		// The rate is linear in percent. With max 10 and startPercent 0.2, percent equal to
		// minPercent gives 2 and twice minPercent gives 10; e.g. minPercent 0.3 with percent 0.45
		// gives 8*0.5+2 = 6.
		fumeParticle.emissionRate = SMOKE_PARTICLE_MAX_COUNT*(1-startPercent)*(percent-minPercent)/(minPercent) + SMOKE_PARTICLE_MAX_COUNT*startPercent;
	}
}
