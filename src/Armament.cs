/*
 * Base of every projectile that SO_Pool hands out (Pill, Dejectile, BallisticDejectile,
 * TrackDejectile, Roquette). A projectile flies in code, not by physics: checkIsCrossCollider tests
 * the path of one step against the ground heights, the water, the units, the buildings and the
 * player's plane, and explosion hurts what lies within range of the hit point. A null baseAI marks
 * a player shot, whose damage comes from the weapon; otherwise damage comes from the AI's data.
 */
using System.Collections.Generic;
using UnityEngine;

public class Armament : MonoBehaviour
{
    /// <summary>
    /// The first five follow the weapon tables and SO_Pool's WEAPON_* order (id 1xx bullet, 2xx
    /// missile, 3xx ballistic, 4xx target, 5xx rocket). gatling (the menu), cannon (the plane's gun
    /// barrels) and NoGod (a bullet hitting the plane: small shake only) name the bullet too.
    /// </summary>
    public enum TYPE { bullet, missile, ballisticMissile, targetMissile, rocket, gatling = bullet, cannon = bullet, NoGod = bullet }
    /// <summary>
    /// What the last hit met: gold is a hard target (unit or building), plane the player's plane.
    /// </summary>
    public enum HIT_TYPE { ground, water, gold, plane }

    // 击中检测半径
    private const float PLANE_RADIUS = 12f;
    private const float STAGE_RADIUS = 12f;

    public TYPE armamentType;
    public HIT_TYPE hitType;
    public SO_Controler controler;
    public SO_Weapon so_Armament;
    public Base_AI baseAI;
    public bool isAiShotAI;
    public bool isShootSth;
    public bool isDamage;
    public Vector3 armamentVel;
    public Vector3 startPosition;
    public float shootAllTime;
    public float shootStartTime;
    public Vector3 endExplositionPosition;
    public GameObject shootTarget;
    public Vector3 shootNormal;
    public Rigidbody armamentRigidbody;
    /// <summary>
    /// The model taken from SO_Pool.getPartObj while the projectile flies.
    /// </summary>
    public GameObject armamentPart;
    private TrailRenderer trail;
    private ParticleSystem shotBack;
    private bool isParticlePlay;

    private static GameObject waterMap;
    private static Transform water;

    public virtual void init(SO_Controler controler)
    {
        this.controler = controler;
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Straight flight from startPosition along vel, arriving at endPosition after shootAllTime.
    /// The other overloads fall back on it; each projectile overrides its own.
    /// </summary>
    public virtual void shoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, bool isShootSth, Base_AI baseAI, SO_Weapon ct_Weapon, bool isAiShotAI)
    {
        this.isAiShotAI = isAiShotAI;
        this.baseAI = baseAI;
        so_Armament = ct_Weapon;
        this.isShootSth = isShootSth;
        commonBuildArmament();
        armamentVel = vel;
        this.startPosition = startPosition;
        transform.position = startPosition;
        shootAllTime = (endPosition - startPosition).magnitude / vel.magnitude;
        shootStartTime = Time.time;
        isDamage = false;
        commonCorrectArmamentRotatioin(vel);
    }

    public virtual void shoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, bool isShootGoal, Base_AI baseAI, SO_Weapon ct_Weapon, bool isAiShotAI, bool isAIBlend)
    {
        shoot(vel, startPosition, endPosition, isShootGoal, baseAI, ct_Weapon, isAiShotAI);
    }

    public virtual void shoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, Vector3 diff, GameObject target, bool isShootGoal, bool isShootGround, Base_AI baseAI, SO_Weapon ct_Weapon, bool isAiShotAI)
    {
        shoot(vel, startPosition, endPosition, isShootGoal || isShootGround, baseAI, ct_Weapon, isAiShotAI);
    }

    public virtual void shoot(Vector3 vel, Vector3 startPosition, Vector3 endPosition, Vector3 currentVel, Base_AI baseAI, SO_Weapon ct_Weapon, bool isAiShotAI, bool isLeftShot, int count)
    {
        shoot(vel, startPosition, endPosition, true, baseAI, ct_Weapon, isAiShotAI);
    }

    /// <summary>
    /// Called by SO_Pool.reset: a projectile still in flight goes back to its pool.
    /// </summary>
    public void reset()
    {
        commonBreakArmament();
    }

    /// <summary>
    /// Takes a model for this type and side from the pool and carries it. A projectile handed out
    /// again while still flying gives its old model back first.
    /// </summary>
    public void commonBuildArmament()
    {
        releasePart();
        // A rocket always flies at its aim point (Roquette.getShootAim).
        if (armamentType == TYPE.rocket)
        {
            isShootSth = true;
        }
        armamentPart = controler.pool.getPartObj(armamentType, baseAI != null);
        armamentPart.transform.parent = transform;
        armamentPart.transform.localPosition = Vector3.zero;
        armamentPart.transform.localRotation = Quaternion.identity;
        // 拖尾和尾烟在离开枪口后才打开，免得从上次消失的地方拉出一条
        trail = armamentPart.GetComponent<TrailRenderer>();
        if (trail != null)
        {
            trail.enabled = false;
        }
        shotBack = null;
        for (int i = 0; i < armamentPart.transform.childCount; i++)
        {
            if (armamentPart.transform.GetChild(i).name.ToLower().Contains("shotback"))
            {
                shotBack = armamentPart.transform.GetChild(i).particleSystem;
            }
        }
        if (shotBack != null)
        {
            shotBack.Stop();
        }
        isParticlePlay = false;
    }

    /// <summary>
    /// Ends the flight: the model and the projectile go back to their pools (inactive).
    /// </summary>
    public void commonBreakArmament()
    {
        isDamage = true;
        releasePart();
        gameObject.SetActiveRecursively(false);
    }

    private void releasePart()
    {
        if (armamentPart != null)
        {
            armamentPart.transform.parent = controler.pool.armamentPartParent;
            armamentPart.SetActiveRecursively(false);
            armamentPart = null;
        }
    }

    public void commonCorrectArmamentRotatioin(Vector3 vel)
    {
        if (vel != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(vel);
        }
    }

    public void updateTrailShine()
    {
        if (trail != null && !trail.enabled && Time.time > shootStartTime)
        {
            trail.enabled = true;
        }
    }

    public void updateParticle()
    {
        if (shotBack != null && !isParticlePlay && Time.time > shootStartTime)
        {
            shotBack.Play();
            isParticlePlay = true;
        }
    }

    /// <summary>
    /// For a Rigidbody-driven projectile: keeps armamentVel and the facing on its velocity.
    /// </summary>
    public void updateState()
    {
        if (armamentRigidbody != null)
        {
            armamentVel = armamentRigidbody.velocity;
        }
        commonCorrectArmamentRotatioin(armamentVel);
    }

    /// <summary>
    /// Tests the path of this step (from the position along velocity for one step). The nearest
    /// of these counts: arriving at the aim point (shootAllTime), the ground height, the water
    /// level, an enemy unit, a building (player shots), the player's plane (enemy shots at it).
    /// On a hit it sets endExplositionPosition, shootTarget, shootNormal and hitType.
    /// </summary>
    public bool checkIsCrossCollider(Vector3 velocity)
    {
        Vector3 from = transform.position;
        Vector3 step = velocity * Time.deltaTime;
        Vector3 to = from + step;
        // 本步中击中处的比例，大于 1 为本步没有击中
        float hit = 2f;
        GameObject target = null;
        HIT_TYPE type = HIT_TYPE.ground;
        Vector3 center = Vector3.zero;

        float elapsed = Time.time - shootStartTime;
        if (isShootSth && elapsed + Time.deltaTime >= shootAllTime)
        {
            hit = shootAllTime > elapsed ? (shootAllTime - elapsed) / Time.deltaTime : 0f;
            target = getGroundTarget();
        }
        SO_HeightManager heightManager = controler.so_scene.heightManager;
        float height = heightManager.getHeightPosition(to);
        if (height != SO_HeightManager.notInReach && to.y <= height)
        {
            float fromHeight = heightManager.getHeightPosition(from);
            float f = 0f;
            if (fromHeight != SO_HeightManager.notInReach && from.y > fromHeight)
            {
                f = (from.y - fromHeight) / (from.y - fromHeight + height - to.y);
            }
            if (f < hit)
            {
                hit = f;
                target = getGroundTarget();
            }
        }
        Transform waterTran = getWater();
        if (waterTran != null && from.y > waterTran.position.y && to.y <= waterTran.position.y)
        {
            float f = (from.y - waterTran.position.y) / (from.y - to.y);
            if (f <= hit)
            {
                hit = f;
                target = waterTran.gameObject;
                type = HIT_TYPE.water;
            }
        }
        AI_ArrayList list = controler.hostileAI.baseAIList;
        for (int i = 0; i < list.Count; i++)
        {
            if (checkIsEnemy(list[i]))
            {
                float f = crossSphere(from, step, list[i].transform.position, getRadius(list[i].showType));
                if (f < hit)
                {
                    hit = f;
                    target = list[i].gameObject;
                    type = HIT_TYPE.gold;
                    center = list[i].transform.position;
                }
            }
        }
        if (baseAI == null)
        {
            List<Stage_AI> stages = controler.so_scene.stageAIList;
            for (int i = 0; i < stages.Count; i++)
            {
                if (stages[i] != null && !stages[i].isDie)
                {
                    float f = crossSphere(from, step, stages[i].transform.position, STAGE_RADIUS);
                    if (f < hit)
                    {
                        hit = f;
                        target = stages[i].gameObject;
                        type = HIT_TYPE.gold;
                        center = stages[i].transform.position;
                    }
                }
            }
        }
        else if (checkCanHurtPlane())
        {
            Vector3 planePos = controler.so_plane.planeSelf.transform.position;
            float f = crossSphere(from, step, planePos, PLANE_RADIUS);
            if (f < hit)
            {
                hit = f;
                target = controler.so_plane.planeSelf;
                type = HIT_TYPE.plane;
                center = planePos;
            }
        }
        if (hit > 1f)
        {
            return false;
        }
        endExplositionPosition = from + step * hit;
        shootTarget = target;
        hitType = type;
        shootNormal = Vector3.up;
        if (type == HIT_TYPE.gold || type == HIT_TYPE.plane)
        {
            shootNormal = (endExplositionPosition - center).normalized;
        }
        return true;
    }

    /// <summary>
    /// Hurts every enemy unit within range of the hit point and the one hit; a player shot also
    /// hurts the buildings, an enemy shot at the plane the player's plane. Full damage, no falloff.
    /// </summary>
    public void explosion(float damage, float range)
    {
        float rangeSqr = range * range;
        AI_ArrayList list = controler.hostileAI.baseAIList;
        for (int i = 0; i < list.Count; i++)
        {
            Base_AI ai = list[i];
            if (checkIsEnemy(ai) && (ai.gameObject == shootTarget || Vector3.SqrMagnitude(ai.transform.position - endExplositionPosition) <= rangeSqr))
            {
                ai.explosion(damage, baseAI == null);
            }
        }
        if (baseAI == null)
        {
            List<Stage_AI> stages = controler.so_scene.stageAIList;
            for (int i = 0; i < stages.Count; i++)
            {
                if (stages[i] != null && (stages[i].gameObject == shootTarget || Vector3.SqrMagnitude(stages[i].transform.position - endExplositionPosition) <= rangeSqr))
                {
                    stages[i].explosion(damage);
                }
            }
        }
        else if (checkCanHurtPlane() && (hitType == HIT_TYPE.plane || Vector3.SqrMagnitude(controler.so_plane.planeSelf.transform.position - endExplositionPosition) <= rangeSqr))
        {
            controler.so_plane.reduceHealth(armamentType, damage, armamentVel);
        }
    }

    /// <summary>
    /// Damage of one projectile. A player's bullet or missile weapon states damage per second (the
    /// menu shows DPS), so one projectile carries damage * intervalTime / freCount; the others state
    /// it per salvo, split over freCount. Bosses use their current weapon detail.
    /// </summary>
    public float getDamage()
    {
        if (baseAI == null)
        {
            var property = so_Armament.weaponProperty;
            if (armamentType == TYPE.bullet || armamentType == TYPE.missile)
            {
                return property.damage * property.intervalTime / property.freCount;
            }
            return (float)property.damage / property.freCount;
        }
        if (baseAI.AIData.isBoss)
        {
            return baseAI.AIData.attackCount[baseAI.AIData.detailWeaponIndex];
        }
        return baseAI.AIData.attack;
    }

    public float getRange()
    {
        if (baseAI == null)
        {
            return so_Armament.weaponProperty.explosionRange;
        }
        if (baseAI.AIData.isBoss)
        {
            return baseAI.AIData.weaponDetail[baseAI.AIData.detailWeaponIndex].attackRange;
        }
        return baseAI.AIData.attackRange;
    }

    /// <summary>
    /// The player and friendly units are one side, hostile units the other.
    /// </summary>
    public bool checkIsFriendShot()
    {
        return baseAI == null || baseAI.grounp_AI.isFriend;
    }

    /// <summary>
    /// A live unit of the other side. Units and stages may be destroyed (SO_Pool.reset,
    /// SO_Scene.reset) while the lists still hold them, hence the null tests.
    /// </summary>
    public bool checkIsEnemy(Base_AI ai)
    {
        return ai != null && ai.gameObject.active && !ai.isDied && ai.grounp_AI != null && ai.grounp_AI.isFriend != checkIsFriendShot();
    }

    /// <summary>
    /// A hostile shot aimed at the player (not at another unit).
    /// </summary>
    public bool checkCanHurtPlane()
    {
        return !isAiShotAI && !checkIsFriendShot();
    }

    /// <summary>
    /// Ground hits name the level object (SO_Scene.levelGo); with no level, the projectile itself.
    /// </summary>
    private GameObject getGroundTarget()
    {
        GameObject level = controler.so_scene.levelGo;
        return level != null ? level : gameObject;
    }

    /// <summary>
    /// The map's water: its first transform whose name contains "river" (as SO_Scene.getWater),
    /// looked up once per map.
    /// </summary>
    private Transform getWater()
    {
        GameObject map = controler.so_scene.mapParentGo;
        if (map != waterMap)
        {
            waterMap = map;
            water = null;
            if (map != null)
            {
                foreach (Transform tran in map.GetComponentsInChildren<Transform>())
                {
                    if (tran.name.ToLower().Contains("river"))
                    {
                        water = tran;
                        break;
                    }
                }
            }
        }
        return water;
    }

    private static float getRadius(Base_AI.SHOW_TYPE type)
    {
        switch (type)
        {
            case Base_AI.SHOW_TYPE.person:
                return 4f;
            case Base_AI.SHOW_TYPE.tank:
                return 8f;
            case Base_AI.SHOW_TYPE.plane:
                return 10f;
            case Base_AI.SHOW_TYPE.ship:
                return 25f;
        }
        return STAGE_RADIUS;
    }

    /// <summary>
    /// Where along step (0..1) the path from "from" enters the sphere; above 1 when it does not
    /// within this step, 0 when it starts inside.
    /// </summary>
    private static float crossSphere(Vector3 from, Vector3 step, Vector3 center, float radius)
    {
        Vector3 m = from - center;
        float c = Vector3.SqrMagnitude(m) - radius * radius;
        if (c <= 0f)
        {
            return 0f;
        }
        float b = m.x * step.x + m.y * step.y + m.z * step.z;
        float a = Vector3.SqrMagnitude(step);
        float d = b * b - a * c;
        if (b >= 0f || d < 0f)
        {
            return 2f;
        }
        return (-b - Mathf.Sqrt(d)) / a;
    }
}
