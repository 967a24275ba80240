/*
 * Turns a scene object into a destructible target. init picks its kind and base health from its
 * name, prepares either a darkened copy of its material or a hidden damage model, and scales
 * health by level. explosion subtracts damage, and the first time health reaches zero it spawns
 * pooled effects, adjusts animations, swaps visuals through setMaterial and disables the collider;
 * end and stayExplosionStageEffectOver hide the effects later through Invoke.
 */
using UnityEngine;

using Res;
using UnityEngine.Serialization;

public class Stage_AI : MonoBehaviour
{
	public SO_Controler controler;
	
	[FormerlySerializedAs("stageEffect")]
	public AI_Impact stageImpact;
	[FormerlySerializedAs("stayExplosionStageEffect")]
	public AI_Impact stayExplosionStageImpact;
	public Base_AI.SHOW_TYPE myType;
	
	public Material material;
	
	public Material explosionMaterial;
	
	public float health;
	
	public bool isDie;
	
	public bool isParent;
	
	public bool isStayExplosion;
	
	public float boxStageExplosionPercent;
        
    [FormerlySerializedAs("damageObj")]
    public GameObject damageGo;
	
	public float particleAddY;
	
	/// <summary>
	/// Per-level health multiplier; init shows how the level picks an entry.
	/// </summary>
	private float[] healthScale=new float[]{0.65f,0.87f,1f,1.12f,1.20f,1.27f,1.35f,1.50f,1.8f,1.9f,2f,2.27f,2.50f,2.7f,2.8f,3f,3.19f,4.13f,4.37f,4.61f,5.21f,5.8f,6.39f,6.98f,7.58f,7.97f,8.26f,8.65f,9.04f,9.54f,10.03f,12.52f,13.01f,14.50f,15f,16.49f,17.98f,18.47f,19.97f,20.07f,21.56f,22.06f};

	public void init (SO_Controler controler)
	{
		this.controler=controler;
		
		// Parent objects take their material from the first child; box parents start at 100
		// health, "youzhan" parents at 300.
		if(gameObject.name.Contains("stageParent"))
		{
			isParent=true;
			myType=Base_AI.SHOW_TYPE.box;
			material=transform.GetChild(0).renderer.sharedMaterial;
			health=100;
			
			boxStageExplosionPercent=0;
			
			// If the name contains '|', the text after the first '|' is parsed into the value
			// passed to the box explosion effect.
			if(transform.name.Contains("|"))
			{
				char[] sep=new char[1];
				sep[0]='|';
				string[] nameParts=transform.name.Split(sep);
				boxStageExplosionPercent=All_Powerful_Func.parseStrToFloat(nameParts[1]);
			}
		}
		else if(gameObject.name.Contains("youzhan"))
		{
			isParent=true;
			myType=Base_AI.SHOW_TYPE.station;
			material=transform.GetChild(0).renderer.sharedMaterial;
			health=300;
			
			gameObject.animation.Play("youjing");
		}
		else
		{
			// Every list is checked and each match overwrites the last, so a name matching several
			// lists ends as the last one's type: station over arrowHouse over house over box.
			for(int i=0;i<GlobalDefineData.boxStageList.Count;i++)
			{
				if(gameObject.name.Contains(GlobalDefineData.boxStageList[i]))
				{
					myType=Base_AI.SHOW_TYPE.box;
					health=100;
				}
			}
			
			for(int i=0;i<GlobalDefineData.houseStageList.Count;i++)
			{
				if(gameObject.name.Contains(GlobalDefineData.houseStageList[i]))
				{
					myType=Base_AI.SHOW_TYPE.house;
					isStayExplosion=true;
					health=150;
					// House types load a damage prefab named after this object from Resources; it
					// is instantiated further down.
					damageGo=Resources.Load("Scene/Damage/"+gameObject.name+"_damage") as GameObject;
				}
			}
			
			for(int i=0;i<GlobalDefineData.arrowHouseStageList.Count;i++)
			{
				if(gameObject.name.Contains(GlobalDefineData.arrowHouseStageList[i]))
				{
					myType=Base_AI.SHOW_TYPE.arrowHouse;
					isStayExplosion=true;
					health=150;
					damageGo=Resources.Load("Scene/Damage/"+gameObject.name+"_damage") as GameObject;
				}
			}
			
			for(int i=0;i<GlobalDefineData.stationStageList.Count;i++)
			{
				if(gameObject.name.Contains(GlobalDefineData.stationStageList[i]))
				{
					myType=Base_AI.SHOW_TYPE.station;
					health=300;
				}
			}
			
			for(int i=0;i<GlobalDefineData.particleAddYList.Count;i++){
				if(gameObject.name.Contains(GlobalDefineData.particleAddYList[i])){
					particleAddY=gameObject.renderer.bounds.size.y/2;
				}
			}
			
			material=transform.renderer.sharedMaterial;
			// Non-parent health drops by 10%, e.g. a house's 150 becomes 135 before level scaling.
			health*=0.9f;
		}
		
		// Only house and arrowHouse use a damage model; all other types get an instantiated
		// material copy, set to Diffuse and darkened to 0.3 grey, so the shared original stays
		// unchanged.
		if(!checkIsHaveDamageObj())
		{
			explosionMaterial=Instantiate(material) as Material;
			explosionMaterial.shader=Shader.Find("Diffuse");
			explosionMaterial.color=new Color(0.3f,0.3f,0.3f,1);
		}
		else
		{
			// The prefab reference is replaced by a hidden child instance at this object's origin.
			damageGo=Instantiate(damageGo) as GameObject;
			damageGo.transform.parent=transform;
			damageGo.transform.localPosition=Vector3.zero;
			damageGo.transform.localRotation=Quaternion.identity;
			damageGo.active=false;
		}
			
		// Levels 1 to 42 use entry level-1, e.g. level 1 gives 0.65; higher levels cycle by
		// (level-101)%8+1 times 5, e.g. level 101 uses entry 5 (1.27) and level 108 entry 40
		// (21.56).
		if(GunshipGameData.level<=42)
		{
			health*=healthScale[GunshipGameData.level-1];
		}
		else
		{
			int myIndex=GunshipGameData.level-101;
			myIndex=myIndex%8+1;
			health*=healthScale[myIndex*5];
		}

		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	public void explosion(float reduceCount)
	{
        // Once isDie is set, further calls change nothing.
        if (!isDie)
        {
		health-=reduceCount;
		
		if(health<=0)
		{
			isDie=true;
		}
		
		if(isDie)
		{
			stageImpact=SO_Pool.instance.myImpactPool.useStageExplosionEffect(transform.position+new Vector3(0,particleAddY,0),myType,boxStageExplosionPercent);

                // House types get a second effect after 0.5 s unless the mobile check is true.
                if (isStayExplosion&&!SO_MobileLayer.checkStageAddExtraFire())
			{
				Invoke("useStayExplosionStageExplosionEffect",0.5f);
			}

			// Box parents play their default animation; station parents switch from youjing to
			// youjingStop.
			if(isParent&&gameObject.animation!=null)
                        {
				if(myType==Base_AI.SHOW_TYPE.box)
				gameObject.animation.Play();
			}

			if(isParent&&myType==Base_AI.SHOW_TYPE.station)
			{
				gameObject.animation.Stop();
				gameObject.animation.Play("youjingStop");
			}
			
			if(myType!=Base_AI.SHOW_TYPE.box){
				SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.KILL_BUILDING);
			}
			
			// end, called by name, hides the main effect 2 s later.
			Invoke("end",2f);

			setMaterial();
			
			// With the collider off, raycasts and collisions no longer reach the object.
			gameObject.GetComponent<Collider>().enabled=false;
		}
        }

        GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	public void  setMaterial (){
		
		// Parents darken every child; single objects either darken or hide their renderer and show
		// the damage model.
		if(isParent)
		{
			for(int i=0;i<transform.childCount;i++){
				transform.GetChild(i).renderer.sharedMaterial=explosionMaterial;
			}
		}else{
			if(!checkIsHaveDamageObj())
			{
				transform.renderer.sharedMaterial=explosionMaterial;
			}
			else
			{
				gameObject.renderer.enabled=false;
				damageGo.SetActiveRecursively(true);
			}
			
		}

		GunshipGameLogShow.Instance.GameShowUpdate ();
	}
	
	public bool checkIsHaveDamageObj()
	{
		return myType==Base_AI.SHOW_TYPE.house||myType==Base_AI.SHOW_TYPE.arrowHouse;
	}
	
	public void  end(){
		if(stageImpact!=null)
		{
			stageImpact.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void useStayExplosionStageExplosionEffect()
	{
		stayExplosionStageImpact=SO_Pool.instance.myImpactPool.useStayExplosionStageExplosionEffect(transform.position+new Vector3(0,particleAddY,0),myType);
		
		// The second effect is hidden 4 s after it starts.
		Invoke("stayExplosionStageEffectOver",4);
	}
	
	public void stayExplosionStageEffectOver()
	{
		stayExplosionStageImpact.gameObject.SetActiveRecursively(false);
	}
	
	
}
