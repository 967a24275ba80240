/*
 * The missile. It flies from startPosition to its aim point in shootAllTime. With isAIBlend the
 * path bows sideways (most at mid-flight, none at either end), so a salvo fans out and closes in
 * again on the aim point.
 */
using UnityEngine;

public class Dejectile : Armament
{
    // 侧向弯曲的最大偏移
    private const float BLEND_WIDTH = 30f;
    private Vector3 blendOffset;

    public override void init(SO_Controler controler)
    {
        armamentType = Armament.TYPE.missile;
        base.init(controler);
    }

    public override void shoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, bool isShootGoal, Base_AI baseAI, SO_Weapon ct_Weapon, bool isAiShotAI, bool isAIBlend)
    {
        shoot(vel, startPosition, endPosition, isShootGoal, baseAI, ct_Weapon, isAiShotAI);
        blendOffset = Vector3.zero;
        if (isAIBlend)
        {
            blendOffset = transform.right * Random.Range(-BLEND_WIDTH, BLEND_WIDTH);
        }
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
            float percent = time < shootAllTime ? time / shootAllTime : 1f;
            transform.position = startPosition + time * armamentVel + blendOffset * Mathf.Sin(percent * Mathf.PI);
            if ((baseAI == null || time >= shootAllTime - 12f * Time.deltaTime) && checkIsCrossCollider(armamentVel))
            {
                dejectileShootGoal();
                return;
            }
            updateTrailShine();
            updateParticle();
        }
    }

    public void dejectileShootGoal()
    {
        isDamage = true;
        controler.pool.startMissileEffect(baseAI == null, endExplositionPosition, shootTarget.transform.parent, shootNormal, this);
        explosion(getDamage(), getRange());
        commonBreakArmament();
    }
}
