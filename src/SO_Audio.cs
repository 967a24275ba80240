/*
 * Plays the game's interface and combat sounds by routing each AUDIO_TYPE to a clip and to one of
 * many inspector-assigned GameObjects whose AudioSource it reuses, so a new sound on a shared
 * source cuts off whatever that source was playing. Other code reaches it through the static
 * instance set in Awake and calls play, stop or the plane-swing setters, and every playing path is
 * skipped when DocFileData.sound is 0.05 or less. Explosion volumes fall off with distance through
 * getAudio, and most explosion kinds alternate between two sources with a 0.1-second minimum gap
 * so bursts overlap without stacking. The plane-swing sound keeps its own fade state, which Update
 * advances frame by frame after setPlaneSwingAudio starts a fade.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class SO_Audio : MonoBehaviour {

	/// <summary>
	/// Keys for play and stop. A value acts only where an overload's switch has a case for it:
	/// PLANE_SWING_SMALL, PLANE_SWING_BIG and GAMING_COUNT_DOWN are handled only by the int
	/// overload of play, the rest by the float overload, and a value with no case just reaches the
	/// trailing GunshipGameLogShow call.
	/// </summary>
	public enum AUDIO_TYPE {
		NGUI_BACKGROUND,
		BUTTON_ONE,
		BUTTON_TWO,
		BUTTON_THREE,
		BUTTON_FOUR,
		BUTTON_FIVE,
		NUMBER_CHANGE,
		ADD_COIN,
		ADD_DIAMOND,
		COINS_BOUNDS,
		NOTIFY_ACH_DAILY,
		PIECE_GET,
		WEAPON_LEVEL_UP,
		PLANE_BUY,
		WEAPON_EQUIP,
		BOUNDS_RECIVE,
		SLOT,
		SLOT_LOOP,
		PLANE_SWING_SMALL,
		PLANE_SWING_BIG,
		
		GAMING_BULLET_NO_CLIP,
		GAMING_MISSION_NO_CLIP,
		GAMING_COUNT_DOWN,
		
		GAMING_BULLET_SHOT,
		GAMING_BULLET_SHOT_STOP,
		GAMING_MISSILE_SHOT,
		GAMING_LINE_MISSILE_SHOT,
		GAMING_ROCKET_SHOT,
		GAMING_TARGET_SHOT,
		GAMING_WEAPON_CROSS,
		GAMING_BULLET_SELF_EXPLOSION,
		GAMING_MISSILE_EXPLOSION,
		GAMING_LINE_MISSILE_EXPLOSION,
		GAMING_TARGET_EXPLOSION,
		GAMING_ROCKET_EXPLOSION,
		GAMING_SMALL_BUILDING_EXPLOSION,
		GAMING_BIG_BUILDING_EXPLOSION,
		GAMING_WATER_SMALL_EXPLOSION,
		GAMING_WATER_BIG_EXPLOSION,
		GAMING_TANK_EXPLOSION,
		GAMING_SHIP_EXPLOSION,
		GAMING_SUCC,
		GAMING_FAIL,
		GAMING_STAR,
		GAMING_ITEM_GET,
	};

	/// <summary>
	/// Minimum seconds between starts of one explosion kind; a call arriving sooner than this after
	/// the kind's last start is dropped, not queued.
	/// </summary>
	private const float EXPLOSION_INTERVAL_MIN = 0.1f;

	/// <summary>
	/// Distance band for getAudio: at or under 400 an explosion gets its max volume, the volume
	/// falls linearly toward its min up to 1200, and at 1200 or beyond it is silent.
	/// </summary>
	private const float EXPLOSION_MAX_DISTANCE = 1200.0f;
	private const float EXPLOSION_MIN_DISTANCE = 400.0f;

	/// <summary>
	/// FormerlySerializedAs lets Unity load inspector values stored under the quoted name into the
	/// field below; each of these objects is expected to carry an AudioSource, reached through its
	/// audio property.
	/// </summary>
	[FormerlySerializedAs("NGUI_BACKGROUND")]
	public GameObject UI_BACKGROUND;
	[FormerlySerializedAs("NGUI_ONE")]
	public GameObject UI_ONE;
	[FormerlySerializedAs("NGUI_TWO")]
	public GameObject UI_TWO;
	[FormerlySerializedAs("NGUI_THREE")]
	public GameObject UI_THREE;
	[FormerlySerializedAs("NGUI_NUMBER_CHANGE")]
	public GameObject UI_NUMBER_CHANGE;
	[FormerlySerializedAs("NGUI_NOTIFY")]
	public GameObject UI_NOTIFY;
	[FormerlySerializedAs("NGUI_OTHER_ONE")]
	public GameObject UI_OTHER_ONE;
	[FormerlySerializedAs("NGUI_OTHER_TWO")]
	public GameObject UI_OTHER_TWO;
	
	[FormerlySerializedAs("GAMING_BULLET")]
	public GameObject GAME_BULLET;
	[FormerlySerializedAs("GAMING_MISSILE")]
	public GameObject GAME_MISSILE;
	[FormerlySerializedAs("GAMING_LINE_MISSILE")]
	public GameObject GAME_LINE_MISSILE;
	[FormerlySerializedAs("GAMING_TARGET")]
	public GameObject GAME_TARGET;
	[FormerlySerializedAs("GAMING_ROCKET")]
	public GameObject GAME_ROCKET;
	[FormerlySerializedAs("GAMING_BULLET_EXPLOSION")]
	public GameObject GAME_BULLET_EXPLOSION;
	[FormerlySerializedAs("GAMING_BULLET_EXPLOSION_TWO")]
	public GameObject GAME_BULLET_EXPLOSION_TWO;
	[FormerlySerializedAs("GAMING_MISSILE_EXPLOSION")]
	public GameObject GAME_MISSILE_EXPLOSION;
	[FormerlySerializedAs("GAMING_MISSILE_EXPLOSION_TWO")]
	public GameObject GAME_MISSILE_EXPLOSION_TWO;
	[FormerlySerializedAs("GAMING_LINE_MISSILE_EXPLOSION")]
	public GameObject GAME_LINE_MISSILE_EXPLOSION;
	[FormerlySerializedAs("GAMING_TARGET_MISSILE_EXPLOSION")]
	public GameObject GAME_TARGET_MISSILE_EXPLOSION;
	[FormerlySerializedAs("GAMING_ROCKET_MISSILE_EXPLOSION")]
	public GameObject GAME_ROCKET_MISSILE_EXPLOSION;
	[FormerlySerializedAs("GAMING_BUILDING_SMALL_EXPLOSION")]
	public GameObject GAME_BUILDING_SMALL_EXPLOSION;
	[FormerlySerializedAs("GAMING_BUILDING_SMALL_EXPLOSION_TWO")]
	public GameObject GAME_BUILDING_SMALL_EXPLOSION_TWO;
	[FormerlySerializedAs("GAMING_BUILDING_BIG_EXPLOSION")]
	public GameObject GAME_BUILDING_BIG_EXPLOSION;
	[FormerlySerializedAs("GAMING_BUILDING_BIG_EXPLOSION_TWO")]
	public GameObject GAME_BUILDING_BIG_EXPLOSION_TWO;
	[FormerlySerializedAs("GAMING_TANK_EXPLOSION")]
	public GameObject GAME_TANK_EXPLOSION;
	[FormerlySerializedAs("GAMING_TANK_EXPLOSION_TWO")]
	public GameObject GAME_TANK_EXPLOSION_TWO;
	[FormerlySerializedAs("GAMING_SHIP_EXPLOSION")]
	public GameObject GAME_SHIP_EXPLOSION;
	[FormerlySerializedAs("GAMING_SHIP_EXPLOSION_TWO")]
	public GameObject GAME_SHIP_EXPLOSION_TWO;
	[FormerlySerializedAs("GAMING_WATER_SMALL_EXPLOSION")]
	public GameObject GAME_WATER_SMALL_EXPLOSION;
	[FormerlySerializedAs("GAMING_WATER_SMALL_EXPLOSION_TWO")]
	public GameObject GAME_WATER_SMALL_EXPLOSION_TWO;
	[FormerlySerializedAs("GAMING_WATER_BIG_EXPLOSION")]
	public GameObject GAME_WATER_BIG_EXPLOSION;
	[FormerlySerializedAs("GAMING_WATER_BIG_EXPLOSION_TWO")]
	public GameObject GAME_WATER_BIG_EXPLOSION_TWO;
	[FormerlySerializedAs("GAMING_OTHER_ONE")]
	public GameObject GAME_OTHER_ONE;
	[FormerlySerializedAs("GAMING_OTHER_TWO")]
	public GameObject GAME_OTHER_TWO;

	[FormerlySerializedAs("PLANE_SWING")]
	public GameObject WARPLANE_SWING;

	public AudioClip nguiBackground;

	public AudioClip buttonOne;
	public AudioClip buttonTwo;
	public AudioClip buttonThree;
	public AudioClip buttonFour;
	public AudioClip buttonFive;
	public AudioClip numberChange;
	public AudioClip addDiamond;
	public AudioClip addCoin;
	public AudioClip notifyAchDaily;
	public AudioClip pieceGet;
	public AudioClip boundsCoin;
	public AudioClip boundsRecive;
	public AudioClip weaponLevelUp;
	public AudioClip planeBuy;
	public AudioClip weaponEquip;
	public AudioClip slot;
	public AudioClip planeSwingSmall;
	public AudioClip planeSwingBig;

	public AudioClip gamingCountDown;
	public AudioClip gamingBulletDeep;
	public AudioClip gamingMissileLight;
	public AudioClip gamingLineMissile;
	public AudioClip gamingRocket;
	public AudioClip gamingTarget;
	public AudioClip gamingBulletNoClip;
	public AudioClip gamingMissileNoClip;
	/// <summary>
	/// Bullet self-explosions pick an index from 0 to 4 at random, so this array needs at least
	/// five clips.
	/// </summary>
	public AudioClip[] gamingBulletExplosion = new AudioClip[5];
	public AudioClip gamingMissileExplosion;
	public AudioClip gamingLineMissileExplosion;
	public AudioClip gamingTargetExplosion;
	public AudioClip gamingRocketExplosion;
	public AudioClip gamingSmallBuildingExplosion;
	public AudioClip gamingBigBuildingExplosion;
	public AudioClip gamingWaterSmallExplosion;
	public AudioClip gamingWaterBigExplosion;
	public AudioClip gamingTankExplosion;
	public AudioClip gamingShipExplosion;
	public AudioClip gamingSucc;
	public AudioClip gamingFail;
	public AudioClip gamingStar;
	public AudioClip gamingItemGet;

	/// <summary>
	/// Set in Awake; callers reach the component through it, so it is null until Awake runs and
	/// points at the last instance to wake if several exist.
	/// </summary>
	public static SO_Audio instance;

	/// <summary>
	/// Time.time of the last start on the first (One) and second (Two) source of each alternating
	/// explosion kind. Starting at 0, they make any call during the first 0.1 seconds of play be
	/// dropped.
	/// </summary>
	private float buildOneStartTimeOne = 0;
	private float buildOneStartTimeTwo = 0;
	private float buildTwoStartTimeOne = 0;
	private float buildTwoStartTimeTwo = 0;
	/// <summary>
	/// Start time of the current gun sound, used by stop to enforce its 0.3-second minimum length.
	/// </summary>
	private float bulletStartTime = 0;
	private float bulletStartTimeOne = 0;
	private float bulletStartTimeTwo = 0;
	private float bulletWaterStartTimeOne = 0;
	private float bulletWaterStartTimeTwo = 0;
	private float missileStartTimeOne = 0;
	private float missileStartTimeTwo = 0;
	private float missileWaterStartTimeOne = 0;
	private float missileWaterStartTimeTwo = 0;
	private float shipStartTimeOne = 0;
	private float shipStartTimeTwo = 0;
	private float tankStartTimeOne = 0;
	private float tankStartTimeTwo = 0;

	/// <summary>
	/// True while the plane-swing pitch is raised by 0.15 above planeOrgPitch.
	/// </summary>
	private bool isAdd = false;

	/// <summary>
	/// Set when a gun-sound stop has been requested; a delayed invokePillStop acts only if this is
	/// still true, and a new GAMING_BULLET_SHOT clears it.
	/// </summary>
	private bool isBulletStop = false;
	/// <summary>
	/// For each alternating explosion kind, true means the next accepted call plays on the first
	/// source; every accepted call flips it.
	/// </summary>
	private bool isBuildOneFirst = true;
	private bool isBuildTwoFirst = true;
	private bool isBulletFirst = true;
	private bool isBulletWaterFirst = true;
	private bool isMissileFirst = true;
	private bool isMissileWaterFirst = true;
	private bool isShipFirst = true;
	private bool isTankFirst = true;
	/// <summary>
	/// While true, Update drives the plane-swing volume fade.
	/// </summary>
	private bool isPlaneSwingUpdate = false;
	/// <summary>
	/// Per-kind volume pairs passed to getAudio: Max is the volume at 400 or nearer, Min the volume
	/// just short of 1200, both before DocFileData.sound scales them. The missile pair also serves
	/// bullet self-explosions.
	/// </summary>
	private float missileMax = 1.0f;
	private float missileMin = 0.2f;
	private float lineMissileMax = 1.0f;
	private float lineMissileMin = 0.3f;
	private float targetMissileMax = 1.0f;
	private float targetMissileMin = 0.3f;
	private float rocketMax = 1.0f;
	private float rocketMin = 0.3f;
	private float buildOneMax = 0.8f;
	private float buildOneMin = 0.2f;
	private float buildTwoMax = 0.8f;
	private float buildTwoMin = 0.2f;
	private float bulletWaterMax = 0.5f;
	private float bulletWaterMin = 0.0f;
	private float missileWaterMax = 1.0f;
	private float missileWaterMin = 0.2f;
	private float shipMax = 1.0f;
	private float shipMin = 0.2f;
	private float tankMax = 1.0f;
	private float tankMin = 0.2f;
	/// <summary>
	/// planeOrgPitch is the unraised swing pitch; the other fields hold the current fade: its start
	/// and end volumes, when it began, its length, and planeSwingAudio, the latest target volume,
	/// which the next fade starts from.
	/// </summary>
	private float planeOrgPitch = 0;
	private float planeSwingAllTime = 0;
	private float planeSwingAudio = 0;
	private float planeSwingEnd = 0;
	private float planeSwingStart = 0;
	private float planeSwingStartTime = 0;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Maps an explosion's distance to a volume. A scale of 0.05 or less or a distance of 1200 or
	/// more gives 0, and distances under 400 count as 400. Between, the volume runs linearly from
	/// maxAduio at 400 to minAudio at 1200. Example with min 0.2, max 1.0, dis 800, scale 0.5: (0.2
	/// - 1.0) * 400 / 800 + 1.0 = 0.6, returned as 0.3.
	/// </summary>
	private float getAudio(float minAudio, float maxAduio, float dis, float scale)
	{
		if (scale <= 0.05f) {
			return 0;
		}

		if (dis >= EXPLOSION_MAX_DISTANCE) {
			return 0;
		}

		// Clamping keeps the fraction below from going negative, which would push the volume above
		// maxAduio.
		if (dis <= EXPLOSION_MIN_DISTANCE) {
			dis = EXPLOSION_MIN_DISTANCE;
		}

		float volume = 0;

		volume = (minAudio - maxAduio) * (dis - EXPLOSION_MIN_DISTANCE) / (EXPLOSION_MAX_DISTANCE - EXPLOSION_MIN_DISTANCE) + maxAduio;
		
		GunshipGameLogShow.Instance.FuncShowLogic();
		return volume * scale;
	}

	/// <summary>
	/// Target of the Invoke in stop: stops the gun sound only if the stop request is still pending,
	/// so a shot fired during the delay keeps playing.
	/// </summary>
	public void invokePillStop()
	{
		if (isBulletStop) {
			GAME_BULLET.audio.Stop();
		}
	}

	/// <summary>
	/// The literal 0 is an int, so this reaches the int overload of play, the only one handling
	/// PLANE_SWING_BIG.
	/// </summary>
	public void warplaneStartSwing()
	{
		if (DocFileData.sound > 0.05f) {
			play(SO_Audio.AUDIO_TYPE.PLANE_SWING_BIG, 0);
		}
	}
	/// <summary>
	/// Goes to the float overload with a distance of 1.0, which getAudio clamps to 400, so
	/// distance-scaled explosions play at their max volume. Types handled only by the int overload
	/// do nothing through this call.
	/// </summary>
	public void play(SO_Audio.AUDIO_TYPE type)
	{
		play(type, 1.0f);
	}

	/// <summary>
	/// Plays the plane-swing clips and the countdown; the index argument is not read. Calls while
	/// sound is at 0.05 or less change nothing here but still reach the log call.
	/// </summary>
	public void play(SO_Audio.AUDIO_TYPE type, int index)
	{
		if (DocFileData.sound > 0.05f) {
			switch (type) {
			case SO_Audio.AUDIO_TYPE.PLANE_SWING_SMALL:
				WARPLANE_SWING.audio.volume = DocFileData.sound;
				WARPLANE_SWING.audio.clip = planeSwingSmall;
				WARPLANE_SWING.audio.Play();
				// When the pitch is currently raised, 0.15 is taken off so planeOrgPitch stays the
				// unraised value that setPlaneSwingPitch adds to.
				planeOrgPitch = isAdd ? WARPLANE_SWING.audio.pitch - 0.15f : WARPLANE_SWING.audio.pitch;
				break;

			case SO_Audio.AUDIO_TYPE.PLANE_SWING_BIG:
				WARPLANE_SWING.audio.volume = DocFileData.sound;
				WARPLANE_SWING.audio.clip = planeSwingBig;
				WARPLANE_SWING.audio.Play();
				planeOrgPitch = isAdd ? WARPLANE_SWING.audio.pitch - 0.15f : WARPLANE_SWING.audio.pitch;
				break;

			// GAME_OTHER_ONE is shared with the empty-clip warnings and the result sounds, so this
			// cuts off any of them still playing.
			case SO_Audio.AUDIO_TYPE.GAMING_COUNT_DOWN:
				GAME_OTHER_ONE.audio.volume = DocFileData.sound;
				GAME_OTHER_ONE.audio.clip = gamingCountDown;
				GAME_OTHER_ONE.audio.Play();
				break;
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Plays every other type; dis is the distance used by the explosion cases and ignored by the
	/// rest. Each case sets volume and clip on a fixed source, and several types share one source,
	/// so starting one cuts off another still playing there.
	/// </summary>
	public void play(SO_Audio.AUDIO_TYPE type, float dis)
	{

		if (DocFileData.sound > 0.05f) {
			switch (type) {
			case SO_Audio.AUDIO_TYPE.BUTTON_ONE:
				UI_ONE.audio.volume = DocFileData.sound;
				UI_ONE.audio.clip = buttonOne;
				UI_ONE.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.BUTTON_TWO:
				// This button plays at 80 percent of the sound setting.
				UI_TWO.audio.volume = DocFileData.sound * 0.8f;
				UI_TWO.audio.clip = buttonTwo;
				UI_TWO.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.BUTTON_THREE:
				UI_THREE.audio.volume = DocFileData.sound;
				UI_THREE.audio.clip = buttonThree;
				UI_THREE.audio.Play();
				break;

            // Shares UI_THREE with BUTTON_THREE, so either one cuts off the other.
            case SO_Audio.AUDIO_TYPE.BUTTON_FOUR:
                UI_THREE.audio.volume = DocFileData.sound;
                UI_THREE.audio.clip = buttonFour;
                UI_THREE.audio.Play();
                break;
			case SO_Audio.AUDIO_TYPE.BUTTON_FIVE:
				UI_TWO.audio.volume = DocFileData.sound;
				UI_TWO.audio.clip = buttonFive;
				UI_TWO.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.NUMBER_CHANGE:
				UI_NUMBER_CHANGE.audio.volume = DocFileData.sound;
				UI_NUMBER_CHANGE.audio.clip = numberChange;
				UI_NUMBER_CHANGE.audio.Play();
				break;

			// Coin, diamond and bonus-coin sounds share UI_OTHER_TWO.
			case SO_Audio.AUDIO_TYPE.ADD_COIN:
				UI_OTHER_TWO.audio.volume = DocFileData.sound;
				UI_OTHER_TWO.audio.clip = addCoin;
				UI_OTHER_TWO.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.ADD_DIAMOND:
				UI_OTHER_TWO.audio.volume = DocFileData.sound;
				UI_OTHER_TWO.audio.clip = addDiamond;
				UI_OTHER_TWO.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.COINS_BOUNDS:
				UI_OTHER_TWO.audio.volume = DocFileData.sound;
				UI_OTHER_TWO.audio.clip = boundsCoin;
				UI_OTHER_TWO.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.NOTIFY_ACH_DAILY:
				UI_NOTIFY.audio.volume = DocFileData.sound;
				UI_NOTIFY.audio.clip = notifyAchDaily;
				UI_NOTIFY.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.PIECE_GET:
				GAME_OTHER_TWO.audio.volume = DocFileData.sound;
				GAME_OTHER_TWO.audio.clip = pieceGet;
				GAME_OTHER_TWO.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.WEAPON_LEVEL_UP:
				UI_OTHER_ONE.audio.volume = DocFileData.sound;
				UI_OTHER_ONE.audio.clip = weaponLevelUp;
				UI_OTHER_ONE.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.PLANE_BUY:
				UI_OTHER_ONE.audio.volume = DocFileData.sound;
				UI_OTHER_ONE.audio.clip = planeBuy;
				UI_OTHER_ONE.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.WEAPON_EQUIP:
				UI_OTHER_ONE.audio.volume = DocFileData.sound;
				UI_OTHER_ONE.audio.clip = weaponEquip;
				UI_OTHER_ONE.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.BOUNDS_RECIVE:
				UI_ONE.audio.volume = DocFileData.sound;
				UI_ONE.audio.clip = boundsRecive;
				UI_ONE.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.SLOT:
				UI_OTHER_ONE.audio.volume = DocFileData.sound;
				UI_OTHER_ONE.audio.clip = slot;
				// Nothing in this class sets loop back to true, so it stays false for the other
				// clips started on UI_OTHER_ONE afterwards.
				UI_OTHER_ONE.audio.loop = false;
				UI_OTHER_ONE.audio.Play();
				break;
			// Plays only when GAME_OTHER_ONE is idle, so repeated empty-clip warnings neither
			// restart themselves nor cut off a countdown or result sound on the same source.
			case SO_Audio.AUDIO_TYPE.GAMING_BULLET_NO_CLIP:
				if (!GAME_OTHER_ONE.audio.isPlaying) {
					GAME_OTHER_ONE.audio.volume = DocFileData.sound;
					GAME_OTHER_ONE.audio.clip = gamingBulletNoClip;
					GAME_OTHER_ONE.audio.Play();
				}
				break;
			case SO_Audio.AUDIO_TYPE.GAMING_MISSION_NO_CLIP:
				if (!GAME_OTHER_ONE.audio.isPlaying) {
					GAME_OTHER_ONE.audio.volume = DocFileData.sound;
					GAME_OTHER_ONE.audio.clip = gamingMissileNoClip;
					GAME_OTHER_ONE.audio.Play();
				}
				break;

			// Records the start for stop's 0.3-second minimum and clears a pending stop, which
			// also cancels a delayed invokePillStop.
			case SO_Audio.AUDIO_TYPE.GAMING_BULLET_SHOT: 
				bulletStartTime = Time.time;
				isBulletStop = false;
				GAME_BULLET.audio.volume = DocFileData.sound;
				GAME_BULLET.audio.clip = gamingBulletDeep;
				GAME_BULLET.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_MISSILE_SHOT:
				GAME_MISSILE.audio.clip = gamingMissileLight;
				GAME_MISSILE.audio.volume = DocFileData.sound;
				GAME_MISSILE.audio.Play();
				break;
			case SO_Audio.AUDIO_TYPE.GAMING_LINE_MISSILE_SHOT:
				GAME_LINE_MISSILE.audio.clip = gamingLineMissile;
				GAME_LINE_MISSILE.audio.volume = DocFileData.sound;
				GAME_LINE_MISSILE.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_ROCKET_SHOT:
				GAME_ROCKET.audio.clip = gamingRocket;
				GAME_ROCKET.audio.volume = DocFileData.sound;
				GAME_ROCKET.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_TARGET_SHOT:
				GAME_TARGET.audio.clip = gamingTarget;
				GAME_TARGET.audio.volume = DocFileData.sound;
				GAME_TARGET.audio.Play();
				break;
				
			// Alternates two sources so consecutive explosions overlap. Trace: a call at t=1.00
			// plays on the first source and stamps it; at t=1.05 the second-source branch sees
			// 0.05 < 0.1 and drops the call; at t=1.12 it plays on the second source and flips
			// back.
			case SO_Audio.AUDIO_TYPE.GAMING_BULLET_SELF_EXPLOSION:
				if (isBulletFirst) {
					if (Time.time - bulletStartTimeTwo >= EXPLOSION_INTERVAL_MIN) {
						// Random.Range with int bounds excludes 5, so the index is 0 to 4.
						GAME_BULLET_EXPLOSION.audio.clip = gamingBulletExplosion[Random.Range(0, 5)];
						// Both sources fade with distance.
						GAME_BULLET_EXPLOSION.audio.volume = getAudio(missileMin, missileMax, dis, DocFileData.sound);
						GAME_BULLET_EXPLOSION.audio.Play();
						isBulletFirst = false;
						bulletStartTimeOne = Time.time;
					}
				} else {
					if (Time.time - bulletStartTimeOne >= EXPLOSION_INTERVAL_MIN) {
						GAME_BULLET_EXPLOSION_TWO.audio.clip = gamingBulletExplosion[Random.Range(0, 5)];
						GAME_BULLET_EXPLOSION_TWO.audio.volume = getAudio(missileMin, missileMax, dis, DocFileData.sound);
						GAME_BULLET_EXPLOSION_TWO.audio.Play();
						isBulletFirst = true;
						bulletStartTimeTwo = Time.time;
					}
				}
				break;
				
			// Same alternation as bullet self-explosions, with the one missile clip on both
			// sources.
			case SO_Audio.AUDIO_TYPE.GAMING_MISSILE_EXPLOSION: 
				if (isMissileFirst)
                {
					if (Time.time - missileStartTimeTwo >= EXPLOSION_INTERVAL_MIN) {
						GAME_MISSILE_EXPLOSION.audio.clip = gamingMissileExplosion;
						GAME_MISSILE_EXPLOSION.audio.volume = getAudio(missileMin, missileMax, dis, DocFileData.sound);
						GAME_MISSILE_EXPLOSION.audio.Play();
						isMissileFirst = false;
						missileStartTimeOne = Time.time;
					}
				}
                else
                {
					if (Time.time - missileStartTimeOne >= EXPLOSION_INTERVAL_MIN) {
						GAME_MISSILE_EXPLOSION_TWO.audio.clip = gamingMissileExplosion;
						GAME_MISSILE_EXPLOSION_TWO.audio.volume = getAudio(missileMin, missileMax, dis, DocFileData.sound);
						GAME_MISSILE_EXPLOSION_TWO.audio.Play();
						isMissileFirst = true;
						missileStartTimeTwo = Time.time;
					}
				}
				break;
			// A single source with no interval check: each call stops the previous line-missile
			// explosion and restarts it at the new distance's volume. Target and rocket explosions
			// below work the same way.
			case SO_Audio.AUDIO_TYPE.GAMING_LINE_MISSILE_EXPLOSION:
				GAME_LINE_MISSILE_EXPLOSION.audio.Stop();
				GAME_LINE_MISSILE_EXPLOSION.audio.volume = getAudio(lineMissileMin, lineMissileMax, dis, DocFileData.sound);
				GAME_LINE_MISSILE_EXPLOSION.audio.clip = gamingLineMissileExplosion;
				GAME_LINE_MISSILE_EXPLOSION.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_TARGET_EXPLOSION:
				GAME_TARGET_MISSILE_EXPLOSION.audio.Stop();
				GAME_TARGET_MISSILE_EXPLOSION.audio.volume = getAudio(targetMissileMin, targetMissileMax, dis, DocFileData.sound);
				GAME_TARGET_MISSILE_EXPLOSION.audio.clip = gamingTargetExplosion;
				GAME_TARGET_MISSILE_EXPLOSION.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_ROCKET_EXPLOSION:
				GAME_ROCKET_MISSILE_EXPLOSION.audio.Stop();
				GAME_ROCKET_MISSILE_EXPLOSION.audio.volume = getAudio(rocketMin, rocketMax, dis, DocFileData.sound);
				GAME_ROCKET_MISSILE_EXPLOSION.audio.clip = gamingRocketExplosion;
				GAME_ROCKET_MISSILE_EXPLOSION.audio.Play();
				break;

			// The flag test is written inverted compared with the bullet and missile cases, but
			// the rule is the same: true sends the call to the first source, which must come at
			// least 0.1 seconds after the second source's last start. Water, tank and ship
			// explosions below follow this form.
			case SO_Audio.AUDIO_TYPE.GAMING_SMALL_BUILDING_EXPLOSION:
				if (!isBuildOneFirst) {
					if (Time.time - buildOneStartTimeOne >= EXPLOSION_INTERVAL_MIN) {
						GAME_BUILDING_SMALL_EXPLOSION_TWO.audio.clip = gamingSmallBuildingExplosion;
						GAME_BUILDING_SMALL_EXPLOSION_TWO.audio.volume = getAudio(buildOneMin, buildOneMax, dis, DocFileData.sound);
						GAME_BUILDING_SMALL_EXPLOSION_TWO.audio.Play();
						isBuildOneFirst = true;
						buildOneStartTimeTwo = Time.time;
					}
				} else {
					if (Time.time - buildOneStartTimeTwo >= EXPLOSION_INTERVAL_MIN) {
						GAME_BUILDING_SMALL_EXPLOSION.audio.clip = gamingSmallBuildingExplosion;
						GAME_BUILDING_SMALL_EXPLOSION.audio.volume = getAudio(buildOneMin, buildOneMax, dis, DocFileData.sound);
						GAME_BUILDING_SMALL_EXPLOSION.audio.Play();
						isBuildOneFirst = false;
						buildOneStartTimeOne = Time.time;
					}
				}
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_BIG_BUILDING_EXPLOSION:
				if (!isBuildTwoFirst) {
					if (Time.time - buildTwoStartTimeOne >= EXPLOSION_INTERVAL_MIN) {
						GAME_BUILDING_BIG_EXPLOSION_TWO.audio.clip = gamingBigBuildingExplosion;
						GAME_BUILDING_BIG_EXPLOSION_TWO.audio.volume = getAudio(buildTwoMin, buildTwoMax, dis, DocFileData.sound);
						GAME_BUILDING_BIG_EXPLOSION_TWO.audio.Play();
						isBuildTwoFirst = true;
						buildTwoStartTimeTwo = Time.time;
					}
				} else {
					if (Time.time - buildTwoStartTimeTwo >= EXPLOSION_INTERVAL_MIN) {
						GAME_BUILDING_BIG_EXPLOSION.audio.clip = gamingBigBuildingExplosion;
						GAME_BUILDING_BIG_EXPLOSION.audio.volume = getAudio(buildTwoMin, buildTwoMax, dis, DocFileData.sound);
						GAME_BUILDING_BIG_EXPLOSION.audio.Play();
						isBuildTwoFirst = false;
						buildTwoStartTimeOne = Time.time;
					}
				}
				break;

			// The small splash uses the bulletWater pair, whose min of 0 makes far splashes fade
			// to silence before the 1200 cutoff.
			case SO_Audio.AUDIO_TYPE.GAMING_WATER_SMALL_EXPLOSION:
				if (!isBulletWaterFirst) {
					if (Time.time - bulletWaterStartTimeOne >= EXPLOSION_INTERVAL_MIN) {
						GAME_WATER_SMALL_EXPLOSION_TWO.audio.clip = gamingWaterSmallExplosion;
						GAME_WATER_SMALL_EXPLOSION_TWO.audio.volume = getAudio(bulletWaterMin, bulletWaterMax, dis, DocFileData.sound);
						GAME_WATER_SMALL_EXPLOSION_TWO.audio.Play();
						isBulletWaterFirst = true;
						bulletWaterStartTimeTwo = Time.time;
					}
				} else {
					if (Time.time - bulletWaterStartTimeTwo >= EXPLOSION_INTERVAL_MIN) {
						GAME_WATER_SMALL_EXPLOSION.audio.clip = gamingWaterSmallExplosion;
						GAME_WATER_SMALL_EXPLOSION.audio.volume = getAudio(bulletWaterMin, bulletWaterMax, dis, DocFileData.sound);
						GAME_WATER_SMALL_EXPLOSION.audio.Play();
						isBulletWaterFirst = false;
						bulletWaterStartTimeOne = Time.time;
					}
				}
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_WATER_BIG_EXPLOSION:
				if (!isMissileWaterFirst) {
					if (Time.time - missileWaterStartTimeOne >= EXPLOSION_INTERVAL_MIN) {
						// Both sources for the big water splash play the big water clip at the
						// missileWater volume range.
						GAME_WATER_BIG_EXPLOSION_TWO.audio.clip = gamingWaterBigExplosion;
						GAME_WATER_BIG_EXPLOSION_TWO.audio.volume = getAudio(missileWaterMin, missileWaterMax, dis, DocFileData.sound);
						GAME_WATER_BIG_EXPLOSION_TWO.audio.Play();
						isMissileWaterFirst = true;
						missileWaterStartTimeTwo = Time.time;
					}
				} else {
					if (Time.time - missileWaterStartTimeTwo >= EXPLOSION_INTERVAL_MIN) {
						GAME_WATER_BIG_EXPLOSION.audio.clip = gamingWaterBigExplosion;
						GAME_WATER_BIG_EXPLOSION.audio.volume = getAudio(missileWaterMin, missileWaterMax, dis, DocFileData.sound);
						GAME_WATER_BIG_EXPLOSION.audio.Play();
						isMissileWaterFirst = false;
						missileWaterStartTimeOne = Time.time;
					}
				}
				break;
			case SO_Audio.AUDIO_TYPE.GAMING_TANK_EXPLOSION:
				if (!isTankFirst) {
					if (Time.time - tankStartTimeOne >= EXPLOSION_INTERVAL_MIN) {
						GAME_TANK_EXPLOSION_TWO.audio.clip = gamingTankExplosion;
						GAME_TANK_EXPLOSION_TWO.audio.volume = getAudio(tankMin, tankMax, dis, DocFileData.sound);
						GAME_TANK_EXPLOSION_TWO.audio.Play();
						isTankFirst = true;
						tankStartTimeTwo = Time.time;
					}
				} else {
					if (Time.time - tankStartTimeTwo >= EXPLOSION_INTERVAL_MIN) {
						GAME_TANK_EXPLOSION.audio.clip = gamingTankExplosion;
						GAME_TANK_EXPLOSION.audio.volume = getAudio(tankMin, tankMax, dis, DocFileData.sound);
						GAME_TANK_EXPLOSION.audio.Play();
						isTankFirst = false;
						tankStartTimeOne = Time.time;
					}
				}
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_SHIP_EXPLOSION:
				if (!isShipFirst) {
					if (Time.time - shipStartTimeOne >= EXPLOSION_INTERVAL_MIN) {
						GAME_SHIP_EXPLOSION_TWO.audio.clip = gamingShipExplosion;
						GAME_SHIP_EXPLOSION_TWO.audio.volume = getAudio(shipMin, shipMax, dis, DocFileData.sound);
						GAME_SHIP_EXPLOSION_TWO.audio.Play();
						isShipFirst = true;
						shipStartTimeTwo = Time.time;
					}
				} else {
					if (Time.time - shipStartTimeTwo >= EXPLOSION_INTERVAL_MIN) {
						GAME_SHIP_EXPLOSION.audio.clip = gamingShipExplosion;
						GAME_SHIP_EXPLOSION.audio.volume = getAudio(shipMin, shipMax, dis, DocFileData.sound);
						GAME_SHIP_EXPLOSION.audio.Play();
						isShipFirst = false;
						shipStartTimeOne = Time.time;
					}
				}
				break;

			// Result sounds use GAME_OTHER_ONE without checking isPlaying, so they cut off a
			// warning or countdown there.
			case SO_Audio.AUDIO_TYPE.GAMING_SUCC:
				GAME_OTHER_ONE.audio.volume = DocFileData.sound;
				GAME_OTHER_ONE.audio.clip = gamingSucc;
				GAME_OTHER_ONE.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_FAIL:
				GAME_OTHER_ONE.audio.volume = DocFileData.sound;
				GAME_OTHER_ONE.audio.clip = gamingFail;
				GAME_OTHER_ONE.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_STAR:
				GAME_OTHER_TWO.audio.volume = DocFileData.sound;
				GAME_OTHER_TWO.audio.clip = gamingStar;
				GAME_OTHER_TWO.audio.Play();
				break;

			case SO_Audio.AUDIO_TYPE.GAMING_ITEM_GET:
				GAME_OTHER_TWO.audio.volume = DocFileData.sound;
				GAME_OTHER_TWO.audio.clip = gamingItemGet;
				GAME_OTHER_TWO.audio.Play();
				break;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Starts a 0.5-second linear fade of the swing volume from the previous target to volume;
	/// Update then calls updatePlaneSwing each frame. A repeat of the current target does nothing,
	/// and a new target mid-fade starts from the old target, not from the volume reached so far.
	/// </summary>
	public void setPlaneSwingAudio(float volume)
	{
		if (DocFileData.sound > 0.05f) {
			if (planeSwingAudio != volume) {
				isPlaneSwingUpdate = true;
				planeSwingStart = planeSwingAudio;
				planeSwingEnd = volume;
				planeSwingStartTime = Time.time;
				planeSwingAllTime = 0.5f;
				planeSwingAudio = volume;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Switches the swing pitch between planeOrgPitch and planeOrgPitch + 0.15, only when the
	/// requested state differs, so repeated calls don't stack the offset.
	/// </summary>
	public void setPlaneSwingPitch(bool isAdd)
	{
		if (DocFileData.sound > 0.05f) {
			if (this.isAdd != isAdd) {
				this.isAdd = isAdd;
				if (isAdd) {
					WARPLANE_SWING.audio.pitch = planeOrgPitch + 0.15f;
				} else {
					WARPLANE_SWING.audio.pitch = planeOrgPitch;
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Applies the settings: the music level goes to AudioDebark's source, which is restarted if
	/// stopped, and the sound level becomes the swing target.
	/// </summary>
	public void settingUpdateAudio()
	{
		// The player's level replaces a music fade still running.
		AudioDebark.instance.isStart = false;
		AudioDebark.instance.audio.volume = DocFileData.music;

		if (!AudioDebark.instance.audio.isPlaying) {
			AudioDebark.instance.audio.Play();
		}
			
		// Taking the sound level as the swing target makes the next setPlaneSwingAudio fade start
		// from it; the swing source's volume itself is not changed here.
		planeSwingAudio = DocFileData.sound;
		
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Most cases return early, so the trailing log call runs only for NUMBER_CHANGE and types
	/// without a case.
	/// </summary>
	public void stop(SO_Audio.AUDIO_TYPE type)
	{
		switch (type)
		{
		case SO_Audio.AUDIO_TYPE.PLANE_SWING_SMALL:
		case SO_Audio.AUDIO_TYPE.PLANE_SWING_BIG:
			WARPLANE_SWING.audio.Stop();
			return;

		// Keeps the gun sound at least 0.3 seconds long. Trace: started at t=2.0 and stopped at
		// t=2.1, the else branch schedules invokePillStop 0.2 seconds later, at t=2.3; stopped at
		// t=2.5, it stops at once, and only the first such stop acts.
		case SO_Audio.AUDIO_TYPE.GAMING_BULLET_SHOT:
			if (Time.time - bulletStartTime > 0.3f) {
				if (!isBulletStop) {
					isBulletStop = true;
					GAME_BULLET.audio.Stop();
				}
			} else {
				Invoke("invokePillStop", 0.3f - (Time.time - bulletStartTime));
				isBulletStop = true;
			}
			return;

		// Immediate stop with no minimum length and no change to the pending flag; stopAll uses
		// it.
		case SO_Audio.AUDIO_TYPE.GAMING_BULLET_SHOT_STOP:
			GAME_BULLET.audio.Stop();
			return;

		case SO_Audio.AUDIO_TYPE.GAMING_MISSILE_SHOT:
			GAME_MISSILE.audio.Stop();
			return;

		case SO_Audio.AUDIO_TYPE.NUMBER_CHANGE:
			UI_NUMBER_CHANGE.audio.Stop();
			break;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Stops the plane swing, which both swing sizes share on WARPLANE_SWING, and the gun sound at
	/// once; other sources keep playing.
	/// </summary>
	public void stopAll()
	{
		stop(AUDIO_TYPE.PLANE_SWING_BIG);
		stop(AUDIO_TYPE.GAMING_BULLET_SHOT_STOP);
	}


	void Update()
	{
		if (isPlaneSwingUpdate) {
			updatePlaneSwing();
		}
	}

	/// <summary>
	/// Sets the volume to the fade's linear point: from 0.2 to 0.8 over 0.5 seconds, 0.25 seconds
	/// in gives 0.25 / 0.5 * 0.6 + 0.2 = 0.5. Once the time is up it sets the end volume and ends
	/// the fade.
	/// </summary>
	public void updatePlaneSwing()
	{
		// While sound is 0.05 or less the fade neither advances nor ends, so Update keeps calling
		// this each frame.
		if (DocFileData.sound > 0.05f) {
			if (Time.time - planeSwingStartTime < planeSwingAllTime) {
				WARPLANE_SWING.audio.volume = (Time.time - planeSwingStartTime) / planeSwingAllTime * (planeSwingEnd - planeSwingStart) + planeSwingStart;
			} else {
				isPlaneSwingUpdate = false;
				WARPLANE_SWING.audio.volume = planeSwingEnd;
				// If the fade ends at an audible level and the source is stopped, the big swing
				// clip is restarted, so fading up after a stop brings the sound back.
				if (planeSwingEnd >= 0.05f && !WARPLANE_SWING.audio.isPlaying) {
					WARPLANE_SWING.audio.clip = planeSwingBig;
					WARPLANE_SWING.audio.Play();
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
}
