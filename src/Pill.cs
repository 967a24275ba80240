/*
 * The bullet. It flies straight from the muzzle, its position taken from the elapsed time as
 * BallisticDejectile's is, and plays the bullet impact where checkIsCrossCollider finds a hit. A
 * bullet that hits nothing breaks itself 1 s past its expected flight time.
 */
using UnityEngine;

public class Pill : Armament
{
    public override void init(SO_Controler controler)
    {
        armamentType = Armament.TYPE.bullet;
        base.init(controler);
    }

    void FixedUpdate()
    {
        if (!isDamage)
        {
            float time = Time.time - shootStartTime;
            if (time >= shootAllTime + 1f)
            {
                commonBreakArmament();
                return;
            }
            transform.position = startPosition + time * armamentVel;
            // AI bullets test only in the last 12 steps before arrival, as the AI missiles do.
            if ((baseAI == null || time >= shootAllTime - 12f * Time.deltaTime) && checkIsCrossCollider(armamentVel))
            {
                pillShootGoal();
                return;
            }
            updateTrailShine();
        }
    }

    public void pillShootGoal()
    {
        isDamage = true;
        controler.pool.startBulletEffect(baseAI == null, endExplositionPosition, shootTarget.transform.parent, shootNormal, this);
        explosion(getDamage(), getRange());
        commonBreakArmament();
    }
}
