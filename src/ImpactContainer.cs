/*
 * Pools explosion, fire and smoke effects for enemy units, so effects are created in init rather
 * than when they are used. init sizes each pool from the level's plane and ship counts and from
 * device checks in SO_MobileLayer. It then instantiates that many copies of the slot's prefab,
 * trims them through setEffectDueToMobile, adds an AI_Impact and hides them. Each effect a use*
 * method returns comes from getCommonAIEffect, which hands entries out in rotation; the stage
 * methods also play a sound, move the effect and start it. init must run before any effect is
 * requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds one pool of preinstantiated effects per slot of aiEffectArray (AI_EFFECT_TYPE_COUNT = 23).
/// The private constants are the slot indices the use* methods pass in.
/// </summary>
public class ImpactContainer : MonoBehaviour
{
    public const int AI_EFFECT_TYPE_COUNT = 0x17;
    private int ARROW_HOUSE_EXPLOSION = 13;
    private int ARROW_HOUSE_FIRE = 8;
    private int BASE_BUILDING_EXPLOSION = 0x16;
    private int BIG_BUILDING_EXPLOSION = 10;
    public AIEffectObj[] aiEffectArray = new AIEffectObj[AI_EFFECT_TYPE_COUNT];
    public Transform aiEffectParent;
    private int HOUSE_EXPLOSION = 12;
    private int HOUSE_FIRE = 1;
    private int PLANE_DROP_EXPLOSION = 5;
    private int PLANE_DROP_EXPLOSION_WATER = 6;
    private int PLANE_EXPLOSION = 3;
    /// <summary>
    /// Left unassigned, so plane smoke uses slot 0.
    /// </summary>
    private int PLANE_SMOKE;
    private int SHIP_BIG_SMOKE = 0x15;
    private int SHIP_FOUR_EXPLOSION = 20;
    private int SHIP_ONE_EXPLOSION = 0x11;
    private int SHIP_SMOKE = 4;
    private int SHIP_THREE_EXPLOSION = 0x13;
    private int SHIP_TWO_EXPLOSION = 0x12;
    private int SMALL_STAGE_EXPLOSION = 7;
    private int STATION_CHANG_EXPLOSION = 15;
    private int STATION_JING_EXPLOSION = 0x10;
    private int STATION_YUAN_EXPLOSION = 14;
    private int STOP_BUILDING_FIRE = 11;
    private int TANK_EXPLOSION = 2;
    private int TANK_SMOKE = 9;

    /// <summary>
    /// Returns the entry at index, then advances index and wraps it to 0 at count; with count 3,
    /// successive calls give entries 0, 1, 2, 0. An entry that is still playing is handed out again
    /// once the rotation comes back to it. count must not exceed the number of entries in listObj,
    /// and with an empty list the List indexer throws.
    /// </summary>
    public AI_Impact getCommonAIEffect(int arrayIndex)
    {
        AIEffectObj effectSlot = aiEffectArray[arrayIndex];
        List<AI_Impact> listObj = aiEffectArray[arrayIndex].listObj;
        AI_Impact item;
        item = listObj[effectSlot.index++];
        if (aiEffectArray[arrayIndex].index >= aiEffectArray[arrayIndex].count)
        {
            aiEffectArray[arrayIndex].index = 0;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return item;
    }

    /// <summary>
    /// Counts set here replace the inspector value only in the cases shown; for example, a ship
    /// explosion count is left unchanged when that ship type is absent. The device checks run after
    /// the level-based sizes, so they can still set pools to 0.
    /// </summary>
    public void init()
    {
        AI_ContainerCreatorCvsReader.AICreateDetail aiCreateList = AI_ContainerCreatorCvsReader.instance.AiCreateList;
        int planeCount = 0;
        for (int i = 0; i < aiCreateList.planeListCount.Count; i++)
        {
            planeCount += aiCreateList.planeListCount[i];
        }
        if (planeCount != 0)
        {
            // Example: 7 planes give (int)(2.8 + 1) = 3 smoke effects.
            aiEffectArray[PLANE_SMOKE].count = (int)((planeCount * 0.4f) + 1f);
            aiEffectArray[PLANE_EXPLOSION].count = aiEffectArray[PLANE_DROP_EXPLOSION_WATER].count = aiEffectArray[PLANE_DROP_EXPLOSION].count = 2;
        }
        else
        {
            aiEffectArray[PLANE_EXPLOSION].count = aiEffectArray[PLANE_SMOKE].count = aiEffectArray[PLANE_DROP_EXPLOSION_WATER].count = aiEffectArray[PLANE_DROP_EXPLOSION].count = 0;
        }
        // Reads four entries, so shipListCount must hold at least four.
        int shipOneCount = aiCreateList.shipListCount[0];
        int shipTwoCount = aiCreateList.shipListCount[1];
        int shipThreeCount = aiCreateList.shipListCount[2];
        int shipFourCount = aiCreateList.shipListCount[3];
        // Only ship types one and two size the smoke pools. For example, 3 and 2 such ships give
        // (int)(2 + 1) = 3 small smokes and (int)(2 + 2) = 4 big smokes.
        aiEffectArray[SHIP_SMOKE].count = (int)(((shipOneCount + shipTwoCount) * 0.4f) + 1f);
        aiEffectArray[SHIP_BIG_SMOKE].count = (int)(((shipOneCount + shipTwoCount) * 0.4f) + 2f);
        if (shipOneCount != 0)
        {
            aiEffectArray[SHIP_ONE_EXPLOSION].count = 4;
        }
        if (shipTwoCount != 0)
        {
            aiEffectArray[SHIP_TWO_EXPLOSION].count = 4;
        }
        if (shipThreeCount != 0)
        {
            aiEffectArray[SHIP_THREE_EXPLOSION].count = 2;
        }
        if (shipFourCount != 0)
        {
            aiEffectArray[SHIP_FOUR_EXPLOSION].count = 1;
        }
        if (SO_MobileLayer.checkAISmokeNotHave())
        {
            aiEffectArray[PLANE_SMOKE].count = aiEffectArray[TANK_SMOKE].count = aiEffectArray[SHIP_BIG_SMOKE].count = aiEffectArray[SHIP_SMOKE].count = 0;
        }
        if (SO_MobileLayer.checkStageAddExtraFire())
        {
            aiEffectArray[HOUSE_EXPLOSION].count = aiEffectArray[ARROW_HOUSE_EXPLOSION].count = 0;
        }
        if (SO_MobileLayer.checkStageDeleteAll())
        {
            aiEffectArray[SMALL_STAGE_EXPLOSION].count = aiEffectArray[STATION_CHANG_EXPLOSION].count = aiEffectArray[STATION_JING_EXPLOSION].count = aiEffectArray[STATION_YUAN_EXPLOSION].count = 0;
        }
        // Slots sized 0 get no instances. setEffectDueToMobile runs before AI_Impact is added, so
        // AI_Impact's init sees the already trimmed object. Each copy stays deactivated until it
        // is played.
        for (int j = 0; j < aiEffectArray.Length; j++)
        {
            for (int k = 0; k < aiEffectArray[j].count; k++)
            {
                GameObject effectInstance = Instantiate(aiEffectArray[j].baseObj) as GameObject;
                setEffectDueToMobile(effectInstance, j);
                effectInstance.transform.parent = aiEffectParent;
                AI_Impact item = effectInstance.AddComponent<AI_Impact>();
                item.init();
                aiEffectArray[j].listObj.Add(item);
                effectInstance.SetActiveRecursively(false);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// The two checks are independent, so both can trim the same effect. Under the first check, the
    /// listed building and plane slots lose their first child, so their prefabs must have one.
    /// Ship, tank and plane drop explosions lose their smoke and the shine light's animation, and
    /// the shine light gets an ArmamentCycle with lifeTime 0.6 instead.
    /// </summary>
    public void setEffectDueToMobile(GameObject effect, int index)
    {
        if (SO_MobileLayer.checkStageExplosionNotHaveSmoke())
        {
            if ((((((((index == HOUSE_FIRE) || (index == SMALL_STAGE_EXPLOSION)) || ((index == ARROW_HOUSE_FIRE) || (index == STATION_YUAN_EXPLOSION))) || ((index == STATION_CHANG_EXPLOSION) || (index == STATION_JING_EXPLOSION))) || (index == BASE_BUILDING_EXPLOSION)) || (index == PLANE_EXPLOSION))))
            {
                DestroyImmediate(effect.transform.GetChild(0).gameObject);
            }
            else if (((index == SHIP_ONE_EXPLOSION) || (index == SHIP_TWO_EXPLOSION)) || ((index == SHIP_THREE_EXPLOSION) || (index == SHIP_FOUR_EXPLOSION)))
            {
                ShipExplosionInfoUnit shipExplosion = effect.GetComponent<ShipExplosionInfoUnit>();
                DestroyImmediate(shipExplosion.smoke);
                DestroyImmediate(shipExplosion.shineLight.animation);
                shipExplosion.shineLight.AddComponent<ArmamentCycle>().lifeTime = 0.6f;
            }
            else if (index == TANK_EXPLOSION)
            {
                TankExplosionInfoUnit tankExplosion = effect.GetComponent<TankExplosionInfoUnit>();
                DestroyImmediate(tankExplosion.smoke);
                DestroyImmediate(tankExplosion.shineLight.animation);
                tankExplosion.shineLight.AddComponent<ArmamentCycle>().lifeTime = 0.6f;
            }
            else if (index == PLANE_DROP_EXPLOSION)
            {
                WarplaneDropExplosionInfoUnit dropExplosion = effect.GetComponent<WarplaneDropExplosionInfoUnit>();
                DestroyImmediate(dropExplosion.smoke);
                DestroyImmediate(dropExplosion.shineLight.animation);
                dropExplosion.shineLight.AddComponent<ArmamentCycle>().lifeTime = 0.6f;
            }
            else if (index == PLANE_DROP_EXPLOSION_WATER)
            {
                WarplaneDropExplosionWaterInfoUnit dropExplosionWater = effect.GetComponent<WarplaneDropExplosionWaterInfoUnit>();
                DestroyImmediate(dropExplosionWater.circle);
            }
        }
        // Removes the splash from plane drop explosions and ship explosions only.
        if (SO_MobileLayer.checkParticleNotHaveSplash())
        {
            if (index == PLANE_DROP_EXPLOSION)
            {
                WarplaneDropExplosionInfoUnit dropExplosion = effect.GetComponent<WarplaneDropExplosionInfoUnit>();
                DestroyImmediate(dropExplosion.splash);
            }
            else if (((index == SHIP_ONE_EXPLOSION) || (index == SHIP_TWO_EXPLOSION)) || ((index == SHIP_THREE_EXPLOSION) || (index == SHIP_FOUR_EXPLOSION)))
            {
                ShipExplosionInfoUnit shipExplosion = effect.GetComponent<ShipExplosionInfoUnit>();
                DestroyImmediate(shipExplosion.splash);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// The one-slot use* methods only take the next pooled effect. Unlike the stage methods, they
    /// neither place nor play it, so the caller must do both.
    /// </summary>
    public AI_Impact useBaseBuildingExplosion()
    {
        return getCommonAIEffect(BASE_BUILDING_EXPLOSION);
    }

    public AI_Impact useBigBuildingExplosion()
    {
        return getCommonAIEffect(BIG_BUILDING_EXPLOSION);
    }

    public AI_Impact useHouseFireEffect()
    {
        return getCommonAIEffect(HOUSE_FIRE);
    }

    public AI_Impact usePlaneDropExplosion()
    {
        return getCommonAIEffect(PLANE_DROP_EXPLOSION);
    }

    public AI_Impact usePlaneDropExplosionWater()
    {
        return getCommonAIEffect(PLANE_DROP_EXPLOSION_WATER);
    }

    public AI_Impact usePlaneExplosion()
    {
        return getCommonAIEffect(PLANE_EXPLOSION);
    }

    public AI_Impact usePlaneSmokeEffect()
    {
        return getCommonAIEffect(PLANE_SMOKE);
    }

    public AI_Impact useShipBigSmoke()
    {
        return getCommonAIEffect(SHIP_BIG_SMOKE);
    }

    public AI_Impact useShipFourExplosion()
    {
        return getCommonAIEffect(SHIP_FOUR_EXPLOSION);
    }

    public AI_Impact useShipOneExplosion()
    {
        return getCommonAIEffect(SHIP_ONE_EXPLOSION);
    }

    public AI_Impact useShipSmoke()
    {
        return getCommonAIEffect(SHIP_SMOKE);
    }

    public AI_Impact useShipThreeExplosion()
    {
        return getCommonAIEffect(SHIP_THREE_EXPLOSION);
    }

    public AI_Impact useShipTwoExplosion()
    {
        return getCommonAIEffect(SHIP_TWO_EXPLOSION);
    }

    /// <summary>
    /// These overloads fill in percent as 0 and name as string.Empty.
    /// </summary>
    public AI_Impact useStageExplosionEffect(Vector3 position, Base_AI.SHOW_TYPE type)
    {
        return useStageExplosionEffect(position, type, 0f);
    }

    public AI_Impact useStageExplosionEffect(Vector3 position, Base_AI.SHOW_TYPE type, float percent)
    {
        return useStageExplosionEffect(position, type, percent, string.Empty);
    }

    /// <summary>
    /// Picks a slot by type: house and arrowHouse use their fire slots, box uses the small stage
    /// explosion, and station uses one of three slots chosen by name. The big and small building
    /// sounds are played with the distance to SO_Plane.instance.planeParent. Any other type gets no
    /// sound and returns null.
    /// </summary>
    public AI_Impact useStageExplosionEffect(Vector3 position, Base_AI.SHOW_TYPE type, float percent, string name)
    {
        AI_Impact commonAIEffect = null;
        switch (type)
        {
            case Base_AI.SHOW_TYPE.house:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_BIG_BUILDING_EXPLOSION, Vector3.Distance(position, SO_Plane.instance.planeParent.transform.position));
                commonAIEffect = getCommonAIEffect(HOUSE_FIRE);
                break;

            case Base_AI.SHOW_TYPE.box:
                {
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_SMALL_BUILDING_EXPLOSION, Vector3.Distance(position, SO_Plane.instance.planeParent.transform.position));
                    commonAIEffect = getCommonAIEffect(SMALL_STAGE_EXPLOSION);
                    tinyBoxExplosion boxExplosion = commonAIEffect.GetComponent<tinyBoxExplosion>();
                    // percent scales the pooled box effect up from its base size; for example, 0.5
                    // gives fire size 37.5, speed 22.5 and smoke size 30. These values stay on the
                    // instance until its next use sets them again.
                    boxExplosion.fire.startSize = 25f + (25f * percent);
                    boxExplosion.fire.startSpeed = 15f + (15f * percent);
                    if (boxExplosion.smoke != null)
                    {
                        boxExplosion.smoke.startSize = 20f + (20f * percent);
                    }
                    break;
                }
            case Base_AI.SHOW_TYPE.station:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_BIG_BUILDING_EXPLOSION, Vector3.Distance(position, SO_Plane.instance.planeParent.transform.position));
                // A name containing yuanyouguang1 takes the STATION_YUAN slot before the youzhan
                // test is made. Any other name falls back to STATION_CHANG.
                if (!name.Contains("yuanyouguang1"))
                {
                    if (name.Contains("youzhan"))
                    {
                        commonAIEffect = getCommonAIEffect(STATION_JING_EXPLOSION);
                    }
                    else
                    {
                        commonAIEffect = getCommonAIEffect(STATION_CHANG_EXPLOSION);
                    }
                }
                else
                {
                    commonAIEffect = getCommonAIEffect(STATION_YUAN_EXPLOSION);
                }
                break;

            case Base_AI.SHOW_TYPE.arrowHouse:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.GAMING_SMALL_BUILDING_EXPLOSION, Vector3.Distance(position, SO_Plane.instance.planeParent.transform.position));
                commonAIEffect = getCommonAIEffect(ARROW_HOUSE_FIRE);
                break;
        }
        if (commonAIEffect != null)
        {
            commonAIEffect.transform.position = position;
            commonAIEffect.play();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return commonAIEffect;
    }

    /// <summary>
    /// Works like useStageExplosionEffect but uses the separate house and arrowHouse explosion
    /// slots and plays no sound. Other types return null.
    /// </summary>
    public AI_Impact useStayExplosionStageExplosionEffect(Vector3 position, Base_AI.SHOW_TYPE type)
    {
        AI_Impact commonAIEffect = null;
        switch (type)
        {
            case Base_AI.SHOW_TYPE.house:
                commonAIEffect = getCommonAIEffect(HOUSE_EXPLOSION);
                break;

            case Base_AI.SHOW_TYPE.arrowHouse:
                commonAIEffect = getCommonAIEffect(ARROW_HOUSE_EXPLOSION);
                break;
        }
        if (commonAIEffect != null)
        {
            commonAIEffect.transform.position = position;
            commonAIEffect.play();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return commonAIEffect;
    }

    public AI_Impact useStopBuildingFire()
    {
        return getCommonAIEffect(STOP_BUILDING_FIRE);
    }

    public AI_Impact useTankExplosion()
    {
        return getCommonAIEffect(TANK_EXPLOSION);
    }

    public AI_Impact useTankSmokeEffect()
    {
        return getCommonAIEffect(TANK_SMOKE);
    }
    /// <summary>
    /// One pool: baseObj is the prefab that init copies, listObj holds the copies, index is the
    /// next entry to hand out, and count is the pool size. count is 10 unless set in the inspector
    /// or by init.
    /// </summary>
    [Serializable]
    public class AIEffectObj
    {
        public GameObject baseObj;
        public int index;
        public List<AI_Impact> listObj = new List<AI_Impact>();
        public int count = 10;
    }
}
