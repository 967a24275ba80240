/*
 * Drives one pooled enemy ship. init tunes health, turn speed and death timing by type index,
 * findMessage collects child objects by name, and moblieLayerHandle removes optional ones when
 * SO_MobileLayer checks ask. While alive, Update points the children of the ship model at the
 * group's aim object or swings them at random, rotate turns the hull over time, and reduceHealth
 * adds smoke past a damage fraction. On death, diedAnimation plays the death animation and places
 * pooled explosions that Update fires in sequence; haveDied then ends them.
 */
using UnityEngine;
using System.Collections.Generic;

using Res;
using UnityEngine.Serialization;

public class Ship_AI : Logic_AI
{
	
	/// <summary>
	/// findMessage matches "ship" exactly and the other names as substrings of child names.
	/// </summary>
	private const string SHIP_OBJ = "ship";
	private const string FIRE = "fire";
	private const string EXPLOSION = "explosion";
	private const string SHOT_POSITION = "shotPosition";
	private const string PERSON = "person";
	private const string DROP_WATER = "dropWater";
	private const string HAILANG = "hailang";
	
	[FormerlySerializedAs("shipObj")]
	public GameObject shipGo;
	
	[FormerlySerializedAs("fireList")]
	public List<GameObject> fireGoList = new List<GameObject> ();
	
	[FormerlySerializedAs("explosionList")]
	public List<GameObject> explosionGoList = new List<GameObject> ();
	
	[FormerlySerializedAs("fireParticleList")]
	public List<AI_Impact> fireParticleGoList = new List<AI_Impact> ();
	
	
	[FormerlySerializedAs("personObj")]
	public GameObject personGo;
	
	[FormerlySerializedAs("dropWater")]
	public GameObject dropDownWaterGo;
	
	[FormerlySerializedAs("haiLang")]
	public ShipWave wave;
	
	[FormerlySerializedAs("tankDamageEffectList")]
	public List<AI_Impact> tankDamageImapctGoList = new List<AI_Impact> ();
	/// <summary>
	/// 1-based index of the next death explosion Update plays; diedAnimation resets it to 1.
	/// </summary>
	public int damageParticleIndex;
		
	[FormerlySerializedAs("shotObjList")]
	public List<GameObject> shotGojList = new List<GameObject> ();
	
	/// <summary>
	/// Idle target rotation per entry of shotGojList, kept index-aligned with it; findMessage adds
	/// one identity per child and Update rebuilds it every 2 s.
	/// </summary>
	private List<Quaternion> shotObjTargetQua = new List<Quaternion>();
	
	public bool isFire;
	
	/// <summary>
	/// Lost-health fraction at which reduceHealth starts smoke; 0.3 means once 30% of allHealth is
	/// gone.
	/// </summary>
	public float firePercent = 0.3f;
	
	public int typeIndex;
	
	/// <summary>
	/// Hull turn rate in degrees per second; rotate divides the turn angle by it to get the turn's
	/// duration.
	/// </summary>
	private float rotateAngle;
	
	private Quaternion rotateStartQua;
	
	private float  rotateStartTime;
	
	private bool isStartRotate;
	
	private float rotateAllTime;
	
	/// <summary>
	/// Time of the last idle re-aim in Update.
	/// </summary>
	private float startTime;

	#region implement logic_ai

	public override void init (SO_Controler controler, int poolIndex, int typeIndex)
	{
		this.controler=controler;
		this.poolIndex=poolIndex;
		this.showType=SHOW_TYPE.ship;
		this.typeIndex=typeIndex;
		type=AI_Style.SHIP_ARRAY[typeIndex];
		
		commonInit();
		// For example, type 2 in pool slot 5 is named ship2_5.
		gameObject.name=SHIP_OBJ+typeIndex+"_"+poolIndex;

		diedStayedTime=6f;
		rotateSpeed=0.3f;
		rotateAngle=30f;
		minHealthPercent=0.8f;
		
		if(typeIndex==0)
		{
			diedStayedTime=3f;
			addPowerPercent=0.01f;
			
			if(SO_MobileLayer.checkAIChangeBigger())
			{
				// This multiplies the current scale, so each init call with the check true grows
				// the object by another 1.3.
				transform.localScale=transform.localScale*1.3f;
			}
		}
		else if(typeIndex==1)
		{
			diedStayedTime=4f;
			
			minHealthPixel=baseMinHealthPixel*2;
			maxHealthPixel=baseMaxHealthPixel*2;
			
			addPowerPercent=0.02f;
		}
		else if(typeIndex==2)
		{
			minHealthPercent=1f;
			
			rotateAngle=20f;
			rotateSpeed=0.2f;
			
			baseMinHealthPixel=0.10f;
			baseMaxHealthPixel=0.06f;
			
			// Types 2 and up replace the base pixel values before multiplying, e.g. type 3 gives
			// 0.10*4 = 0.4 and 0.07*4 = 0.28.
			minHealthPixel=baseMinHealthPixel*3;
			maxHealthPixel=baseMaxHealthPixel*3;
			
			addPowerPercent=0.03f;
		}
		else
		{
			minHealthPercent=1f;
			
			rotateAngle=10f;
			rotateSpeed=0.15f;
			
			baseMinHealthPixel=0.10f;
			baseMaxHealthPixel=0.07f;
			
			minHealthPixel=baseMinHealthPixel*4;
			maxHealthPixel=baseMaxHealthPixel*4;
			
			addPowerPercent=0.06f;
		}
		
		// findMessage must run first, since moblieLayerHandle acts on the personGo, wave and
		// dropDownWaterGo it finds.
		findMessage();
		moblieLayerHandle();

		GunshipGameLogShow.Instance.FuncShowLogic ();
	}
	
	public override void liveInit ()
	{
		// Hides the water drop until diedAnimation shows it, and clears isFire so reduceHealth can
		// start smoke again in this life.
		if(dropDownWaterGo!=null) dropDownWaterGo.SetActiveRecursively(false);
		isFire=false;
	}
	
	public override void haveDied ()
	{
		haveDieCommonThing();

		// Ends every death explosion and empties the list so the next death starts from an empty
		// list.
		for(int i=0 ;i<tankDamageImapctGoList.Count;i++){
			
			tankDamageImapctGoList[i].end();
		}
		tankDamageImapctGoList.Clear();

                GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	
	public void findMessage()
	{
		// Each direct child is checked against every name; list fields collect all matches, single
		// fields keep the last match. Lists are not cleared, so a second call appends duplicates.
		for(int i=0;i<transform.GetChildCount();i++)
		{
			if(transform.GetChild(i).name.Equals(SHIP_OBJ))
			{
                                shipGo=transform.GetChild(i).gameObject;
			}
			
			if(transform.GetChild(i).name.Contains(FIRE))
			{
				fireGoList.Add(transform.GetChild(i).gameObject);
			}
			
			if(transform.GetChild(i).name.Contains(EXPLOSION))
			{
				explosionGoList.Add(transform.GetChild(i).gameObject);
			}
			
			if(transform.GetChild(i).name.Contains(SHOT_POSITION))
			{
                            shotFromObj = transform.GetChild(i).gameObject;
			}
			
			if(transform.GetChild(i).name.Contains(PERSON))
			{
				personGo=transform.GetChild(i).gameObject;
			}
			
			if(transform.GetChild(i).name.Contains(DROP_WATER))
			{
				dropDownWaterGo=transform.GetChild(i).gameObject;
			}
			
			if(transform.GetChild(i).name.Contains(HAILANG))
			{
				wave=transform.GetChild(i).GetComponent<ShipWave>();
				wave.startStatic();
				wave.setColor();
			}
		}
		
		// shipGo must be set by now; each of its children gets an identity idle target at the same
		// index.
		for(int i=0;i<shipGo.transform.childCount;i++)
		{
			shotGojList.Add(shipGo.transform.GetChild(i).gameObject);
			shotObjTargetQua.Add(Quaternion.identity);
		}

		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	public void moblieLayerHandle()
	{
		if(SO_MobileLayer.checkShipShadowDelete()||GunshipGameData.mapIndex==1)
		{
			// After DestroyImmediate, Unity's null comparison returns true, so later null checks
			// on these fields skip the removed objects.
			DestroyImmediate(personGo);
		}
		
		if(wave!=null&&SO_MobileLayer.checkShipHailangDelete())
		{
			DestroyImmediate(wave.gameObject);
		}
		
		if(dropDownWaterGo!=null&&SO_MobileLayer.checkShipDeleteDropWater())
		{
			DestroyImmediate(dropDownWaterGo);
		}
		
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	#endregion

	#region implement Base_AI
	
	public override void diedAnimation ()
	{
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_SHIP_EXPLOSION,Vector3.Distance(transform.position,SO_Plane.instance.planeParent.transform.position));
		
		if(personGo!=null) personGo.SetActiveRecursively(false);
		if(wave!=null) wave.gameObject.SetActiveRecursively(false);

		// Invoke calls dropWaterAppear by name after 1 s for types 0 to 2 and after 1.5 s for the
		// others.
		if(typeIndex<=2)
		{
			Invoke("dropWaterAppear",1f);
		}
		else
		{
			Invoke("dropWaterAppear",1.5f);
		}

                shipGo.gameObject.animation.Play("shipDie"+typeIndex);

		// Start time for the staggered explosion playback in Update.
		diedStartTime=Time.time;
		
		damageParticleIndex=1;
		// One pooled explosion per explosion marker, chosen by type and parented to the ship so it
		// follows it; it is only placed here, and Update plays it.
		for(int i=0;i<explosionGoList.Count;i++)
		{
			AI_Impact burst=null;
			if(typeIndex==0)
			{
				burst=SO_Pool.instance.myImpactPool.useShipOneExplosion();
			}
			else if(typeIndex==1)
			{
				burst=SO_Pool.instance.myImpactPool.useShipTwoExplosion();
			}
			else if(typeIndex==2)
			{
				burst=SO_Pool.instance.myImpactPool.useShipThreeExplosion();
			}
			else
			{
				burst=SO_Pool.instance.myImpactPool.useShipFourExplosion();
			}
			
			burst.transform.position=explosionGoList[i].transform.position;
			burst.transform.parent=this.transform;
			
			tankDamageImapctGoList.Add(burst);

		}
		
		// The list is emptied so that isFire alone decides whether reduceHealth spawns new smoke.
		for(int i=0;i<fireParticleGoList.Count;i++){
			fireParticleGoList[i].end();
		}
		fireParticleGoList.Clear();

		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	public void dropWaterAppear(){

		if(dropDownWaterGo!=null)
		{
			dropDownWaterGo.SetActiveRecursively(true);
		}
		
	}
	
	public override bool checkIsVisiable ()
	{
		// True while any camera sees the renderer of the ship model.
		return shipGo.renderer.isVisible;
	}
	
	public override bool rotate (Quaternion qua)
	{
		// First call only records the start rotation and a duration of angle over rotateAngle,
		// e.g. 90° at 30°/s gives 3 s, and returns false; later calls slerp by elapsed time over
		// that duration until it returns true.
		if(isStartRotate==false)
		{
			float tempAngle=Quaternion.Angle(transform.rotation,qua);
			rotateStartTime=Time.time;
			rotateAllTime=tempAngle/rotateAngle;
			
			isStartRotate=true;
			rotateStartQua=transform.rotation;
		}
		else
		{
			transform.rotation = Quaternion.Slerp(rotateStartQua,qua, (Time.time-rotateStartTime)/rotateAllTime);
			
			// Completion compares only yaw within 0.5°, then snaps exactly to the target.
			if(Mathf.Abs(transform.rotation.eulerAngles.y-qua.eulerAngles.y)<=0.5f)
			{
				transform.rotation=qua;

				return true;
			}
		}
		
		if(wave!=null)
		{
			wave.rotate();
		}

		GunshipGameLogShow.Instance.GameShowUpdate ();
		return false;
	}
	
	public override void rotateRightNow (Quaternion qua)
	{	
		// Only the aim children turn at once; the hull keeps its rotation.
		for(int i=0;i<shotGojList.Count;i++)
		{
			shotGojList[i].transform.rotation=qua;
		}
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	public override void move ()
	{
		if(wave!=null)
		{
			wave.startToMove();
		}
		
		// Resetting isStartRotate makes the next rotate call start a fresh timed turn.
		isStartRotate=false;
		
		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	public override void stop ()
	{
		if(wave!=null)
		{
			wave.startStatic();
		}
		
		isStartRotate=false;

		GunshipGameLogShow.Instance.GameShowUpdate ();
	}

	void Update ()
	{
		if(isDied&&gameObject.active)
		{
			// Explosion k plays once more than k*0.25 s have passed since death, at most one per
			// frame, e.g. three markers fire after 0.25, 0.5 and 0.75 s.
			if(damageParticleIndex<=tankDamageImapctGoList.Count)
			{
				if(Time.time-diedStartTime>damageParticleIndex*0.25f){
					tankDamageImapctGoList[damageParticleIndex-1].play();
					damageParticleIndex++;
				}
			}
		}
	
		if(!isDied)
		{
			updateWave();
			
			//射弹的朝向
			if(grounp_AI.isGrounpReady||grounp_AI.isGrounpAttacked)
			{
				if(grounp_AI.coreAI.shotAimObj!=null)
				{
					for(int i=0;i<shotGojList.Count;i++)
					{					
						Vector3 aimPosition=grounp_AI.coreAI.shotAimObj.transform.position;
						
						// The aim point keeps the child's own height, so the look direction is
						// horizontal and the child only yaws.
						Quaternion tempQua=Quaternion.LookRotation(new Vector3(aimPosition.x,shotGojList[i].transform.position.y,grounp_AI.coreAI.shotAimObj.transform.position.z)-shotGojList[i].transform.position);
						
                                                // With speed-up on or the ship off screen, children
                                                // snap to the aim; otherwise they ease in by
                                                // deltaTime*rotateSpeed*5 per frame.
                                                if(SO_MobileLayer.checkAIRotateSpeedUp()||!checkIsVisiable())
                                                {
                                                    shotGojList[i].transform.rotation=tempQua;
                                                }
                                                else
                                                {
						shotGojList[i].transform.rotation=Quaternion.Slerp(shotGojList[i].transform.rotation,tempQua,Time.deltaTime*rotateSpeed*5);
                                                }
					}
				}
			}
			else
			{
                            // Idle swinging runs only when the ship is visible and speed-up is
                            // off; every 2 s each child gets a new yaw up to 270° either way from
                            // its current one, eased toward at rotateSpeed*3.
                            if(!SO_MobileLayer.checkAIRotateSpeedUp()&&checkIsVisiable())
                            {
				if((Time.time-startTime)>2f)
				{
					shotObjTargetQua.Clear();
					for(int i=0;i<shotGojList.Count;i++)
					{
						float angle=shotGojList[i].transform.eulerAngles.y+Random.Range(-270f,270f);
						shotObjTargetQua.Add(Quaternion.Euler(shotGojList[i].transform.eulerAngles.x,angle,shotGojList[i].transform.eulerAngles.z));
						startTime=Time.time;
					}
				}
				else
				{
					for(int i=0;i<shotGojList.Count;i++)
					{
						shotGojList[i].transform.rotation=Quaternion.Slerp(shotGojList[i].transform.rotation,shotObjTargetQua[i],Time.deltaTime*rotateSpeed*3);
					}
				
				}
                            }
			}
			
			
		}

		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	#endregion
	
	public override void reduceHealth ()
	{
		// Lost fraction of health, e.g. allHealth 100 and nowHealth 65 give 0.35, which reaches
		// the 0.3 default.
		if(((allHealth-nowHealth)/allHealth)>=firePercent)
		{	
			// Smoke is spawned once per life, one per fire marker: small for types 0 and 1, big
			// otherwise. isFire is set even when the mobile check skips spawning.
			if(!isFire)
			{
				if(!SO_MobileLayer.checkAISmokeNotHave())
				{
					for(int i=0;i<fireGoList.Count;i++)
					{	
						AI_Impact smoke=null;
						if(typeIndex<=1)
						{
							smoke=SO_Pool.instance.myImpactPool.useShipSmoke();
						}
						else
						{
							smoke=SO_Pool.instance.myImpactPool.useShipBigSmoke();
						}
						fireParticleGoList.Add(smoke);
						
						smoke.transform.position=fireGoList[i].transform.position;
						smoke.transform.parent=shipGo.transform;
					}
				}
				
				isFire=true;
				
				for(int i=0;i<fireParticleGoList.Count;i++){
					fireParticleGoList[i].play();
				}
			}
			
			// Every call past the threshold passes the current fraction and the threshold to each
			// smoke.
			for(int i=0;i<fireParticleGoList.Count;i++)
			{
				fireParticleGoList[i].setFumeDamage((allHealth-nowHealth)/allHealth,firePercent);
			}
			
		}
                GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	public void updateWave()
	{
		if(wave!=null)
		{	
                    // The wave hides once its squared distance to so_plane.planeSelf reaches the
                    // threshold; types 2 and up use the larger threshold. Squared values avoid a
                    // square root.
                    if(typeIndex<2)
                    {
			if(Vector3.SqrMagnitude(wave.transform.position-controler.so_plane.planeSelf.transform.position)>=362880)
			{
				wave.gameObject.active=false;
			}
			else
			{
				wave.gameObject.active=true;
			}
                    }
                    else
                    {
			if(Vector3.SqrMagnitude(wave.transform.position-controler.so_plane.planeSelf.transform.position)>=466560)
			{
				wave.gameObject.active=false;
			}
			else
			{
				wave.gameObject.active=true;
			}
                    }
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic ();
	}
	
	
}
