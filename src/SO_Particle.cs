/*
 * Singleton, set in Awake, that replays the coin or health pickup effect: each call reactivates
 * the effect's object, clears leftover particles and plays it from the start.
 */
using UnityEngine;
public class SO_Particle : MonoBehaviour 
{
	public static SO_Particle instance;
	public ParticleSystem addHealthPar;
	public ParticleSystem addCoinPar;
    /**增加金币粒子前*/
	public void addCoin()
	{
    	addCoinPar.gameObject.active = true;
		addCoinPar.Clear();
		addCoinPar.Play();



		GunshipGameLogShow.Instance.FuncShowLogic();
	}
    /**增加生命值的粒子特效前*/
	public void addHealth()
	{
    	addHealthPar.gameObject.active = true;
		addHealthPar.Clear();
		addHealthPar.Play();
        GunshipGameLogShow.Instance.GameShowUpdate();
	}
    void Awake()
    {
        instance = this;
    }
}
