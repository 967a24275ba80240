/*
 * One hit emitter: SO_Pool makes 50 from armamentImpactObj and uses them in turn. play takes the
 * impact particle for the weapon, the shooter's side and what was hit (the projectile's hitType)
 * from SO_Pool.armamentParticleList, sets it on the hit point facing the normal, plays it with
 * its explosion sound and takes it back LIFE_TIME seconds later. playSmoke does the same for a big
 * missile's launch smoke. A pool left empty (weapon not loaded, no water) plays nothing.
 */
using UnityEngine;

public class ArmamentImpact : MonoBehaviour
{
    public const float LIFE_TIME = 2f;
    public GameObject playObj;
    private float playStartTime;

    public void play(bool isSelfShot, Vector3 position, Transform shotTran, Armament weapon)
    {
        play(isSelfShot, position, shotTran, weapon, Vector3.up);
    }

    public void play(bool isSelfShot, Vector3 position, Transform shotTran, Armament weapon, Vector3 normal)
    {
        Armament.TYPE type = weapon.armamentType;
        Armament.HIT_TYPE hit = weapon.hitType;
        bool isBullet = type == Armament.TYPE.bullet;
        int index;
        SO_Audio.AUDIO_TYPE audio;
        if (isBullet)
        {
            audio = SO_Audio.AUDIO_TYPE.GAMING_BULLET_SELF_EXPLOSION;
            if (hit == Armament.HIT_TYPE.ground)
            {
                index = isSelfShot ? SO_Pool.BULLET_GROUND : SO_Pool.BULLET_AI_GROUND;
            }
            else
            {
                index = isSelfShot ? SO_Pool.BULLET_GOLD : SO_Pool.BULLET_AI_GOLD;
            }
        }
        else if (type == Armament.TYPE.missile)
        {
            audio = SO_Audio.AUDIO_TYPE.GAMING_MISSILE_EXPLOSION;
            index = isSelfShot ? SO_Pool.MISSILE_AI : SO_Pool.MISSILE_AI_AI;
        }
        else if (type == Armament.TYPE.ballisticMissile)
        {
            audio = SO_Audio.AUDIO_TYPE.GAMING_LINE_MISSILE_EXPLOSION;
            index = SO_Pool.LINE_MISSILE;
        }
        else if (type == Armament.TYPE.targetMissile)
        {
            audio = SO_Audio.AUDIO_TYPE.GAMING_TARGET_EXPLOSION;
            index = SO_Pool.TARGET_MISSILE;
        }
        else
        {
            audio = SO_Audio.AUDIO_TYPE.GAMING_ROCKET_EXPLOSION;
            index = SO_Pool.ROCKET_MISSILE;
        }
        // 打在玩家飞机上、水面上用各自的效果
        if (hit == Armament.HIT_TYPE.plane)
        {
            index = isBullet ? SO_Pool.BULLET_GOLD_SELF : SO_Pool.MISSILE_PLANE_SELF;
        }
        else if (hit == Armament.HIT_TYPE.water)
        {
            audio = isBullet ? SO_Audio.AUDIO_TYPE.GAMING_WATER_SMALL_EXPLOSION : SO_Audio.AUDIO_TYPE.GAMING_WATER_BIG_EXPLOSION;
            // The water pools follow the type order: bullet, missile, ballistic, target, rocket.
            index = SO_Pool.BULLET_WATER + (int)type;
        }
        playParticle(index, position, normal);
        SO_Audio.instance.play(audio, Vector3.Distance(position, SO_Plane.instance.planeParent.transform.position));
        // 导弹落地时地面闪一下（只在有地面光板的设备上）
        if (type == Armament.TYPE.missile && hit == Armament.HIT_TYPE.ground && SO_MobileLayer.checkShineBackPanelHave()
            && SO_Pool.instance.weaponFlyList[isSelfShot ? SO_Pool.SHINE_PANEL : SO_Pool.SHINE_AI_PANEL].listObj.Count > 0)
        {
            PanelFlash shine = SO_Pool.instance.getPanelShine(!isSelfShot);
            shine.transform.position = position;
            shine.transform.rotation = Quaternion.LookRotation(normal);
        }
    }

    public void playSmoke(Vector3 position, bool isMax)
    {
        playParticle(isMax ? SO_Pool.MAX_BIG_MISSILE_SMOKE : SO_Pool.BIG_MISSILE_SMOKE, position, Vector3.up);
    }

    private void playParticle(int index, Vector3 position, Vector3 normal)
    {
        SO_Pool.ArmamentParticle particle = SO_Pool.instance.armamentParticleList[index];
        if (particle.listObj.Count == 0)
        {
            return;
        }
        playObj = particle.use();
        playObj.transform.position = position;
        playObj.transform.rotation = Quaternion.LookRotation(normal);
        playObj.SetActiveRecursively(true);
        foreach (Transform tran in playObj.GetComponentsInChildren<Transform>())
        {
            if (tran.particleSystem != null)
            {
                tran.particleSystem.Play();
            }
        }
        playStartTime = Time.time;
        Invoke("end", LIFE_TIME);
    }

    /// <summary>
    /// Takes back the particle of the last play; a later play on this emitter keeps its own.
    /// </summary>
    public void end()
    {
        if (playObj != null && Time.time - playStartTime >= LIFE_TIME - 0.01f)
        {
            playObj.SetActiveRecursively(false);
            playObj = null;
        }
    }
}
