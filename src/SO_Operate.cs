/*
 * Converts device tilt into smoothed pitch and roll that drive SO_Plane.titlPlane and
 * SO_Camera.titlMoveCamera. Outside the editor, Update calls titl every frame once the game starts
 * and reads Input.acceleration. In the editor, OnGUI substitutes arrow keys that nudge gravityX
 * and gravityY. Both paths clamp the values to the tilt ranges, damp roll and pitch while SO_Aim
 * reports stability, and pass each value through GravityList. They keep the old target when the
 * change is below ALLOW_TITL_DIFF, then lerp oldX and oldY toward the targets. init sets the pitch
 * range, centres the state and the camera, and primes GravityList.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class SO_Operate : MonoBehaviour
{
	public enum State
	{
		quick,
		slow,
		common
	}

	public const float TITL_LEFT_RIGHT_BOUNDS = 0.01f;

	/// <summary>
	/// Roll is clamped to the range -0.4 to 0.4.
	/// </summary>
	public const float TITL_LEFT_RIGHT_MAX = 0.4f;

	public const float TITL_LEFT_RIGHT_MIDDLE = 0.1f;

	public const float TITL_LEFT_RIGHT_MIN = -0.4f;

	public GravityList gravityList;

	[FormerlySerializedAs("ct_camera")]
	public SO_Camera so_camera;

	[FormerlySerializedAs("ct_plane")]
	public SO_Plane so_plane;

	[FormerlySerializedAs("ct_aim")]
	public SO_Aim so_aim;

	[FormerlySerializedAs("nguiPlay")]
	public UI_Play uiPlay;

	public AnimationCurve quickCurve;

	public AnimationCurve slowCurve;

	public AnimationCurve commonCurve;

	public AnimationCurve stabilityCurveX;

	public AnimationCurve stabilityCurveY;

	[FormerlySerializedAs("gravityList")]
	public SO_Operate.State warplaneSpeedState;

	/// <summary>
	/// This starts from the static default of -0.3; init replaces it with the middle value for the
	/// current balance level.
	/// </summary>
	public float gravityX = SO_Operate.TITL_UP_DOWN_MIDDLE;

	public float gravityY;

	/// <summary>
	/// oldX and oldY hold the smoothed pitch and roll that are passed to the plane and the camera
	/// on every update.
	/// </summary>
	public float oldX = SO_Operate.TITL_UP_DOWN_MIDDLE;

	public float oldY;

	/// <summary>
	/// x and y are the last accepted targets; a new value replaces them only when it differs by at
	/// least ALLOW_TITL_DIFF.
	/// </summary>
	public float x;

	public float y;

	public float lerpX;

	public float lerpY;

	public float lerpStartTimeY;

	public bool isBalance = true;

	/// <summary>
	/// This records whether a pitch reference is latched; tarInXDirData holds the pitch captured
	/// when pitch stability began, and offsets from it are damped.
	/// </summary>
	public bool isTarInXDir;

	public float tarInXDirData;

	/// <summary>
	/// With the default of 0, any change passes the &gt;= test, so every new value is accepted.
	/// </summary>
	public static float ALLOW_TITL_DIFF;

	public static float TITL_UP_DOWN_BOUNDS;

	/// <summary>
	/// These statics are shared by every instance and are rewritten by balanceDataSetting; MAX is
	/// the less negative pitch bound and MIN the more negative one.
	/// </summary>
	public static float TITL_UP_DOWN_MAX = -0.6f;

	public static float TITL_UP_DOWN_MIDDLE = -0.3f;

	public static float TITL_UP_DOWN_MIN;

	/// <summary>
	/// titlPara is the lerp rate, chosen per call by setTitlPara; deltaTime is a smoothed frame
	/// time that multiplies it.
	/// </summary>
	private float titlPara = 5f;

	private float deltaTime;

	public void balanceDataSetting()
	{
		// Level 0 gives a pitch range of -0.8 to -0.2 centred on -0.5; any other level gives -1 to
		// -0.5 centred on -0.75.
		if (DocFileData.planeBanlanceLevel == 0)
		{
			SO_Operate.TITL_UP_DOWN_MIDDLE = -0.5f;
			SO_Operate.TITL_UP_DOWN_MAX = -0.2f;
			SO_Operate.TITL_UP_DOWN_MIN = -0.8f;
		}
		else
		{
			SO_Operate.TITL_UP_DOWN_MIDDLE = -0.75f;
			SO_Operate.TITL_UP_DOWN_MAX = -0.5f;
			SO_Operate.TITL_UP_DOWN_MIN = -1f;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void init()
	{
		// This must run first so that the updated MIDDLE value is what gets copied into gravity,
		// the camera and oldX below.
		this.balanceDataSetting();
		this.gravityX = SO_Operate.TITL_UP_DOWN_MIDDLE;
		this.gravityY = 0f;
		SO_Camera.instance.titlX = SO_Operate.TITL_UP_DOWN_MIDDLE;
		SO_Camera.instance.lookAtTitlX = SO_Operate.TITL_UP_DOWN_MIDDLE;
		this.oldX = SO_Operate.TITL_UP_DOWN_MIDDLE;
		this.oldY = (this.x = (this.y = 0f));
		this.so_camera.titlMoveCamera(this.oldX, this.oldY);
		this.reset();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	private void OnGUI()
	{
		if (GunshipGameData.isGameStart && GunshipGameData.isEditor)
		{
			// OnGUI can run more than once per frame, so holding a key may move the value by more
			// than 0.004 per frame.
			if (Input.GetKey(KeyCode.UpArrow))
			{
				this.gravityX -= 0.004f;
			}
			else if (Input.GetKey(KeyCode.DownArrow))
			{
				this.gravityX += 0.004f;
			}
			if (this.gravityX >= SO_Operate.TITL_UP_DOWN_MAX)
			{
				this.gravityX = SO_Operate.TITL_UP_DOWN_MAX;
			}
			if (this.gravityX <= SO_Operate.TITL_UP_DOWN_MIN)
			{
				this.gravityX = SO_Operate.TITL_UP_DOWN_MIN;
			}
			if (Input.GetKey(KeyCode.RightArrow))
			{
				this.gravityY -= 0.004f;
			}
			else if (Input.GetKey(KeyCode.LeftArrow))
			{
				this.gravityY += 0.004f;
			}
			if (this.gravityY >= SO_Operate.TITL_LEFT_RIGHT_MAX)
			{
				this.gravityY = SO_Operate.TITL_LEFT_RIGHT_MAX;
			}
			if (this.gravityY <= SO_Operate.TITL_LEFT_RIGHT_MIN)
			{
				this.gravityY = SO_Operate.TITL_LEFT_RIGHT_MIN;
			}
			float pitch = this.gravityX;
			float roll = this.gravityY;
			// The editor path damps roll within plus or minus 0.24, while titl uses plus or minus
			// 0.2.
			if (Mathf.Abs(roll) <= 0.24f && this.so_aim.isInStabilityY)
			{
				roll *= this.stabilityCurveY.Evaluate(this.so_aim.percentStabilityY);
			}
			if (this.isBalance && this.so_aim.isInstabilityX)
			{
				if (!this.isTarInXDir)
				{
					this.isTarInXDir = true;
					this.tarInXDirData = pitch;
				}
				// If pitch latched at -0.5 is now -0.6 and the curve returns 0.5, the offset of
				// -0.1 becomes -0.05, giving a pitch of -0.55.
				float pitchOffset = pitch - this.tarInXDirData;
				pitchOffset *= this.stabilityCurveX.Evaluate(this.so_aim.percentStabilityX);
				pitch = this.tarInXDirData + pitchOffset;
			}
			else
			{
				this.isTarInXDir = false;
			}
			pitch = this.gravityList.addXList(pitch);
			roll = this.gravityList.addYList(roll);
			if (Mathf.Abs(this.x - pitch) >= SO_Operate.ALLOW_TITL_DIFF)
			{
				this.x = pitch;
			}
			if (Mathf.Abs(this.y - roll) >= SO_Operate.ALLOW_TITL_DIFF)
			{
				this.y = roll;
			}
			this.setTitlPara(this.oldX, this.x);
			// Mathf.Lerp clamps t to the range 0 to 1; a rate of 5 with a frame time of 0.016
			// moves oldX 8 percent of the remaining gap.
			this.oldX = Mathf.Lerp(this.oldX, this.x, this.titlPara * this.deltaTime);
			this.setTitlPara(this.oldY, this.y);
			this.oldY = Mathf.Lerp(this.oldY, this.y, this.titlPara * this.deltaTime);
			this.so_plane.titlPlane(this.oldX, this.oldY);
			this.so_camera.titlMoveCamera(this.oldX, this.oldY);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void pauseReset()
	{
		this.balanceDataSetting();
	}

	public void reset()
	{
		// Pushes six neutral samples, the middle pitch and zero roll, into each GravityList series
		// so that smoothing starts from the centre.
		for (int i = 0; i < 6; i++)
		{
			this.gravityList.addXList(SO_Operate.TITL_UP_DOWN_MIDDLE);
			this.gravityList.addYList(0f);
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void setTitlPara(float org, float goal)
	{
		// During the first second after play starts, larger gaps get a slower rate. A gap of 0.05
		// gives 5, a gap of 0.3 gives 1, and a gap of 0.175 gives (0.125/0.25)*4+1 = 3. After the
		// first second the rate is always 5.
		if (Time.time - this.uiPlay.playGameStartTimeValue < 1f)
		{
			float gap = Mathf.Abs(org - goal);
			if (gap < 0.05f)
			{
				this.titlPara = 5f;
			}
			else if (gap > 0.3f)
			{
				this.titlPara = 1f;
			}
			else
			{
				this.titlPara = (0.3f - gap) / 0.25f * 4f + 1f;
			}
		}
		else
		{
			this.titlPara = 5f;
		}
		// Eases deltaTime toward the frame time by 5*fixedDeltaTime each call, which is 0.1 at
		// Unity's default fixed step of 0.02. The method is called twice per update, so the easing
		// also runs twice.
		this.deltaTime = Mathf.Lerp(this.deltaTime, Time.deltaTime, 5f * Time.fixedDeltaTime);
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	private void Start()
	{
		this.warplaneSpeedState = SO_Operate.State.slow;
	}

	public void titl()
	{
		if (!GunshipGameData.isEditor)
		{
			// The acceleration y axis becomes pitch and the negated x axis becomes roll. For
			// example, y = -0.1 at balance level 0 is clamped to -0.2.
			Vector3 acceleration = Input.acceleration;
			float pitch = acceleration.y;
			float roll = -acceleration.x;
			if (pitch >= SO_Operate.TITL_UP_DOWN_MAX)
			{
				pitch = SO_Operate.TITL_UP_DOWN_MAX;
			}
			if (pitch <= SO_Operate.TITL_UP_DOWN_MIN)
			{
				pitch = SO_Operate.TITL_UP_DOWN_MIN;
			}
			if (roll >= SO_Operate.TITL_LEFT_RIGHT_MAX)
			{
				roll = SO_Operate.TITL_LEFT_RIGHT_MAX;
			}
			if (roll <= SO_Operate.TITL_LEFT_RIGHT_MIN)
			{
				roll = SO_Operate.TITL_LEFT_RIGHT_MIN;
			}
			if (Mathf.Abs(roll) <= 0.2f && this.so_aim.isInStabilityY)
			{
				roll *= this.stabilityCurveY.Evaluate(this.so_aim.percentStabilityY);
			}
			if (this.isBalance && this.so_aim.isInstabilityX)
			{
				if (!this.isTarInXDir)
				{
					this.isTarInXDir = true;
					this.tarInXDirData = pitch;
				}
				float pitchOffset = pitch - this.tarInXDirData;
				pitchOffset *= this.stabilityCurveX.Evaluate(this.so_aim.percentStabilityX);
				pitch = this.tarInXDirData + pitchOffset;
			}
			else
			{
				this.isTarInXDir = false;
			}
			pitch = this.gravityList.addXList(pitch);
			roll = this.gravityList.addYList(roll);
			if (Mathf.Abs(this.x - pitch) >= SO_Operate.ALLOW_TITL_DIFF)
			{
				this.x = pitch;
			}
			if (Mathf.Abs(this.y - roll) >= SO_Operate.ALLOW_TITL_DIFF)
			{
				this.y = roll;
			}
			this.setTitlPara(this.oldX, this.x);
			this.oldX = Mathf.Lerp(this.oldX, this.x, this.titlPara * this.deltaTime);
			this.setTitlPara(this.oldY, this.y);
			this.oldY = Mathf.Lerp(this.oldY, this.y, this.titlPara * this.deltaTime);
			this.so_plane.titlPlane(this.oldX, this.oldY);
			this.so_camera.titlMoveCamera(this.oldX, this.oldY);
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	private void Update()
	{
		if (GunshipGameData.isGameStart)
		{
			this.titl();
		}
	}
}
