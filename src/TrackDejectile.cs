/*
 * The tracking missile. While it has a goal it turns toward the goal's position plus diff (the aim
 * point's offset on the goal), keeping its speed, and its arrival time follows the goal. A shot at
 * the ground flies at its end point; a shot at nothing flies straight on. It breaks itself after
 * twice its first expected flight time plus 1 s.
 */
using UnityEngine;

public class TrackDejectile : Armament
{
    // 转向快慢：每秒把方向向目标插值的比例
    private const float TRACK_TURN = 4f;
    private GameObject target;
    private Vector3 diff;
    private Vector3 aimPosition;
    private float speed;
    private float trackAllTime;

    public override void init(SO_Controler controler)
    {
        armamentType = Armament.TYPE.targetMissile;
        base.init(controler);
    }

    public override void shoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, Vector3 diff, GameObject target, bool isShootGoal, bool isShootGround, Base_AI baseAI, SO_Weapon ct_Weapon, bool isAiShotAI)
    {
        shoot(vel, startPosition, endPosition, isShootGoal || isShootGround, baseAI, ct_Weapon, isAiShotAI);
        this.target = isShootGoal ? target : null;
        this.diff = diff;
        aimPosition = endPosition;
        speed = vel.magnitude;
        trackAllTime = shootAllTime * 2f + 1f;
    }

    void FixedUpdate()
    {
        if (!isDamage)
        {
            float time = Time.time - shootStartTime;
            if (time >= trackAllTime)
            {
                commonBreakArmament();
                return;
            }
            if (isShootSth)
            {
                if (target != null && target.active)
                {
                    aimPosition = target.transform.position + diff;
                }
                Vector3 toAim = aimPosition - transform.position;
                armamentVel = Vector3.Lerp(armamentVel.normalized, toAim.normalized, TRACK_TURN * Time.deltaTime).normalized * speed;
                shootAllTime = time + toAim.magnitude / speed;
                commonCorrectArmamentRotatioin(armamentVel);
            }
            if (checkIsCrossCollider(armamentVel))
            {
                trackShootGoal();
                return;
            }
            transform.position += armamentVel * Time.deltaTime;
            updateTrailShine();
            updateParticle();
        }
    }

    public void trackShootGoal()
    {
        isDamage = true;
        controler.pool.startTrackMissileEffect(baseAI == null, endExplositionPosition, shootTarget.transform.parent, shootNormal, this);
        explosion(getDamage(), getRange());
        commonBreakArmament();
    }
}
