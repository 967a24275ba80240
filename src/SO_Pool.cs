/*
 * Builds pools of projectiles, weapon models, particle effects, ground panels and hit effects
 * ahead of time, hands them out in turn, and tunes their look to the levels of the equipped
 * weapons. init runs the builders in a fixed order: ground panels; then projectile and model pools
 * sized from group and loadout data; then particle pools and the 50-slot hit-effect ring; then the
 * impact container; then level tuning, which edits objects the earlier steps created. Each pool is
 * a list of inactive clones handed out by an index that wraps, so objects are reused rather than
 * destroyed. Flags from SO_MobileLayer strip or resize parts of a template before it is cloned.
 * reset puts everything back to inactive and destroys live AI.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

/// <summary>
/// Awake publishes the component through the static instance. Every pool stays empty until init has
/// run.
/// </summary>
public class SO_Pool : MonoBehaviour {
	/// <summary>
	/// These chained statics resolve to 0 through 17 and index armamentParticleList, so that list
	/// needs at least 18 entries. Static initializers run in textual order, so each value is set
	/// before the next reads it. They are static fields rather than const, so they cannot serve as
	/// case labels; setPartilceObjDueToMobileLayer compares them with if/else instead.
	/// </summary>
	public static int BULLET_WATER = 0;
	public static int MISSILE_WATER = BULLET_WATER + 1;
	public static int LINE_MISSILE_WATER = MISSILE_WATER + 1;
	public static int TARGET_MISSILE_WATER = LINE_MISSILE_WATER + 1;
	public static int ROCKET_MISSILE_WATER = TARGET_MISSILE_WATER + 1;
	public static int BULLET_AI_GROUND = ROCKET_MISSILE_WATER + 1;
	public static int BULLET_AI_GOLD = BULLET_AI_GROUND + 1;
	public static int BULLET_GROUND = BULLET_AI_GOLD + 1;
	public static int BULLET_GOLD = BULLET_GROUND + 1;
	public static int BULLET_GOLD_SELF = BULLET_GOLD + 1;
	public static int MISSILE_AI_AI = BULLET_GOLD_SELF + 1;
	public static int MISSILE_AI = MISSILE_AI_AI + 1;
	public static int MISSILE_PLANE_SELF = MISSILE_AI + 1;
	public static int LINE_MISSILE = MISSILE_PLANE_SELF + 1;
	public static int TARGET_MISSILE = LINE_MISSILE + 1;
	public static int ROCKET_MISSILE = TARGET_MISSILE + 1;
	public static int BIG_MISSILE_SMOKE = ROCKET_MISSILE + 1;
	public static int MAX_BIG_MISSILE_SMOKE = BIG_MISSILE_SMOKE + 1;
	public static int NO_EFFECT = -1;

	[Serializable]
	public class WeaponFlyEffect {
		public GameObject baseObj;
		public int count = 0;
		public int index = 0;

		public List<GameObject> listObj = new List<GameObject>();

		/// <summary>
		/// Returns the PanelBlackSetter of the next object and activates that object. listObj must
		/// hold at least count entries; on an empty list the indexer throws.
		/// </summary>
		public PanelBlackSetter use() {
			GameObject obj = listObj[index++].gameObject;
			PanelBlackSetter setter = obj.GetComponent<PanelBlackSetter>();

			// The wrap comes after the post-increment, so with count 3 successive calls take slots
			// 0, 1, 2, 0, 1 and so on. An object is handed out again even if it is still showing.
			if (index >= count) index = 0;
			obj.SetActiveRecursively(true);

			GunshipGameLogShow.Instance.FuncShowLogic();
			return setter;
		}

		/// <summary>
		/// Same rotation as use, but returns the PanelFlash component. getPanelShine calls it for
		/// the shine pools.
		/// </summary>
		public PanelFlash useShine() {
			GameObject obj = listObj[index++].gameObject;
			PanelFlash setter = obj.GetComponent<PanelFlash>();

			if (index >= count) index = 0;
			obj.SetActiveRecursively(true);

			GunshipGameLogShow.Instance.FuncShowLogic();
			return setter;
		}
	}
	[Serializable]
	public class ArmamentPart {
		public GameObject baseObj;
		public int count = 0;
		public int index = 0;

		public List<GameObject> listObj = new List<GameObject>();

		/// <summary>
		/// Takes the next model in turn, activates it with all its children and returns it. Callers
		/// such as shotBulletSmokeEffect re-parent and place it.
		/// </summary>
		public GameObject use() {
			GameObject obj = listObj[index++];

			if (index >= count) index = 0;
			obj.SetActiveRecursively(true);

			GunshipGameLogShow.Instance.FuncShowLogic();
			return obj;
		}
	}
	[Serializable]
	public class ArmamentParticle {
		public GameObject baseObj;
		public int count = 10;
		public int index = 0;

		public List<GameObject> listObj = new List<GameObject>();

		/// <summary>
		/// Unlike the other pools, this use does not activate the object it returns, so the caller
		/// must do that.
		/// </summary>
		public GameObject use() {
			GameObject obj = listObj[index++];
			if (index >= count) index = 0;

			GunshipGameLogShow.Instance.FuncShowLogic();
			return obj;
		}
	}
	[Serializable]
	public class ArmamentType {
		public GameObject baseObj;
		public int count = 0;
		public int index = 0;
		public List<Armament> listObj = new List<Armament>();

		/// <summary>
		/// Returns the next projectile and activates its GameObject. When a weapon's count ended up
		/// 0, listObj is empty and this call throws.
		/// </summary>
		public Armament use() {
			Armament obj = listObj[index++];

			if (index >= count) index = 0;
			obj.gameObject.SetActiveRecursively(true);

			GunshipGameLogShow.Instance.FuncShowLogic();
			return obj;
		}
	}


	/// <summary>
	/// BLACK_PANEL, SHINE_PANEL and SHINE_AI_PANEL are indexes into weaponFlyList.
	/// </summary>
	public const int BLACK_PANEL = 0;
	/// <summary>
	/// Applied to particle size and speed ranges when SO_MobileLayer.checkParticleChangeBigger is
	/// true: for example, 6..10 becomes 7.5..12.5.
	/// </summary>
	public const float PARTICLE_SMALL_SCALE = 1.25f;
	public const int SHINE_AI_PANEL = 2;
	public const int SHINE_PANEL = 1;
	private const int TYPE_COUNT = 9;
	/// <summary>
	/// WEAPON_BULLET through WEAPON_ROCKET (0 to 4) are indexes into armamentList and pick the
	/// Armament subclass in weaponTypeInit.
	/// </summary>
	public const int WEAPON_BALLISTIC = 2;
	public const int WEAPON_BULLET = 0;
	// 子弹射击效果数组
	public const int WEAPON_EFFECT_SHOT_ARRAY_COUNT = 50;
	public const int WEAPON_MISSILE = 1;
	/// <summary>
	/// WEAPON_MODEL_* values 0 to 10 are indexes into armamentModelList, which therefore needs 11
	/// entries. Being const, they can be used as the case labels in weaponTypeInit.
	/// </summary>
	public const int WEAPON_MODEL_AI_BALLISTIC = 6;
	//武器模型，武器种类枚举
	public const int WEAPON_MODEL_AI_BULLET = 1;
	public const int WEAPON_MODEL_AI_MISSILE = 4;
	public const int WEAPON_MODEL_AI_TARGET = 8;
	public const int WEAPON_MODEL_BALLISTIC = 5;
	public const int WEAPON_MODEL_BULLET_BACK = 10;
	public const int WEAPON_MODEL_MISSILE_SMOKE = 3;
	public const int WEAPON_MODEL_ROCKET = 9;
	public const int WEAPON_MODEL_SELF_BULLET = 0;
	public const int WEAPON_MODEL_SELF_MISSILE = 2;
	public const int WEAPON_MODEL_TARGET = 7;
	//武器类型枚举
	public const int WEAPON_ROCKET = 4;
	/// <summary>
	/// Multiplier for the big-circle scale ranges when checkParticleChangeBigger is true (8..22
	/// becomes 8.8..24.2), and for the self bullet inner scale.
	/// </summary>
	public const float WEAPON_SMALL_SCALE = 1.1f;
	public const int WEAPON_TRACK_MISSILE = 3;
	[FormerlySerializedAs("planeDisappear")]
	public PanelBlackSetter planeDishappen; // 黑云层Setter
	public SO_Controler controler;
	public AI_Container myAIPool;
	[FormerlySerializedAs("myEffectPool")]
	public ImpactContainer myImpactPool;
	[FormerlySerializedAs("weaponEffectArray")]
	public ArmamentImpact[] armamentImpactArray = new ArmamentImpact[WEAPON_EFFECT_SHOT_ARRAY_COUNT]; // 武器射击影响数组
	[FormerlySerializedAs("weaponEffectEmitParent")]
	public Transform armamentImpactEmitParent;
	[FormerlySerializedAs("weaponEffectParent")]
	public Transform armamentImpactParent;

	[FormerlySerializedAs("weaponParticleList")]
	public List<ArmamentParticle> armamentParticleList = new List<ArmamentParticle>();
	[FormerlySerializedAs("weaponPartParent")]
	public Transform armamentPartParent;
	[FormerlySerializedAs("weaponModelList")]
	public List<ArmamentPart> armamentModelList = new List<ArmamentPart>();
	[FormerlySerializedAs("weaponList")]
	public List<ArmamentType> armamentList = new List<ArmamentType>();
	[FormerlySerializedAs("aiParent")]
	public Transform aiParentTran;
	public static SO_Pool instance;
	[FormerlySerializedAs("weaponEffectObj")]
	public GameObject armamentImpactObj;
	[FormerlySerializedAs("WeaponEffectArrayIndex")]
	public int ArmamentImpactArrayIndex = 0; // 武器射击影响数组索引
	[FormerlySerializedAs("startBulletPos")]
	public Vector3 startPillPos;
	[FormerlySerializedAs("startMisslePos")]
	public Vector3 startDejectilePos;
	[FormerlySerializedAs("startTrackMissilePos")]
	public Vector3 startTrackDejectilePos;
	[FormerlySerializedAs("startBallisticPos")]
	public Vector3 startGunshotPos;
	[FormerlySerializedAs("startRocketPos")]
	public Vector3 startRoquettePos;
	public float startBulletShootBackEffectTime = 0f;
	public float startBulletShootEffectTime = 0f;
	public float startMissleShootEffectTime = 0f;
	public float startTrackMissileShootEffectTime = 0f;
	public float startBallisticShootEffectTime = 0f;
	public float startRocketShootEffectTime = 0f;
	public int level = -1;//微粒的等级
	/// <summary>
	/// The material arrays are indexed directly by weapon level. As declared, the bullet and
	/// missile arrays hold 9 (levels 0..8, matching the /8f divisor), line missile 7 (/6f), target
	/// 6 (/5f) and rocket 5 (/4f). A level outside that range throws.
	/// </summary>
	public Material[] bulletShineMaterial = new Material[9];
	public Material[] bulletSelfMaterial = new Material[9];
	public Material[] bulletLightSelfMaterial = new Material[9];//子弹自己
	public Material[] missilePanelMaterial = new Material[9];
	public Material[] missileShineMaterial = new Material[9];
	public Material[] missileCircleMaterial = new Material[9];
	public Material[] missileSelfMaterial = new Material[9];
	public Material[] missileShineGroundMaterial = new Material[9];
	public Material[] lineMissileShinePanelMaterial = new Material[7];//兵器效果面板。
	public Material[] lineMissileSplashMaterial = new Material[7];
	public Material[] lineMissileSelfMaterial = new Material[7];
	public Material[] targetMissileFireMaterial = new Material[6];//导弹效果面板
	public Material[] targetMissileAddFireMaterial = new Material[6];
	public Material[] targetMissileSelfMaterial = new Material[6];
	public Material[] targetShineMaterial = new Material[6];
	public Material[] rocketMissileSplashMaterial = new Material[5];
	public Material[] rocketMissileCircleMaterial = new Material[5];
	public Material[] rocketMissileFireMaterial = new Material[5];
	public Material[] rocketMissileSelfMaterial = new Material[5];
	public GameObject smallMobilePanel;
	/// <summary>
	/// Maps the raw level fraction (0..1) to the weight used in every min/max interpolation below.
	/// Its shape decides how fast effects grow across levels.
	/// </summary>
	public AnimationCurve levelPercentCurve;

	public List<WeaponFlyEffect> weaponFlyList = new List<WeaponFlyEffect>();

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Deactivates every pooled bullet-back and missile smoke object so that none stays attached to
	/// a firing point.
	/// </summary>
	public void bringBack() {
		for (int i = 0; i < armamentModelList[WEAPON_MODEL_BULLET_BACK].listObj.Count; i++) {
			armamentModelList[WEAPON_MODEL_BULLET_BACK].listObj[i].gameObject.SetActiveRecursively(false);
		}
		for (int i = 0; i < armamentModelList[WEAPON_MODEL_MISSILE_SMOKE].listObj.Count; i++) {
			armamentModelList[WEAPON_MODEL_MISSILE_SMOKE].listObj[i].gameObject.SetActiveRecursively(false);
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	// 结束子弹烟雾效果
	public void endPlayBulletSmokeEffect() {
		// The guard uses the same flag that sets the pool count to 0 in weaponTypeInit. Turning
		// loop off before Stop makes the system stop emitting, and particles already alive fade
		// out rather than vanish.
		if (!SO_MobileLayer.checkSelfBulletClipParticle()) {
			for (int i = 0; i < armamentModelList[WEAPON_MODEL_BULLET_BACK].count; i++) {
				armamentModelList[WEAPON_MODEL_BULLET_BACK].listObj[i].transform.particleSystem.loop = false;
				armamentModelList[WEAPON_MODEL_BULLET_BACK].listObj[i].transform.particleSystem.Stop();
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void endPlayMissileSmokeEffect() {
		if (!SO_MobileLayer.checkMissileSmokeParticle()) {
			for (int i = 0; i < armamentModelList[WEAPON_MODEL_MISSILE_SMOKE].count; i++) {
				armamentModelList[WEAPON_MODEL_MISSILE_SMOKE].listObj[i].transform.particleSystem.loop = false;
				armamentModelList[WEAPON_MODEL_MISSILE_SMOKE].listObj[i].transform.particleSystem.Stop();
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Player shots use the SHINE_PANEL pool and AI shots use the SHINE_AI_PANEL pool. Both pools
	/// stay empty unless checkShineBackPanelHave was true during init.
	/// </summary>
	public PanelFlash getPanelShine(bool isAI) {
		if (!isAI) {
			return weaponFlyList[SHINE_PANEL].useShine();
		} else {
			GunshipGameLogShow.Instance.FuncShowLogic();
			return weaponFlyList[SHINE_AI_PANEL].useShine();
		}
	}

	/// <summary>
	/// Picks the model pool for a weapon type and side. Any type not listed, including rocket,
	/// falls through to WEAPON_MODEL_ROCKET for both AI and player. The result comes back already
	/// active.
	/// </summary>
	public GameObject getPartObj(Armament.TYPE weaponType, bool isAI) {
		int index = 0;
		if (weaponType == Armament.TYPE.bullet && isAI == true) {
			index = WEAPON_MODEL_AI_BULLET;
		} else if (weaponType == Armament.TYPE.bullet && isAI == false) {
			index = WEAPON_MODEL_SELF_BULLET;
		} else if (weaponType == Armament.TYPE.missile && isAI == true) {
			index = WEAPON_MODEL_AI_MISSILE;
		} else if (weaponType == Armament.TYPE.missile && isAI == false) {
			index = WEAPON_MODEL_SELF_MISSILE;
		} else if (weaponType == Armament.TYPE.ballisticMissile && isAI == true) {
			index = WEAPON_MODEL_AI_BALLISTIC;
		} else if (weaponType == Armament.TYPE.ballisticMissile && isAI == false) {
			index = WEAPON_MODEL_BALLISTIC;
		} else if (weaponType == Armament.TYPE.targetMissile && isAI == true) {
			index = WEAPON_MODEL_AI_TARGET;
		} else if (weaponType == Armament.TYPE.targetMissile && isAI == false) {
			index = WEAPON_MODEL_TARGET;
		} else {
			index = WEAPON_MODEL_ROCKET;
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
		return armamentModelList[index].use();
	}

	/// <summary>
	/// The order matters. weaponTypeInit zeroes particle counts for unequipped weapons before
	/// weaponEffectInit builds those pools, and setWeaponLevelInit walks listObj entries that the
	/// earlier steps filled. init appends clones and adds to counts, so a second call grows every
	/// pool.
	/// </summary>
	public void init() {
		// 黑云层初始化
		weaponPlaneBlackInit();
		// 武器类型初始化
		weaponTypeInit();
		// 武器效果初始化
		weaponEffectInit();
		// 影响出现池初始化
		myImpactPool.init();
		// 设置武器等级
		setWeaponLevelInit();

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	// 黑云层出现
	public void panelBlackAppear(Vector3 position, Vector3 normal, float scale) {
		// Convenience overload that uses a 0.7 second panel time.
		panelBlackAppear(position, normal, scale, 0.7f);
	}

	/// <summary>
	/// LookRotation points the panel's forward axis along the surface normal. The scale is uniform.
	/// setter.init(time) runs only after the transform is placed.
	/// </summary>
	public void panelBlackAppear(Vector3 position, Vector3 normal, float scale, float time) {
		PanelBlackSetter setter = weaponFlyList[BLACK_PANEL].use();
		setter.transform.localScale = new Vector3(scale, scale, scale);
		setter.transform.position = position;
		setter.transform.rotation = Quaternion.LookRotation(normal);
		setter.init(time);

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 重设
	/// </summary>
	public void reset() {
		// bringBack clears the smoke objects first, then the effect, part and AI parents are
		// emptied in turn.
		bringBack();
		// 影响效果消除
		myImpactPool.aiEffectParent.gameObject.SetActiveRecursively(false);
		armamentImpactParent.gameObject.SetActiveRecursively(false);
		myImpactPool.aiEffectParent.gameObject.SetActive(true);
		armamentImpactParent.gameObject.SetActive(true);
		/// 武器部件消除
		for (int i = 0; i < armamentPartParent.childCount; i++) {
			Armament armament = armamentPartParent.GetChild(i).gameObject.GetComponent<Armament>();
			if (armament != null) {
				armament.reset();
			}
		}
		armamentPartParent.gameObject.SetActiveRecursively(false);
		armamentPartParent.gameObject.SetActive(true);

		// AI清除
		while (aiParentTran.childCount != 0) {
			Base_AI baseAI = aiParentTran.GetChild(0).GetComponent<Base_AI>();
			if (baseAI != null) {
				baseAI.haveDied();
			}
			DestroyImmediate(aiParentTran.GetChild(0).gameObject);
		}
		// myAIPool.reset runs after the scene children are gone.
		myAIPool.reset();

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置子弹黄金效果
	/// </summary>
	/// <param name="level"></param>
	public void setBulletGoldParticle(int level) {
		for (int i = 0; i < armamentParticleList[BULLET_GOLD].listObj.Count; i++) {
			GameObject obj = armamentParticleList[BULLET_GOLD].listObj[i];

			GameObject shine = null;
			GameObject bigCircle = null;
			for (int j = 0; j < obj.transform.childCount; j++) {
				if (obj.transform.GetChild(j).name.ToLower().Contains("bigcircle")) {
					bigCircle = obj.transform.GetChild(j).gameObject;
				}
				if (obj.transform.GetChild(j).name.ToLower().Contains("shine")) {
					shine = obj.transform.GetChild(j).gameObject;
				}
			}

			// Example: level 4 gives 4/8 = 0.5 before the curve. If the curve returns 0.5, the big
			// circle becomes 8 + (22 - 8) * 0.5 = 15, or 16.5 when the bigger flag scales the
			// range to 8.8..24.2.
			float percent = level / 8f;
			percent = levelPercentCurve.Evaluate(percent);

			// 设置大圈
			float min = 8f;
			float max = 22f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= WEAPON_SMALL_SCALE;
				max *= WEAPON_SMALL_SCALE;
			}
			float temp = (max - min) * percent + min;
			bigCircle.transform.localScale = new Vector3(temp, temp, temp);
			// Assigning sharedMaterial swaps the material reference without making a per-object
			// material copy.
			bigCircle.renderer.sharedMaterial = bulletShineMaterial[level];

			if (shine != null) {
				// 设置Shine
				float min1 = 0.7f;
				float max1 = 1f;
				float temp2 = (max1 - min1) * percent + min1;
				// The shine start size runs from 0.7 to 1, the emission rate from 1 to 7 and the
				// start speed from 20 to 40, all with the same curve weight.
				shine.transform.particleSystem.startSize = temp2;

				min1 = 1f;
				max1 = 7f;
				temp2 = (max1 - min1) * percent + min1;
				shine.transform.particleSystem.emissionRate = temp2;

				min1 = 20f;
				max1 = 40f;
				temp2 = (max1 - min1) * percent + min1;
				shine.transform.particleSystem.startSpeed = temp2;
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置子弹地面效果
	/// </summary>
	/// <param name="level"></param>
	public void setBulletGroundParticle(int level) {
		for (int i = 0; i < armamentParticleList[BULLET_GROUND].listObj.Count; i++) {
			GameObject obj = armamentParticleList[BULLET_GROUND].listObj[i];

			GameObject smoke = null;
			GameObject bigCircle = null;
			GameObject shine = null;
			for (int j = 0; j < obj.transform.childCount; j++) {
				if (obj.transform.GetChild(j).name.ToLower().Contains("bigcircle")) {
					bigCircle = obj.transform.GetChild(j).gameObject;
				}
				// The smoke child may have been destroyed on the template by
				// setPartilceObjDueToMobileLayer, hence the null check below.
				if (obj.transform.GetChild(j).name.ToLower().Contains("smoke")) {
					smoke = obj.transform.GetChild(j).gameObject;
				}
				if (obj.transform.GetChild(j).name.ToLower().Contains("shine")) {
					shine = obj.transform.GetChild(j).gameObject;
				}
			}

			float percent = level / 8f;
			percent = levelPercentCurve.Evaluate(percent);

			//  设置大圈
			float min = 8f;
			float max = 22f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= WEAPON_SMALL_SCALE;
				max *= WEAPON_SMALL_SCALE;
			}
			float temp = (max - min) * percent + min;
			bigCircle.transform.localScale = new Vector3(temp, temp, temp);
			bigCircle.renderer.sharedMaterial = bulletShineMaterial[level];

			// 设置烟雾
			if (smoke != null) {
				float min1 = 13f;
				float max1 = 26f;
				float temp2 = (max1 - min1) * percent + min1;
				smoke.transform.particleSystem.startSize = temp2;
			}

			// 设置Shine
			if (shine != null) {
				float min1 = 0.2f;
				float max1 = 0.4f;
				float temp2 = (max1 - min1) * percent + min1;
				shine.transform.particleSystem.startSize = temp2;

				min1 = 1f;
				max1 = 7f;
				temp2 = (max1 - min1) * percent + min1;
				shine.transform.particleSystem.emissionRate = temp2;

				min1 = 20f;
				max1 = 30f;
				temp2 = (max1 - min1) * percent + min1;
				shine.transform.particleSystem.startSpeed = temp2;
			}
		}

		// 设置己方武器外观效果
		for (int i = 0; i < armamentModelList[WEAPON_MODEL_SELF_BULLET].listObj.Count; i++) {
			SelfPillInfoUnit unit = armamentModelList[WEAPON_MODEL_SELF_BULLET].listObj[i].GetComponent<SelfPillInfoUnit>();
			if (SO_MobileLayer.checkSelfBulletNotHave()) {
				unit.inner.renderer.sharedMaterial = bulletSelfMaterial[level];
				// This multiplies the current scale, so a second call on the same objects enlarges
				// them again. Example: starting from 1, it becomes 1.1, then 1.21 with the bigger
				// flag, and the limit flag then sets all axes to 1.21 * 0.8 = 0.968.
				unit.inner.transform.localScale *= WEAPON_SMALL_SCALE;
				if (SO_MobileLayer.checkParticleChangeBigger()) {
					unit.inner.transform.localScale *= WEAPON_SMALL_SCALE;
				}
				if (SO_MobileLayer.checkMobileLimitScale()) {
					// Uses only the z component, so after this the inner part is uniformly scaled
					// even if its axes differed before.
					unit.inner.transform.localScale = new Vector3(unit.inner.transform.localScale.z * 0.8f, unit.inner.transform.localScale.z * 0.8f, unit.inner.transform.localScale.z * 0.8f);
				}
				DestroyImmediate(unit.shine);
			} else {
				unit.inner.renderer.sharedMaterial = bulletSelfMaterial[level];
				unit.shine.renderer.sharedMaterial = bulletLightSelfMaterial[level];
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置子弹Water
	/// </summary>
	/// <param name="level"></param>
	public void setBulletWaterParticle(int level) {
		for (int i = 0; i < armamentParticleList[BULLET_WATER].listObj.Count; i++) {
			GameObject obj = armamentParticleList[BULLET_WATER].listObj[i];

			GameObject bottom = null;
			GameObject particle = null;
			for (int j = 0; j < obj.transform.childCount; j++) {
				if (obj.transform.GetChild(j).name.ToLower().Contains("waterparticle")) {
					particle = obj.transform.GetChild(j).gameObject;
				}
				if (obj.transform.GetChild(j).name.ToLower().Contains("waterbottom")) {
					bottom = obj.transform.GetChild(j).gameObject;
				}
			}

			float percent = level / 8f;
			percent = levelPercentCurve.Evaluate(percent);

			// 设置大圈
			float min = 10f;
			float max = 17f;
			float temp = (max - min) * percent + min;
			if (bottom != null) {
				bottom.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 设置Particle
			min = 6f;
			max = 10f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSize = temp;

			min = 7f;
			max = 13f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSpeed = temp;
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置兵器
	/// </summary>
	/// <param name="level"></param>
	public void setLineMissileParticle(int level) {
		// 设置飞行效果
		for (int i = 0; i < armamentParticleList[LINE_MISSILE].listObj.Count; i++) {
			LineDejectileParticleUnit unit = armamentParticleList[LINE_MISSILE].listObj[i].GetComponent<LineDejectileParticleUnit>();

			GameObject shinePanel = unit.shinePanel;
			GameObject smoke = unit.smoke;
			GameObject splash = unit.splash;

			float percent = level / 6f;
			percent = levelPercentCurve.Evaluate(percent);

			// 调整shinePanel
			float min = 8.5f;
			float max = 10f;
			float temp = (max - min) * percent + min;
			shinePanel.transform.particleSystem.startSpeed = temp;

			min = 25f;
			max = 40f;
			temp = (max - min) * percent + min;
			shinePanel.transform.particleSystem.startSize = temp;

			shinePanel.transform.particleSystem.renderer.sharedMaterial = lineMissileShinePanelMaterial[level];

			// 调整smoke
			if (smoke != null) {
				min = 5.75f;
				max = 8f;
				temp = (max - min) * percent + min;
				smoke.transform.particleSystem.startSpeed = temp;

				min = 22f;
				max = 40f;
				temp = (max - min) * percent + min;
				smoke.transform.particleSystem.startSize = temp;
			}

			// 调整 splash
			if (splash != null) {
				min = 25f;
				max = 40f;
				temp = (max - min) * percent + min;
				splash.transform.particleSystem.startSpeed = temp;

				min = 1.2f;
				max = 1.8f;
				temp = (max - min) * percent + min;
				splash.transform.particleSystem.startSize = temp;

				splash.transform.particleSystem.renderer.sharedMaterial = lineMissileSplashMaterial[level];
			}
		}

		// 设置己方
		for (int i = 0; i < armamentModelList[WEAPON_MODEL_BALLISTIC].listObj.Count; i++) {
			GameObject obj = armamentModelList[WEAPON_MODEL_BALLISTIC].listObj[i];

			for (int j = 0; j < obj.transform.childCount; j++) {
				Transform tempTrans = obj.transform.GetChild(j);
				if (tempTrans.name.ToLower().Contains("panel")) {
					tempTrans.gameObject.renderer.sharedMaterial = lineMissileSelfMaterial[level];
				}
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置兵器Water
	/// </summary>
	/// <param name="level"></param>
	public void setLineMissileWaterParticle(int level) {
		// 设置飞行效果
		for (int i = 0; i < armamentParticleList[LINE_MISSILE_WATER].listObj.Count; i++) {
			DejectileWaterParticleUnit unit = armamentParticleList[LINE_MISSILE_WATER].listObj[i].GetComponent<DejectileWaterParticleUnit>();

			GameObject shuui = unit.shu;
			GameObject circle = unit.circle;
			GameObject particle = unit.middle;

			float percent = level / 6f;
			percent = levelPercentCurve.Evaluate(percent);

			// 调整circle
			float min = 25f;
			float max = 45f;
			float temp = (max - min) * percent + min;
			if (circle != null) {
				circle.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 调整shu
			if (shuui != null) {
				min = 13f;
				max = 22f;
				temp = (max - min) * percent + min;
				shuui.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 调整particle
			min = 18f;
			max = 34f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSpeed = temp;

			min = 15f;
			max = 25f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSize = temp;
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置导弹
	/// </summary>
	/// <param name="level"></param>
	public void setMissileParticle(int level) {
		// 设置飞行效果
		for (int i = 0; i < armamentParticleList[MISSILE_AI].listObj.Count; i++) {
			GameObject obj = armamentParticleList[MISSILE_AI].listObj[i];
			DejectileParticleUnit unit = obj.GetComponent<DejectileParticleUnit>();

			GameObject circle = unit.circle;
			GameObject shine = unit.shine;
			GameObject panel = unit.panel;

			float percent = level / 8f;
			percent = levelPercentCurve.Evaluate(percent);

			// 调整大小
			float min = 0.45f;
			float max = 0.62f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			float temp = (max - min) * percent + min;
			obj.transform.localScale = new Vector3(temp, temp, temp);

			// 设置panel材质
			panel.renderer.sharedMaterial = missilePanelMaterial[level];
			// 调整Shine效果
			if (shine != null) {
				shine.renderer.sharedMaterial = missileShineMaterial[level];
			}

			// 调整Circle
			if (circle != null) {
				circle.renderer.sharedMaterial = missileCircleMaterial[level];
			}
		}

		// 己方
		for (int i = 0; i < armamentModelList[WEAPON_MODEL_SELF_MISSILE].count; i++) {
			GameObject obj = armamentModelList[WEAPON_MODEL_SELF_MISSILE].listObj[i];

			obj.transform.GetChild(0).renderer.sharedMaterial = missileSelfMaterial[level];
		}
		// Guarded by the same flag that decides whether weaponPlaneBlackInit filled the fly pools.
		// Without it, listObj[i] would be read from an empty list.
		if (SO_MobileLayer.checkShineBackPanelHave()) {
			// 落地黑面
			for (int i = 0; i < weaponFlyList[SHINE_PANEL].count; i++) {
				GameObject obj = weaponFlyList[SHINE_PANEL].listObj[i];
				obj.renderer.sharedMaterial = missileShineGroundMaterial[level];
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置导弹Water
	/// </summary>
	/// <param name="level"></param>
	public void setMissileWaterParticle(int level) {
		for (int i = 0; i < armamentParticleList[MISSILE_WATER].listObj.Count; i++) {
			DejectileWaterParticleUnit unit = armamentParticleList[MISSILE_WATER].listObj[i].GetComponent<DejectileWaterParticleUnit>();

			GameObject shuui = unit.shu;
			GameObject circle = unit.circle;
			GameObject particle = unit.middle;

			float percent = level / 8f;
			percent = levelPercentCurve.Evaluate(percent);

			// 调整circle
			float min = 14f;
			float max = 35f;
			float temp = (max - min) * percent + min;
			if (circle != null) {
				circle.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 调整shuii
			if (shuui != null) {
				min = 9f;
				max = 15f;
				temp = (max - min) * percent + min;
				shuui.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 调整particle
			min = 9f;
			max = 18f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSpeed = temp;

			min = 7f;
			max = 14f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSize = temp;
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	// 设置被移除的粒子
	public void setPartilceObjDueToMobileLayer(GameObject obj, int index) {
		if (index == BULLET_WATER) {
			if (SO_MobileLayer.checkParticleNotHaveSplash()) {
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("waterBottom")) {
						DestroyImmediate(obj.transform.GetChild(i).gameObject);
						break;
					}
				}
			}
		} else if (index == MISSILE_WATER || index == LINE_MISSILE_WATER || index == ROCKET_MISSILE_WATER || index == TARGET_MISSILE_WATER) {
			if (SO_MobileLayer.checkParticleNotHaveSplash()) {
				DejectileWaterParticleUnit unit = obj.GetComponent<DejectileWaterParticleUnit>();
				DestroyImmediate(unit.circle);
				DestroyImmediate(unit.shu);
			}
		} else if (index == BULLET_AI_GROUND) {
			if (SO_MobileLayer.checkParticleNotHaveSplash()) {
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("smoke")) {
						DestroyImmediate(obj.transform.GetChild(i).gameObject);
						break;
					}
				}
			}
		} else if (index == BULLET_GOLD_SELF) {
			if (SO_MobileLayer.checkParticleNotHaveSmoke()) {
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("shine")) {
						DestroyImmediate(obj.transform.GetChild(i).gameObject);
						break;
					}
				}

				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("bigCircle")) {
						// The child's Animation component is destroyed and an ArmamentCycle
						// component takes its place, while the child itself stays.
						DestroyImmediate(obj.transform.GetChild(i).animation);
						obj.transform.GetChild(i).gameObject.AddComponent<ArmamentCycle>();
						break;
					}
				}
			}
			return;
		} else if (index == BULLET_GOLD) {
			if (SO_MobileLayer.checkParticleNotHaveSplash()) {
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("shine")) {
						DestroyImmediate(obj.transform.GetChild(i).gameObject);
						break;
					}
				}
			}
			if (SO_MobileLayer.checkParticleNotHaveSmoke()) {
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("bigCircle")) {
						DestroyImmediate(obj.transform.GetChild(i).animation);
						obj.transform.GetChild(i).gameObject.AddComponent<ArmamentCycle>();
						break;
					}
				}
			}
		} else if (index == BULLET_GROUND) {
			if (SO_MobileLayer.checkParticleNotHaveSplash()) {
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("shine")) {
						DestroyImmediate(obj.transform.GetChild(i).gameObject);
						break;
					}
				}
			}
			if (SO_MobileLayer.checkParticleNotHaveSmoke()) {
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("bigCircle")) {
						DestroyImmediate(obj.transform.GetChild(i).animation);
						obj.transform.GetChild(i).gameObject.AddComponent<ArmamentCycle>();
						break;
					}
				}
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.Contains("smoke")) {
						DestroyImmediate(obj.transform.GetChild(i).gameObject);
						break;
					}
				}
			}
			return;
		} else if (index == MISSILE_AI_AI || index == MISSILE_AI) {
			DejectileParticleUnit unit = obj.GetComponent<DejectileParticleUnit>();
			if (SO_MobileLayer.checkParticleNotHaveSplash()) {
				DestroyImmediate(unit.shine);
			}
			if (SO_MobileLayer.checkParticleNotHaveSmoke() && unit.circle != null) {
				DestroyImmediate(unit.circle);
			}
			// Replaces the panel's animation with a new Animation that holds only the smallMobile
			// clip and plays it automatically when enabled.
			if (SO_MobileLayer.checkMobileLimitScale()) {
				DestroyImmediate(unit.panel.animation);
				Animation playAni = unit.panel.AddComponent<Animation>();
				playAni.AddClip(unit.smallMobile, unit.smallMobile.name);
				playAni.clip = unit.smallMobile;
				playAni.playAutomatically = true;
			}
			return;
		} else if (index == LINE_MISSILE) {
			LineDejectileParticleUnit unit = obj.GetComponent<LineDejectileParticleUnit>();
			if (SO_MobileLayer.checkParticleNotHaveSplash()) {
				DestroyImmediate(unit.splash);
			}
			return;
		} else if (index == TARGET_MISSILE) {
			TraceDejectileParticleUnit unit = obj.GetComponent<TraceDejectileParticleUnit>();
			// Logs both flags before the target missile template is edited.
			Debug.Log(SO_MobileLayer.checkParticleNotHaveSplash() + "not have Splash");
			if (SO_MobileLayer.checkParticleNotHaveSplash()) {
				DestroyImmediate(unit.addFire);
			}
			Debug.Log(SO_MobileLayer.checkParticleNotHaveSmoke() + "not have Smoke");
			if (SO_MobileLayer.checkParticleNotHaveSmoke()) {
				DestroyImmediate(unit.shinePanel.animation);
				// The ArmamentCycle that replaces the shine panel animation gets a lifeTime of
				// 0.6.
				unit.shinePanel.gameObject.AddComponent<ArmamentCycle>().lifeTime = 0.6f;
			}
			return;
		} else {
			return;
		}

		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// 设置微型导弹
	/// </summary>
	/// <param name="level"></param>
	public void setRocketMissileParticle(int level) {
		// 设置飞行效果
		for (int i = 0; i < armamentParticleList[ROCKET_MISSILE].listObj.Count; i++) {
			RoquetteDejectileParticleUnit unit = armamentParticleList[ROCKET_MISSILE].listObj[i].GetComponent<RoquetteDejectileParticleUnit>();

			GameObject circle = unit.circle;
			GameObject smoke = unit.smoke;
			GameObject splash = unit.splash;
			GameObject fire = unit.fire;

			float percent = level / 4f;
			percent = levelPercentCurve.Evaluate(percent);

			// 设置fire
			float min = 25f;
			float max = 35f;
			float temp = (max - min) * percent + min;
			fire.transform.particleSystem.startSpeed = temp;

			min = 30f;
			max = 40f;
			temp = (max - min) * percent + min;
			fire.transform.particleSystem.startSize = temp;

			fire.transform.particleSystem.renderer.sharedMaterial = rocketMissileFireMaterial[level];

			// 设置smoke
			min = 28f;
			max = 42f;
			temp = (max - min) * percent + min;
			smoke.transform.particleSystem.startSize = temp;

			// 设置splase
			min = 25f;
			max = 45f;
			temp = (max - min) * percent + min;
			splash.transform.particleSystem.startSpeed = temp;

			min = 2f;
			max = 2.8f;
			temp = (max - min) * percent + min;
			splash.transform.particleSystem.startSize = temp;

			splash.transform.particleSystem.renderer.sharedMaterial = rocketMissileSplashMaterial[level];

			// 设置circle
			min = 45f;
			max = 65f;
			temp = (max - min) * percent + min;
			circle.transform.particleSystem.startSize = temp;

			circle.transform.particleSystem.renderer.sharedMaterial = rocketMissileCircleMaterial[level];
		}

		// 设置己方外观
		for (int i = 0; i < armamentModelList[WEAPON_MODEL_ROCKET].listObj.Count; i++) {
			GameObject obj = armamentModelList[WEAPON_MODEL_ROCKET].listObj[i];

			for (int j = 0; j < obj.transform.childCount; j++) {
				Transform tempTrans = obj.transform.GetChild(j);
				if (tempTrans.name.ToLower().Contains("panel")) {
					tempTrans.gameObject.renderer.sharedMaterial = rocketMissileSelfMaterial[level];
				}
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置微型导弹Water
	/// </summary>
	/// <param name="level"></param>
	public void setRocketMissileWaterParticle(int level) {
		// 设置飞行效果
		for (int i = 0; i < armamentParticleList[ROCKET_MISSILE_WATER].listObj.Count; i++) {
			DejectileWaterParticleUnit unit = armamentParticleList[ROCKET_MISSILE_WATER].listObj[i].GetComponent<DejectileWaterParticleUnit>();

			GameObject shuui = unit.shu;
			GameObject circle = unit.circle;
			GameObject particle = unit.middle;

			float percent = level / 4f;
			percent = levelPercentCurve.Evaluate(percent);

			// 调整circle
			float min = 60f;
			float max = 80f;
			float temp = (max - min) * percent + min;
			if (circle != null) {
				circle.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 调整shuii
			if (shuui != null) {
				min = 35f;
				max = 50f;
				temp = (max - min) * percent + min;
				shuui.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 调整particle
			min = 30f;
			max = 50f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSpeed = temp;

			min = 25f;
			max = 38f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSize = temp;
		}

		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// 设置目视导弹
	/// </summary>
	/// <param name="level"></param>
	public void setTargetMissileParticle(int level) {
		// 设置飞行效果
		for (int i = 0; i < armamentParticleList[TARGET_MISSILE].listObj.Count; i++) {
			TraceDejectileParticleUnit unit = armamentParticleList[TARGET_MISSILE].listObj[i].GetComponent<TraceDejectileParticleUnit>();

			GameObject fire = unit.fire;
			GameObject addFire = unit.addFire;
			GameObject shinePanel = unit.shinePanel;

			float percent = level / 5f;
			percent = levelPercentCurve.Evaluate(percent);

			// 设置shinePanel
			float min = 40f;
			float max = 70f;
			float temp = (max - min) * percent + min;
			shinePanel.transform.localScale = new Vector3(temp, temp, temp);

			shinePanel.renderer.sharedMaterial = targetShineMaterial[level];

			// 设置fire
			min = 2f;
			max = 3.5f;
			temp = (max - min) * percent + min;
			fire.transform.particleSystem.startLifetime = temp;

			min = 20f;
			max = 30f;
			temp = (max - min) * percent + min;
			fire.transform.particleSystem.startSize = temp;

			fire.transform.particleSystem.renderer.sharedMaterial = targetMissileFireMaterial[level];

			// 设置addFire
			if (addFire != null) {
				min = 2f;
				max = 3.5f;
				temp = (max - min) * percent + min;
				addFire.transform.particleSystem.startLifetime = temp;

				min = 20f;
				max = 30f;
				temp = (max - min) * percent + min;
				addFire.transform.particleSystem.startSize = temp;

				addFire.transform.particleSystem.renderer.sharedMaterial = targetMissileAddFireMaterial[level];
			}
		}

		// 设置己方外观
		for (int i = 0; i < armamentModelList[WEAPON_MODEL_TARGET].listObj.Count; i++) {
			GameObject obj = armamentModelList[WEAPON_MODEL_TARGET].listObj[i];

			for (int j = 0; j < obj.transform.childCount; j++) {
				Transform tempTrans = obj.transform.GetChild(j);
				if (tempTrans.name.ToLower().Contains("panel")) {
					tempTrans.gameObject.renderer.sharedMaterial = targetMissileSelfMaterial[level];
				}
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置目视导弹Water
	/// </summary>
	/// <param name="level"></param>
	public void setTargetMissileWaterParticle(int level) {
		// 设置飞行效果
		for (int i = 0; i < armamentParticleList[TARGET_MISSILE_WATER].listObj.Count; i++) {
			DejectileWaterParticleUnit unit = armamentParticleList[TARGET_MISSILE_WATER].listObj[i].GetComponent<DejectileWaterParticleUnit>();

			GameObject shuui = unit.shu;
			GameObject circle = unit.circle;
			GameObject particle = unit.middle;

			float percent = level / 5f;
			percent = levelPercentCurve.Evaluate(percent);

			// 调整circle
			float min = 30f;
			float max = 50f;
			float temp = (max - min) * percent + min;
			if (circle != null) {
				circle.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 调整shuii
			if (shuui != null) {
				min = 16f;
				max = 22f;
				temp = (max - min) * percent + min;
				shuui.transform.localScale = new Vector3(temp, temp, temp);
			}

			// 调整particle
			min = 22f;
			max = 40f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSpeed = temp;

			min = 18f;
			max = 30f;
			if (SO_MobileLayer.checkParticleChangeBigger()) {
				min *= SO_Pool.PARTICLE_SMALL_SCALE;
				max *= SO_Pool.PARTICLE_SMALL_SCALE;
			}
			temp = (max - min) * percent + min;
			particle.transform.particleSystem.startSize = temp;
		}

		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// 设置武器等级初始化
	/// </summary>
	public void setWeaponLevelInit() {
		// 读取关卡实用武器
		int level = 0;
		string weaponList = DocFileData.planeLoadWeaponStr[DocFileData.choosePlaneIndex];
		if (GunshipGameData.isTeach) {
			weaponList = "101|201||404||";
		}
		string[] weaponStr = weaponList.Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
		for (int i = 0; i < weaponStr.Length; i++) {
			// 判断字符串非空
			if (!weaponStr[i].Equals(string.Empty)) {
				ArmamentPropertyCvsReader.ArmamentProperty property = ArmamentPropertyCvsReader.instance.getWeaponProperty(All_Powerful_Func.parseStrToInt(weaponStr[i]));
				// 如果该武器没有解锁且不是锁级特殊武器
				if (DocFileData.checkThisWeaponIsLocked(property.arrayIndex) || GunshipGameData.level == 13 || GunshipGameData.isTeach) {
					switch (property.type) {
					case Armament.TYPE.bullet:
						// Each type subtracts its hundreds base and then a type-specific offset to
						// get a zero-based level. For example, 103 gives 103 - 100 - 1 = 2, 305
						// gives 305 - 300 - 3 = 2, and 404 gives 404 - 400 - 4 = 0. The result
						// indexes the material arrays directly.
						level = All_Powerful_Func.parseStrToInt(weaponStr[i]) - 100;
						level--;
						setBulletGroundParticle(level);
						setBulletGoldParticle(level);
						setBulletWaterParticle(level);
						break;
					case Armament.TYPE.missile:
						level = All_Powerful_Func.parseStrToInt(weaponStr[i]) - 200;
						level--;
						setMissileParticle(level);
						setMissileWaterParticle(level);
						break;
					case Armament.TYPE.ballisticMissile:
						level = All_Powerful_Func.parseStrToInt(weaponStr[i]) - 300;
						level -= 3;
						setLineMissileParticle(level);
						setLineMissileWaterParticle(level);
						break;
					case Armament.TYPE.targetMissile:
						level = All_Powerful_Func.parseStrToInt(weaponStr[i]) - 400;
						level -= 4;
						if (GunshipGameData.isTeach) {
							level = 0;
						}
						setTargetMissileParticle(level);
						setTargetMissileWaterParticle(level);
						break;
					case Armament.TYPE.rocket:
						level = All_Powerful_Func.parseStrToInt(weaponStr[i]) - 500;
						level -= 5;
						setRocketMissileParticle(level);
						setRocketMissileWaterParticle(level);
						break;
					}
				}
			}
		}

		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// 设置移除粒子
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="index"></param>
	public void setWeaponMobileLayer(GameObject obj, int index) {
		// 如果大导弹无拖尾去掉TailRenderer
		if (SO_MobileLayer.checkBigMissileTrailNotHaveRender()) {
			TrailRenderer renderer = obj.GetComponent<TrailRenderer>();
			if (renderer != null) {
				DestroyImmediate(renderer);
			}
		}
		if (SO_MobileLayer.checkBigMissileTrailNotHaveSmoke()) {
			GameObject shotBack = null;
			for (int i = 0; i < obj.transform.childCount; i++) {
				if (obj.transform.GetChild(i).name.ToLower().Contains("shotback")) {
					shotBack = obj.transform.GetChild(i).gameObject;
					break;
				}
			}
			if (shotBack != null) {
				DestroyImmediate(shotBack);
			}
		}
		// 如果原先武器面板无面板，则修改大小
		if (SO_MobileLayer.checkWeaponShinePanelDelete()) {
			// 查找面板、self
			if (index != 4) {
				Transform panel = null;
				Transform self = null;
				// Children are read by lowercase name. A child counts as "self" only if its name
				// does not also contain "panel", and the last match of each kind wins.
				for (int i = 0; i < obj.transform.childCount; i++) {
					if (obj.transform.GetChild(i).name.ToLower().Contains("panel")) {
						panel = obj.transform.GetChild(i);
					} else if (obj.transform.GetChild(i).name.ToLower().Contains("self")) {
						self = obj.transform.GetChild(i);
					}
				}

				// 设置Self大小
				if (self != null) {
					self.transform.localScale *= 1.3f;
				}

				// 设置Panel大小
				if (panel != null) {
					GameObject replacementPanel = (GameObject)(UnityEngine.Object.Instantiate(smallMobilePanel));
					replacementPanel.name = panel.name;
					// localScale is set before parenting. Assigning transform.parent keeps the
					// world transform, so the copy keeps world scale 1 and its local values adjust
					// to the parent. The copy is left inactive, under the same parent, rotated 90
					// degrees less on x than the panel.
					replacementPanel.transform.localScale = new Vector3(1, 1, 1);
					replacementPanel.transform.parent = panel.transform.parent;
					replacementPanel.transform.position = panel.transform.position;
					replacementPanel.transform.eulerAngles = panel.transform.eulerAngles - new Vector3(90, 0, 0);
					replacementPanel.active = false;

					DestroyImmediate(panel.gameObject);
				}
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 设置AI子弹
	/// </summary>
	/// <param name="obj"></param>
	public void setWeaponMobileLayer_aiBullet(GameObject obj) {
		// 如果有两个面板
		if (SO_MobileLayer.checkAIBulletNotHaveDoublePanel()) {
			Transform first = obj.transform.GetChild(0).GetChild(0);
			Transform second = obj.transform.GetChild(0).GetChild(1);
			if (first != null) {
				DestroyImmediate(first.gameObject);
			}

			if (second != null) {
				second.localScale *= 1.5f;
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 射击大导弹烟雾效果
	/// </summary>
	/// <param name="pos"></param>
	public void shotBigMissileEffect(Vector3 pos, bool isMax) {
		if (!SO_MobileLayer.checkBigMissileSmokeParticle()) {
			armamentImpactArray[ArmamentImpactArrayIndex++].playSmoke(pos, isMax);
			if (ArmamentImpactArrayIndex >= WEAPON_EFFECT_SHOT_ARRAY_COUNT) {
				ArmamentImpactArrayIndex = 0;
			}
		}

		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// 射击子弹烟雾效果
	/// </summary>
	public void shotBulletSmokeEffect(int freCount, Transform tran1, Transform tran2, Transform tran3) {
		if (!SO_MobileLayer.checkSelfBulletClipParticle()) {
			GameObject smokeEffect = null;
			if (tran1.childCount == 0) {
				smokeEffect = armamentModelList[WEAPON_MODEL_BULLET_BACK].use();
				smokeEffect.transform.parent = tran1;
				// Only a newly attached smoke object copies the plane's rotation; a reused one
				// keeps what it had.
				smokeEffect.transform.rotation = SO_Plane.instance.planeParent.transform.rotation;
			} else {
				smokeEffect = tran1.GetChild(0).gameObject;
			}
			if (freCount == 1) {
				smokeEffect.transform.position = tran3.position;
			} else {
				smokeEffect.transform.position = (tran1.position + tran2.position) / 2f;
			}
			smokeEffect.SetActiveRecursively(true);
			// Looping is turned back on here because endPlayBulletSmokeEffect switches it off to
			// stop the smoke.
			smokeEffect.transform.particleSystem.loop = true;
			smokeEffect.transform.particleSystem.Play();
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 射击导弹烟雾效果
	/// </summary>
	public void shotMissileSmokeEffect(Transform[] tran) {
		if (!SO_MobileLayer.checkMissileSmokeParticle()) {
			// Capped at two firing points, matching the missile smoke pool size of 2 set in
			// weaponTypeInit. A first child already on a point is reused.
			int smokeCount = tran.Length;
			if (smokeCount >= 2) {
				smokeCount = 2;
			}
			for (int i = 0; i < smokeCount; i++) {
				GameObject smokeEffect = null;
				if (tran[i].childCount == 0) {
					smokeEffect = armamentModelList[WEAPON_MODEL_MISSILE_SMOKE].use();
					smokeEffect.transform.parent = tran[i];
					smokeEffect.transform.localPosition = Vector3.zero;
					smokeEffect.transform.rotation = Quaternion.identity;
				} else {
					smokeEffect = tran[i].GetChild(0).gameObject;
				}
				smokeEffect.SetActiveRecursively(true);
				smokeEffect.transform.particleSystem.loop = true;
				smokeEffect.transform.particleSystem.Play();
			}
		}

		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// 开始地面特效
	/// </summary>
	public void startBallisticEffect(bool isSelfShot, Vector3 position, Transform shotTran, Vector3 normal, Armament weapon) {
		// An effect is shown when the hit is more than sqrt(60), about 7.75 units, from the last
		// shown one, or when at least 0.2 seconds have passed. Otherwise the hit produces no
		// effect at all.
		float disSqr = Vector3.SqrMagnitude(position - startGunshotPos);
		if (disSqr > 30f * 2f || Time.time - startBallisticShootEffectTime >= 0.2f) {
			startGunshotPos = position;
			startBallisticShootEffectTime = Time.time;

			armamentImpactArray[ArmamentImpactArrayIndex++].play(isSelfShot, position, shotTran, weapon);
			if (ArmamentImpactArrayIndex >= WEAPON_EFFECT_SHOT_ARRAY_COUNT) {
				ArmamentImpactArrayIndex = 0;
			}

			// 辉光效果
			if (SO_MobileLayer.checkShineBackPanelHave() && shotTran.name.Equals("ground") && shotTran.parent.name.Equals("combineBake")) {
				panelBlackAppear(position, normal, 3f);
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 开始射击炮弹
	/// </summary>
	public void startBallisticShoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, bool isShootSth, Base_AI baseAI, SO_Weapon ct_Weapon, bool isFlag) {
		// Each shoot call takes the next projectile from its slot. A slot sized 0 during init,
		// such as rocket when none is equipped, leaves the list empty, and use throws.
		armamentList[WEAPON_BALLISTIC].use().shoot(vel, startPosition, endPosition, isShootSth, baseAI, ct_Weapon, isFlag);
	}

	/// <summary>
	/// 开始射击子弹后的枪口效果
	/// </summary>
	public void startBulletEffect(bool isSelfShot, Vector3 position, Transform shotTran, Vector3 normal, Armament weapon) {
		// The outer test passes for hits 20 or more units away, or more than 0.05 seconds later.
		// The inner test always demands at least 0.02 seconds. Example: two hits 25 units apart
		// only 0.01 seconds apart show one effect. Hits 5 units apart at 0.03 seconds also show
		// one.
		if (All_Powerful_Func.getDistance(position, startPillPos) >= 20f || Time.time - startBulletShootEffectTime > 0.05f) {
			if (Time.time - startBulletShootEffectTime >= 0.02f) {
				startPillPos = position;
				startBulletShootEffectTime = Time.time;
				armamentImpactArray[ArmamentImpactArrayIndex++].play(isSelfShot, position, shotTran, weapon, normal);
				if (ArmamentImpactArrayIndex >= SO_Pool.WEAPON_EFFECT_SHOT_ARRAY_COUNT) {
					ArmamentImpactArrayIndex = 0;
				}
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 开始导弹效果
	/// </summary>
	public void startMissileEffect(bool isSelfShot, Vector3 position, Transform shotTran, Vector3 normal, Armament weapon) {
		// Looser than the other throttles: the distance limit is sqrt(30), about 5.48 units, and
		// the time gap 0.3 seconds. Its ground panel is scale 1 and lasts 0.5 seconds.
		float disSqr = Vector3.SqrMagnitude(position - startDejectilePos);
		if (disSqr > 30f * 1f || Time.time - startMissleShootEffectTime >= 0.3f) {
			startDejectilePos = position;
			startMissleShootEffectTime = Time.time;

			armamentImpactArray[ArmamentImpactArrayIndex++].play(isSelfShot, position, shotTran, weapon, normal);
			if (ArmamentImpactArrayIndex >= SO_Pool.WEAPON_EFFECT_SHOT_ARRAY_COUNT) {
				ArmamentImpactArrayIndex = 0;
			}

			// 辉光效果
			if (SO_MobileLayer.checkShineBackPanelHave() && shotTran.name.Equals("ground") && shotTran.parent.name.Equals("combineBake")) {
				panelBlackAppear(position, normal, 1f, 0.5f);
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 开始导弹效果
	/// </summary>
	public void startRocketEffect(bool isSelfShot, Vector3 position, Transform shotTran, Vector3 normal, Armament weapon) {
		// Same throttle as the ballistic effect. The ground panel is scale 6 and lasts 0.4
		// seconds.
		float disSqr = Vector3.SqrMagnitude(position - startRoquettePos);
		if (disSqr > 30f * 2f || Time.time - startRocketShootEffectTime >= 0.2f) {
			startRoquettePos = position;
			startRocketShootEffectTime = Time.time;

			armamentImpactArray[ArmamentImpactArrayIndex++].play(isSelfShot, position, shotTran, weapon);
			if (ArmamentImpactArrayIndex >= WEAPON_EFFECT_SHOT_ARRAY_COUNT) {
				ArmamentImpactArrayIndex = 0;
			}

			// 辉光效果
			if (SO_MobileLayer.checkShineBackPanelHave() && shotTran.name.Equals("ground") && shotTran.parent.name.Equals("combineBake")) {
				panelBlackAppear(position, normal, 6f, 0.4f);
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 开始射击导弹
	/// </summary>
	public void startRockShoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, Vector3 dirVel, Base_AI baseAI, SO_Weapon ct_Weapon, bool isFlag, bool isLeft, int count) {
		armamentList[WEAPON_ROCKET].use().shoot(vel, startPosition, endPosition, dirVel, baseAI, ct_Weapon, isFlag, isLeft, count);
	}

	/// <summary>
	/// 开始射击子弹
	/// </summary>
	public void startShootBullet(Vector3 vel, Vector3 startPosition, Vector3 endPosition, bool isShotSth, Base_AI baseAI, SO_Weapon ct_Weapon, bool isFlag) {
		armamentList[WEAPON_BULLET].use().shoot(vel, startPosition, endPosition, isShotSth, baseAI, ct_Weapon, isFlag);
	}

	/// <summary>
	/// 开始射击导弹
	/// </summary>
	public void startShootMissile(Vector3 vel, Vector3 startPosition, Vector3 endPosition, bool isShootGoal, Base_AI baseAI, SO_Weapon ct_Weapon, bool isFlag, bool isAIBlend) {
		armamentList[WEAPON_MISSILE].use().shoot(vel, startPosition, endPosition, isShootGoal, baseAI, ct_Weapon, isFlag, isAIBlend);
	}

	/// <summary>
	/// 开始射击跟踪导弹
	/// </summary>
	public void startShootTrackMissile(Vector3 vel, Vector3 startPosition, Vector3 endPositioin, Vector3 diff, GameObject target, bool isShootGoal, bool isShootGround, Base_AI baseAI, SO_Weapon ct_Weapon, bool isFlag) {
		// Draws from the WEAPON_TRACK_MISSILE slot, whose size weaponTypeInit derives from the
		// WEAPON_MODEL_TARGET and WEAPON_MODEL_AI_TARGET counts.
		armamentList[WEAPON_TRACK_MISSILE].use().shoot(vel, startPosition, endPositioin, diff, target, isShootGoal, isShootGround, baseAI, ct_Weapon, isFlag);
	}

	/// <summary>
	/// 开始导弹效果
	/// </summary>
	public void startTrackMissileEffect(bool isSelfShot, Vector3 position, Transform shotTran, Vector3 normal, Armament weapon) {
		// Same throttle as the ballistic effect. The ground panel is scale 5 and lasts 0.4
		// seconds.
		float disSqr = Vector3.SqrMagnitude(position - startTrackDejectilePos);
		if (disSqr > 30f * 2f || Time.time - startTrackMissileShootEffectTime >= 0.2f) {
			startTrackDejectilePos = position;
			startTrackMissileShootEffectTime = Time.time;

			armamentImpactArray[ArmamentImpactArrayIndex++].play(isSelfShot, position, shotTran, weapon);
			if (ArmamentImpactArrayIndex >= WEAPON_EFFECT_SHOT_ARRAY_COUNT) {
				ArmamentImpactArrayIndex = 0;
			}

			// 辉光效果
			if (SO_MobileLayer.checkShineBackPanelHave() && shotTran.name.Equals("ground") && shotTran.parent.name.Equals("combineBake")) {
				panelBlackAppear(position, normal, 5f, 0.4f);
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 统计当前所有武器部件所消耗的粒子总数
	/// </summary>
	public int sumParticleCount(GameObject obj) {
		int totalParticleCount = 0;//统计当前所有武器部件所消耗的粒子总数
		// GetComponentsInChildren without arguments includes obj itself but skips inactive
		// children, so pooled objects that are switched off add nothing.
		foreach (Transform trans in obj.GetComponentsInChildren<Transform>()) {
			ParticleSystem sys = trans.particleSystem;
			if (sys != null) {
				totalParticleCount += sys.particleCount;
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
		return totalParticleCount;
	}

	/// <summary>
	/// 统计当前所有武器部件所消耗的粒子种类
	/// </summary>
	public int sumParticleType(GameObject obj) {
		int particleTypeCount = 0;
		// Counts the active transforms, obj included, that carry a ParticleSystem, not the
		// distinct kinds of effect.
		foreach (Transform trans in obj.GetComponentsInChildren<Transform>()) {
			if (trans.particleSystem != null) {
				particleTypeCount++;
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
		return particleTypeCount;
	}

	/// <summary>
	/// 武器效果初始化
	/// </summary>
	public void weaponEffectInit() {
		// 如果大导弹没烟雾就直接删除
		if (SO_MobileLayer.checkBigMissileSmokeParticle()) {
			armamentParticleList[BIG_MISSILE_SMOKE].count = 0;
			armamentParticleList[MAX_BIG_MISSILE_SMOKE].count = 0;
		}

		// 初始化
		for (int i = 0; i < armamentParticleList.Count; i++) {
			// 仅研究有数量的粒子
			if (armamentParticleList[i].count > 0) {
				GameObject prefabObj = (GameObject)UnityEngine.Object.Instantiate(armamentParticleList[i].baseObj);
				setPartilceObjDueToMobileLayer(prefabObj, i);
				for (int j = 0; j < armamentParticleList[i].count; j++) {
					GameObject obj = (GameObject)UnityEngine.Object.Instantiate(prefabObj);
					obj.transform.parent = armamentImpactParent;
					armamentParticleList[i].listObj.Add(obj);

					obj.SetActiveRecursively(false);
				}
				prefabObj.SetActiveRecursively(false);
			}
		}

		// 武器射击影响初始化
		for (int i = 0; i < SO_Pool.WEAPON_EFFECT_SHOT_ARRAY_COUNT; i++) {
			GameObject obj = (GameObject)UnityEngine.Object.Instantiate(armamentImpactObj);
			armamentImpactArray[i] = obj.GetComponent<ArmamentImpact>();
			obj.name = "weaponEffectEmit" + i;
			obj.transform.parent = armamentImpactEmitParent;
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 黑云层初始化
	/// </summary>
	public void weaponPlaneBlackInit() {
		// When the flag is false, every fly pool keeps an empty listObj. The shine and panel
		// callers rely on the same flag to avoid reading those lists.
		if (SO_MobileLayer.checkShineBackPanelHave()) {
			for (int i = 0; i < weaponFlyList.Count; i++) {
				for (int j = 0; j < weaponFlyList[i].count; j++) {
					GameObject obj = (GameObject)UnityEngine.Object.Instantiate(weaponFlyList[i].baseObj);
					obj.transform.parent = armamentImpactParent;
					obj.name = obj.name + "_" + j;
					PanelBlackSetter setter = obj.GetComponent<PanelBlackSetter>();
					// Only clones that carry a PanelBlackSetter get setMat; shine clones without
					// one are added unchanged.
					if (setter != null) {
						setter.setMat();
					}

					weaponFlyList[i].listObj.Add(obj);
					obj.SetActiveRecursively(false);
				}
			}
		}

		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// 武器种类初始化
	/// </summary>
	public void weaponTypeInit() {
		int maxBullet = 90;
		int maxMissle = 90;
		int maxTrackMissle = 55;
		int maxRocket = 55;
		// Integer division makes this true for levels 117 through 124: (117-101)/8 = 2 and
		// (124-101)/8 = 2, while 125 gives 3. There the caps become 63, 108, 66 and 66. With no
		// friendly group they become 63, 72, 38 and 38 instead.
		if (GunshipGameData.level >= 101 && (GunshipGameData.level - 101) / 8 == 2) {
			maxBullet = (int)(maxBullet * 0.7f);
			maxMissle = (int)(maxMissle * 1.2f);
			maxTrackMissle = (int)(maxTrackMissle * 1.2f);
			maxRocket = (int)(maxRocket * 1.2f);
		} else if (!GroupCvsReader.instance.haveFriendly) {
			maxBullet = (int)(maxBullet * 0.7f);
			maxMissle = (int)(maxMissle * 0.8f);
			maxTrackMissle = (int)(maxTrackMissle * 0.7f);
			maxRocket = (int)(maxRocket * 0.7f);
		}

		// Each entry is expected as "type:count". Entries not splitting into exactly two parts, or
		// with a type other than 0 to 3, are ignored. Example: "0:4|1:2" gives a bulletCount of 4
		// and a missileCount of 2.
		string[] groundTypeMessageStr = GroupCvsReader.instance.getGrounpTypeMessage().Split('|');
		int bulletCount = 0;
		int missileCount = 0;
		int trackMissileCount = 0;
		int rocketCount = 0;
		for (int i = 0; i < groundTypeMessageStr.Length; i++) {
			char[] messageChar = { ':' };
			string[] typeCountStr = groundTypeMessageStr[i].Split(messageChar);
			if (typeCountStr.Length == 2) {
				if (All_Powerful_Func.parseStrToInt(typeCountStr[0]) == 0) {
					bulletCount += All_Powerful_Func.parseStrToInt(typeCountStr[1]);
				} else if (All_Powerful_Func.parseStrToInt(typeCountStr[0]) == 1) {
					missileCount += All_Powerful_Func.parseStrToInt(typeCountStr[1]);
				} else if (All_Powerful_Func.parseStrToInt(typeCountStr[0]) == 2) {
					trackMissileCount += All_Powerful_Func.parseStrToInt(typeCountStr[1]);
				} else if (All_Powerful_Func.parseStrToInt(typeCountStr[0]) == 3) {
					rocketCount += All_Powerful_Func.parseStrToInt(typeCountStr[1]);
				}
			}
		}
		// The computed value is added onto the inspector count. Example: a bulletCount of 10 adds
		// (int)25 + 1 = 26, and the total is then capped at maxBullet.
		armamentModelList[WEAPON_MODEL_AI_BULLET].count += (int)(bulletCount * 2.5f) + 1;
		armamentModelList[WEAPON_MODEL_AI_MISSILE].count += (int)(missileCount * 2.5f) + 1;
		if (armamentModelList[WEAPON_MODEL_AI_BULLET].count >= maxBullet) {
			armamentModelList[WEAPON_MODEL_AI_BULLET].count = maxBullet;
		}

		if (armamentModelList[WEAPON_MODEL_AI_MISSILE].count >= maxMissle) {
			armamentModelList[WEAPON_MODEL_AI_MISSILE].count = maxMissle;
		}

		if (trackMissileCount != 0) {
			// trackMissileCount sizes the AI ballistic models and rocketCount sizes the AI target
			// models. When a count is 0, the pool is set to 0, dropping any inspector value.
			armamentModelList[WEAPON_MODEL_AI_BALLISTIC].count += (int)(trackMissileCount * 2.5f) + 1;
		} else {
			armamentModelList[WEAPON_MODEL_AI_BALLISTIC].count = 0;
		}
		if (armamentModelList[WEAPON_MODEL_AI_BALLISTIC].count >= maxTrackMissle) {
			armamentModelList[WEAPON_MODEL_AI_BALLISTIC].count = maxTrackMissle;
		}

		if (rocketCount != 0) {
			armamentModelList[WEAPON_MODEL_AI_TARGET].count += (int)(rocketCount * 2.5f) + 1;
		} else {
			armamentModelList[WEAPON_MODEL_AI_TARGET].count = 0;
		}

		if (armamentModelList[WEAPON_MODEL_AI_TARGET].count >= maxRocket) {
			armamentModelList[WEAPON_MODEL_AI_TARGET].count = maxRocket;
		}

		string weaponList = DocFileData.planeLoadWeaponStr[DocFileData.choosePlaneIndex];
		if (GunshipGameData.isTeach) {
			weaponList = "101|201||404||";
		}

		string[] weaponStr = weaponList.Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
		bool haveLineMissile = false;
		bool haveTargetMissile = false;
		bool haveRocket = false;
		for (int i = 0; i < weaponStr.Length; i++) {
			// 判断字符串非空
			if (!weaponStr[i].Equals(string.Empty)) {
				ArmamentPropertyCvsReader.ArmamentProperty property = ArmamentPropertyCvsReader.instance.getWeaponProperty(All_Powerful_Func.parseStrToInt(weaponStr[i]));
				// 如果该武器没有解锁且不是锁级特殊武器
				if (DocFileData.checkThisWeaponIsLocked(property.arrayIndex) || GunshipGameData.level == 13 || GunshipGameData.isTeach) {
					if (property.type == Armament.TYPE.bullet) {
						// Pool size comes from the shots in flight over 1100 units, times a
						// margin, truncated to int. Example: speed 550, interval 0.25 and freCount
						// 2 give (2 / 0.25) * 2 * 2.5 = 40 bullet models.
						int count = (int)((1100f / property.speed) / property.intervalTime * property.freCount * 2.5f);
						armamentModelList[WEAPON_MODEL_SELF_BULLET].count += count;
					} else if (property.type == Armament.TYPE.missile) {
						int count = (int)((1100f / property.speed) / property.intervalTime * property.freCount * 2f);
						armamentModelList[WEAPON_MODEL_SELF_MISSILE].count += count;
					} else if (property.type == Armament.TYPE.ballisticMissile) {
						int count = (int)((1100f / property.speed) / property.intervalTime * property.freCount * 2f);
						armamentModelList[WEAPON_MODEL_BALLISTIC].count += count;
						haveLineMissile = true;
					} else if (property.type == Armament.TYPE.targetMissile) {
						int count = (int)((1100f / property.speed) / property.intervalTime * property.freCount * 3.5f);
						armamentModelList[WEAPON_MODEL_TARGET].count += count;
						haveTargetMissile = true;
					} else if (property.type == Armament.TYPE.rocket) {
						int count = (int)((1100f / property.speed) / property.intervalTime * property.freCount * 2f);
						armamentModelList[WEAPON_MODEL_ROCKET].count += count;
						haveRocket = true;
					}
				}
			}
		}

		// These flags match the guards in shotMissileSmokeEffect and shotBulletSmokeEffect. The
		// pools hold 2 and 1 objects, or nothing when the effect is off.
		if (!SO_MobileLayer.checkMissileSmokeParticle()) {
			armamentModelList[WEAPON_MODEL_MISSILE_SMOKE].count = 2;
		} else {
			armamentModelList[WEAPON_MODEL_MISSILE_SMOKE].count = 0;
		}


		if (!SO_MobileLayer.checkSelfBulletClipParticle()) {
			armamentModelList[WEAPON_MODEL_BULLET_BACK].count = 1;
		} else {
			armamentModelList[WEAPON_MODEL_BULLET_BACK].count = 0;
		}

		// Projectile slots are sized from the model counts already fixed above, so this must come
		// after them. The track missile and rocket slots get 20 percent extra, and the rocket slot
		// counts only the player's rocket models.
		armamentList[WEAPON_BULLET].count = (int)((armamentModelList[WEAPON_MODEL_SELF_BULLET].count + armamentModelList[WEAPON_MODEL_AI_BULLET].count) * 1f);
		armamentList[WEAPON_MISSILE].count = (int)((armamentModelList[WEAPON_MODEL_SELF_MISSILE].count + armamentModelList[WEAPON_MODEL_AI_MISSILE].count) * 1f);
		armamentList[WEAPON_BALLISTIC].count = (int)((armamentModelList[WEAPON_MODEL_BALLISTIC].count + armamentModelList[WEAPON_MODEL_AI_BALLISTIC].count) * 1f);
		armamentList[WEAPON_TRACK_MISSILE].count = (int)((armamentModelList[WEAPON_MODEL_TARGET].count + armamentModelList[WEAPON_MODEL_AI_TARGET].count) * 1.2f);
		armamentList[WEAPON_ROCKET].count = (int)(armamentModelList[WEAPON_MODEL_ROCKET].count * 1.2f);
		// Particle pools for weapons absent from the loadout are emptied, so weaponEffectInit
		// later builds nothing for them.
		if (!haveLineMissile) {
			armamentParticleList[LINE_MISSILE_WATER].count = 0;
			armamentParticleList[LINE_MISSILE].count = 0;
		}

		if (!haveTargetMissile) {
			armamentParticleList[TARGET_MISSILE_WATER].count = 0;
			armamentParticleList[TARGET_MISSILE].count = 0;
		}

		if (!haveRocket) {
			armamentParticleList[ROCKET_MISSILE_WATER].count = 0;
			armamentParticleList[ROCKET_MISSILE].count = 0;
		}

		if (All_Powerful_Func.checkHaveNoWater()) {
			armamentParticleList[BULLET_WATER].count = 0;
			armamentParticleList[MISSILE_WATER].count = 0;
			armamentParticleList[LINE_MISSILE_WATER].count = 0;
			armamentParticleList[TARGET_MISSILE_WATER].count = 0;
			armamentParticleList[ROCKET_MISSILE_WATER].count = 0;
		}

		// 武器部件初始化
		for (int i = 0; i < armamentModelList.Count; i++) {
			if (armamentModelList[i].count > 0) {
				GameObject prefabObj = (GameObject)UnityEngine.Object.Instantiate(armamentModelList[i].baseObj);
				switch (i) {
				case WEAPON_MODEL_AI_MISSILE:
				case WEAPON_MODEL_BALLISTIC:
				case WEAPON_MODEL_AI_BALLISTIC:
				case WEAPON_MODEL_TARGET:
				case WEAPON_MODEL_AI_TARGET:
				case WEAPON_MODEL_ROCKET:
					setWeaponMobileLayer(prefabObj, i);
					break;
				}

				if (i == WEAPON_MODEL_AI_BULLET) {
					setWeaponMobileLayer_aiBullet(prefabObj);
				}

				// 生成模型
				for (int j = 0; j < armamentModelList[i].count; j++) {
					GameObject obj = null;
					obj = (GameObject)UnityEngine.Object.Instantiate(prefabObj);
					obj.transform.parent = armamentPartParent;
					obj.name = obj.name + "_" + j;
					armamentModelList[i].listObj.Add(obj);

					obj.SetActiveRecursively(false);
				}
				prefabObj.SetActiveRecursively(false);
			}
		}

		// Projectiles are instantiated straight from baseObj, one per slot entry, with the
		// matching Armament subclass added at runtime and initialised with controler before being
		// deactivated.
		for (int i = 0; i < armamentList.Count; i++) {
			for (int j = 0; j < armamentList[i].count; j++) {
				GameObject obj = (GameObject)UnityEngine.Object.Instantiate(armamentList[i].baseObj);
				obj.transform.parent = armamentPartParent;
				obj.name = obj.name + "_" + j;
				Armament armament = null;
				switch (i) {
				case WEAPON_BULLET:
					armament = obj.AddComponent<Pill>();
					break;
				case WEAPON_MISSILE:
					armament = obj.AddComponent<Dejectile>();
					break;
				case WEAPON_TRACK_MISSILE:
					armament = obj.AddComponent<TrackDejectile>();
					break;
				case WEAPON_ROCKET:
					armament = obj.AddComponent<Roquette>();
					break;
				case WEAPON_BALLISTIC:
					armament = obj.AddComponent<BallisticDejectile>();
					break;
				}

				// Each slot index must be one of the five WEAPON_* values. Any other slot with a
				// positive count leaves armament null, and this call throws.
				armament.init(controler);
				armamentList[i].listObj.Add(armament);
				obj.SetActiveRecursively(false);
			}
		}

		GunshipGameLogShow.Instance.GameShowUpdate();
	}
}
