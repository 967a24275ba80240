/*
 * Flies a rocket in two phases. shoot places the rocket and gives it a launch velocity made of a
 * small sideways and forward kick, a downward push and the launcher's velocity. For startVelTime
 * seconds velocitySpeedUp holds that launch velocity while fading out the launcher's part. Then
 * getShootAim turns the stored cruise speed toward endExplositionPosition and sets shootAllTime to
 * the expected arrival time. FixedUpdate breaks the rocket 1 s after that time, or explodes it
 * through roquetteShootGoal when checkIsCrossCollider reports a hit. A null baseAI marks a player
 * rocket, whose damage comes from the weapon; otherwise damage comes from the AI's data.
 */
using UnityEngine;

public class Roquette : Armament
{
    /// <summary>
    /// Cruise velocity: its magnitude comes from velDirection in shoot, and getShootAim points it
    /// at the target.
    /// </summary>
    private Vector3 dirVel;
    /// <summary>
    /// Launch direction built in shoot, scaled by startVelScale while the launch phase lasts.
    /// </summary>
    private Vector3 dirVelBefore;
    /// <summary>
    /// Speed subtracted along the plane's up axis during the launch phase.
    /// </summary>
    private float downVelScale = 50;
    private float startVelScale = 0.02f;
    private float startVelTime = 0.25f;
    private Vector3 planeVel;
    /// <summary>
    /// False during the launch phase; once it is true the velocity is held at dirVel.
    /// </summary>
    private bool isGetShootTarget;
    public Roquette()
    {
    }

    void FixedUpdate()
    {
        // isDamage stops all updates once the rocket has exploded or been broken.
        if (!isDamage)
        {
            // Until getShootAim runs, shootAllTime is 100, so the timeout is 101 s after launch.
            if (Time.time - shootStartTime >= shootAllTime + 1f)
            {
                commonBreakArmament();
                isDamage = true;
            }
            else
            {
                velocitySpeedUp();
            }
            if (baseAI != null)
            {
                // Rockets fired by an AI test for hits only in the last 12 fixed steps before
                // expected arrival; inside FixedUpdate, Time.deltaTime is the fixed step. Example:
                // shootAllTime 2 s with a 0.02 s step starts testing at 1.76 s. Player rockets
                // test on every step.
                if (Time.time - shootStartTime >= shootAllTime - 12f * Time.deltaTime)
                {
                    if (checkIsCrossCollider(armamentRigidbody.velocity))
                    {
                        roquetteShootGoal();
                    }
                }
            }
            else
            {
                if (checkIsCrossCollider(armamentRigidbody.velocity))
                {
                    roquetteShootGoal();
                }
            }
            updateTrailShine();
            updateParticle();
            updateState();
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Keeps the current speed but aims it at the end point. shootAllTime counts from
    /// shootStartTime, so startVelTime is added. Example: 600 units at 300 units/s gives 2 + 0.25 =
    /// 2.25 s.
    /// </summary>
    public void getShootAim()
    {
        isGetShootTarget = true;
        Vector3 position = armamentRigidbody.transform.position;
        Vector3 distance = endExplositionPosition - position;
        dirVel = distance.normalized * dirVel.magnitude;
        distance = endExplositionPosition - position;
        shootAllTime = distance.magnitude / dirVel.magnitude + startVelTime;
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Adds a gravity-free, interpolated Rigidbody, stores the controller, and leaves the object
    /// inactive until it is fired.
    /// </summary>
    public override void init(SO_Controler controler)
    {
        armamentType = Armament.TYPE.rocket;
        armamentRigidbody = gameObject.AddComponent<Rigidbody>();
        armamentRigidbody.useGravity = false;
        armamentRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
        this.controler = controler;
        gameObject.SetActiveRecursively(false);
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// isDamage is set first so FixedUpdate stops driving the rocket.
    /// </summary>
    public void roquetteShootGoal()
    {
        isDamage = true;
        // For a player rocket the weapon damage is split across freCount shots, so damage 300 with
        // freCount 3 deals 100 per rocket.
        if (baseAI == null)
        {
            controler.pool.startRocketEffect(true, endExplositionPosition, shootTarget.transform.parent, shootNormal, this);
            explosion(so_Armament.weaponProperty.damage / so_Armament.weaponProperty.freCount, so_Armament.weaponProperty.explosionRange);
        }
        else
        {
            controler.pool.startRocketEffect(false, endExplositionPosition, shootTarget.transform.parent, shootNormal, this);
            // Boss AIs use the damage and range of their current weapon at detailWeaponIndex.
            if (baseAI.AIData.isBoss)
            {
                explosion(baseAI.AIData.attackCount[baseAI.AIData.detailWeaponIndex], baseAI.AIData.weaponDetail[baseAI.AIData.detailWeaponIndex].attackRange);
            }
            else
            {
                explosion(baseAI.AIData.attack, baseAI.AIData.attackRange);
            }
        }
        commonBreakArmament();
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public override void shoot(Vector3 velDirection, Vector3 startPosition, Vector3 endPosition, Vector3 cureentVel, Base_AI baseAI, SO_Weapon ct_Weapon, bool isAiShotAI,bool isLeftShot, int count)
    {
        this.isAiShotAI = isAiShotAI;
        this.baseAI = baseAI;

        so_Armament = ct_Weapon;
        armamentVel = velDirection;
        commonBuildArmament();
        dirVel = velDirection;
        // Maps the plane's goal up/down angle linearly onto a forward factor: -16 gives 5, and 20
        // gives 13.
        float forwardScale = (controler.so_plane.planeSelfRotateAngleGoal_UpDown + 16) / 36 * 8 + 5;
        float widthScale = 2.5f;
        // A single-rocket shot is pushed sideways more than a volley, with a factor of 8 instead
        // of 2.5.
        if (count == 1)
        {
            widthScale = 8;
        }
        // Left shots are pushed along the plane's right axis and other shots along its negative
        // right axis.
        if (isLeftShot)
        {
            dirVelBefore = controler.so_plane.planeUpStroy.transform.right * velDirection.magnitude * widthScale + controler.so_plane.planeUpStroy.transform.forward * velDirection.magnitude * forwardScale;
        }
        else
        {
            dirVelBefore = -controler.so_plane.planeUpStroy.transform.right * velDirection.magnitude * widthScale + controler.so_plane.planeUpStroy.transform.forward * velDirection.magnitude * forwardScale;            
        }
        endExplositionPosition = endPosition;

        planeVel = cureentVel;
        transform.rotation = Quaternion.LookRotation(dirVel);
        transform.position = startPosition;
        // Launch velocity = dirVelBefore*0.02, minus 50 along the plane's up axis, plus the
        // velocity passed in as cureentVel.
        armamentRigidbody.velocity = dirVelBefore * startVelScale - (controler.so_plane.planeUpStroy.transform.up) * downVelScale + planeVel;
        armamentRigidbody.angularVelocity = Vector3.zero;
        // shootAllTime stays 100 until getShootAim sets the real arrival time when the launch
        // phase ends.
        shootAllTime = 100;
        shootStartTime = Time.time;
        isDamage = false;
        isGetShootTarget = false;

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Runs every physics step until the rocket explodes or is broken.
    /// </summary>
    public void velocitySpeedUp()
    {
        if (!isGetShootTarget)
        {
            if (Time.time - shootStartTime <= startVelTime)
            {
                // The Lerp factor is the elapsed time in seconds, so at the end of the 0.25 s
                // phase 75% of the plane velocity is still carried.
                Vector3 changeVelPlane = Vector3.Lerp(planeVel, Vector3.zero, Time.time - shootStartTime);
                armamentRigidbody.velocity = dirVelBefore * startVelScale - (controler.so_plane.planeUpStroy.transform.up) * downVelScale + changeVelPlane;
            }
            else
            {
                getShootAim();
            }
        }
        else
        {
            // After aiming, the velocity is reapplied every step, so any physics push on the
            // rocket is overwritten.
            armamentRigidbody.velocity = dirVel;
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

}
