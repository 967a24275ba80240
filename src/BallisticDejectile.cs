/*
 * Projectile that flies in a straight line at constant velocity from its start point. shoot
 * records the shooter, weapon and velocity and works out the flight time as distance over speed.
 * FixedUpdate places it by elapsed time, keeps it aimed along its velocity and tests for hits. A
 * hit calls ballisticShootGoal, which spawns the impact effect and deals damage; with no hit the
 * projectile breaks one second after its expected arrival.
 */
using UnityEngine;

public class BallisticDejectile : Armament 
{
    public override void init(SO_Controler controler)
    {
        armamentType = Armament.TYPE.ballisticMissile;

        this.controler = controler;
        gameObject.SetActiveRecursively(false);
    }

    public override void shoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, 
        bool isShootSth, Base_AI baseAI, SO_Weapon ct_Weapon, bool isAiShotAI)
    {
        this.isAiShotAI = isAiShotAI;

        this.baseAI = baseAI;

        so_Armament = ct_Weapon;

        this.isShootSth = isShootSth;

        commonBuildArmament();

        armamentVel = vel;
        this.startPosition = startPosition;
        transform.position = startPosition;
        Vector3 aimPosition = endPosition - startPosition;
        // Example: 300 units to cover at speed 100 gives shootAllTime 3 s, so a shot that hits
        // nothing is removed at 4 s.
        shootAllTime = aimPosition.magnitude / vel.magnitude;
        shootStartTime = Time.time;

        isDamage = false;
        correctMissile();

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void correctMissile()
    {
        commonCorrectArmamentRotatioin(armamentVel);
    }

    void FixedUpdate ()
    {
        if (!isDamage)
        {
            if (Time.time - shootStartTime >= shootAllTime + 1)
            {
                commonBreakArmament();
                isDamage = true;
            }
            else
            {
                correctMissile();
            }

            // Position depends only on elapsed time, so it is the same whatever the step rate: 1.5
            // s at velocity (0, 0, 100) puts it 150 units along z.
            transform.position = startPosition + (Time.time - shootStartTime) * armamentVel;
            // For an AI shooter hits are tested only from 12 frames before the expected arrival
            // onward; with no AI shooter every step is tested.
            if (!isDamage && baseAI != null && Time.time - shootStartTime >= shootAllTime - 12 * Time.deltaTime)
            {
                if (checkIsCrossCollider(armamentVel))
                {
                    ballisticShootGoal();
                }
            }
            else if (!isDamage && baseAI == null && checkIsCrossCollider(armamentVel))
            {
                ballisticShootGoal();
            }

            updateTrailShine();

            updateParticle();
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void ballisticShootGoal()
    {
        isDamage = true;
        // With no AI shooter the weapon's damage is split by freCount; AI shots use the AI's
        // attack and range, or for a boss the attack count and attack range of its selected detail
        // weapon.
        if (baseAI == null)
        {
            controler.pool.startBallisticEffect(true, endExplositionPosition, shootTarget.transform.parent, shootNormal, this);
            explosion(so_Armament.weaponProperty.damage/ so_Armament.weaponProperty.freCount,
                so_Armament.weaponProperty.explosionRange);
        }
        else
        {
            controler.pool.startBallisticEffect(false, endExplositionPosition, shootTarget.transform.parent, shootNormal, this);
            if (baseAI.AIData.isBoss)
            {
                explosion(baseAI.AIData.attackCount[baseAI.AIData.detailWeaponIndex], 
                    baseAI.AIData.weaponDetail[baseAI.AIData.detailWeaponIndex].attackRange);
            }
            else
            {
                explosion(baseAI.AIData.attack, baseAI.AIData.attackRange);
            }
        }

        commonBreakArmament();

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
