/*
 * Drives a minimap radar. Each frame while a game runs, it projects pickups, target places and AI
 * groups onto a disc centred on the camera, and it turns the disc with the plane's heading.
 * Positions are taken relative to the camera on the horizontal x/z plane. Inside the warplane's
 * scan distance they scale linearly; outside it they are pinned to the rim. They are then rotated
 * by the start orientation and offset by the radar bounds object. Up to eight marked items share
 * slots: pickups, active target places and boss targets are always placed, and the nearest target
 * groups fill what remains. The five nearest non-target groups are shown separately, and every
 * group not picked is sent out of the radar.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class UI_Radiu : MonoBehaviour
{
    /// <summary>
    /// Cap on non-target groups shown per frame; it sizes commonGrounp and commonDistance.
    /// </summary>
    private const int commonCount = 5;
    /// <summary>
    /// Cap on marked items per frame: pickups, target places, boss targets and the nearest target
    /// groups all share these eight slots.
    /// </summary>
    private const int targetCount = 8;

    public SO_Controler controler;
    [FormerlySerializedAs("parent")]
    public GameObject parentGo;
    [FormerlySerializedAs("AIParent")]
    public GameObject AIParentGo;
    [FormerlySerializedAs("radiuBounds")]
    public GameObject radiuBoundsGo;
    [FormerlySerializedAs("radiuSelf")]
    public GameObject radiuSelfGo;
    [FormerlySerializedAs("radarFriendlyAim")]
    public GameObject radarFriendlyAimGo;
    [FormerlySerializedAs("radarEnemyAim")]
    public GameObject radarEnemyAimGo;
    [FormerlySerializedAs("radarAIEnemyAim")]
    public GameObject radarAIEnemyAimGo;
    [FormerlySerializedAs("radarAIFriendlyAim")]
    public GameObject radarAIFriendlyAimGo;
    [FormerlySerializedAs("radarPickUpStarAim")]
    public GameObject radarPickUpStarAimGo;
    [FormerlySerializedAs("radarPickUpAimPlace")]
    public GameObject radarPickUpAimPlaceGo;
    [FormerlySerializedAs("radarPickUpCoinAim")]
    public GameObject radarPickUpCoinAimGo;
    [FormerlySerializedAs("radarBossAim")]
    public GameObject radarBossAimGo;
    [FormerlySerializedAs("tmpAimGrounp")]
    public Group_AI[] tmpAimGrounpArr = new Group_AI[targetCount];
    public float[] tmpAimGrounpDistance = new float[targetCount];
    
    /// <summary>
    /// Rim radius: an item beyond scan distance is drawn at this length from the centre, in its own
    /// direction.
    /// </summary>
    float allScale;
    /// <summary>
    /// Assigned in Awake, so the last instance to wake is the one referenced.
    /// </summary>
    public static UI_Radiu instance;

    float[] commonDistance = new float[commonCount];
    Group_AI[] commonGrounp = new Group_AI[commonCount];
    /// <summary>
    /// Slots left out of eight after the always-placed items; zero or negative means no target
    /// group is picked this frame.
    /// </summary>
    int lastTargetCount;
    /// <summary>
    /// Linear scale for items inside scan distance; it stays zero until getRadiuBounds runs, which
    /// setAITargetPosition triggers on its first call.
    /// </summary>
    float radiuScale;

    void Awake()
    {
        instance = this;
    }

    public GameObject getAIEnemyTargetRadarTarget()
    {
        // Clones the template, then gives the clone the template's scale and parent so it sits in
        // the same radar hierarchy; the other marker getters follow the same steps.
        GameObject tmpGO = Instantiate(radarAIEnemyAimGo) as GameObject;
        tmpGO.transform.localScale = radarAIEnemyAimGo.transform.localScale;
        tmpGO.transform.parent = radarAIEnemyAimGo.transform.parent;

        GunshipGameLogShow.Instance.FuncShowLogic();
        return tmpGO;
    }

    public GameObject getAIFriendlyTargetRadarTarget()
    {
        GameObject tmpGO = Instantiate(radarAIFriendlyAimGo) as GameObject;
        tmpGO.transform.localScale = radarAIFriendlyAimGo.transform.localScale;
        tmpGO.transform.parent = radarAIFriendlyAimGo.transform.parent;

        GunshipGameLogShow.Instance.FuncShowLogic();
        return tmpGO;
    }

    public GameObject getBossTarget()
    {

        GameObject tmpGO = Instantiate(radarBossAimGo) as GameObject;
        tmpGO.transform.localScale = radarBossAimGo.transform.localScale;
        tmpGO.transform.parent = radarBossAimGo.transform.parent;

        GunshipGameLogShow.Instance.FuncShowLogic();
        return tmpGO;
    }

    public GameObject getEnemyRadarTarget()
    {
        GameObject tmpGO = Instantiate(radarEnemyAimGo) as GameObject;
        tmpGO.transform.localScale = radarEnemyAimGo.transform.localScale;
        tmpGO.transform.parent = radarEnemyAimGo.transform.parent;

        GunshipGameLogShow.Instance.FuncShowLogic();
        return tmpGO;
    }

    public GameObject getFriendlyRadarTarget()
    {
        GameObject tmpGO = Instantiate(radarFriendlyAimGo) as GameObject;
        tmpGO.transform.localScale = radarFriendlyAimGo.transform.localScale;
        tmpGO.transform.parent = radarFriendlyAimGo.transform.parent;

        GunshipGameLogShow.Instance.FuncShowLogic();
        return tmpGO;
    }

    public GameObject getPickupTarget(Picker.TYPE myType)
    {
        // Coins clone the coin template and every other type clones the star template, but both
        // take their scale and parent from the star template.
        GameObject tmpGO = null;
        if (myType == Picker.TYPE.coin)
        {
            tmpGO = Instantiate(radarPickUpCoinAimGo) as GameObject;
        }
        else
        {
            tmpGO = Instantiate(radarPickUpStarAimGo) as GameObject;
        }
        tmpGO.transform.localScale = radarPickUpStarAimGo.transform.localScale;
        tmpGO.transform.parent = radarPickUpStarAimGo.transform.parent;

        GunshipGameLogShow.Instance.FuncShowLogic();
        return tmpGO;
    }

    public void getRadiuBounds()
    {
        // Sets both scales to constants; radiuScale is then nonzero, so setAITargetPosition does
        // not call this again.
        radiuScale = 0.2f;
        allScale = 0.25f;
    }

    public GameObject getTargetPlace()
    {
        GameObject tmpGO = Instantiate(radarPickUpAimPlaceGo) as GameObject;
        tmpGO.transform.localScale = radarPickUpAimPlaceGo.transform.localScale;
        tmpGO.transform.parent = radarPickUpAimPlaceGo.transform.parent;

        GunshipGameLogShow.Instance.FuncShowLogic();
        return tmpGO;
    }

    public void init()
    {
        // Shows the radar frame and the self marker, then shifts the frame's parent and the self
        // marker horizontally by an offset proportional to ngui_scale_vec.x, keeping their y and
        // z.
        radiuBoundsGo.active = true;
        radiuSelfGo.active = true;
        radiuBoundsGo.transform.parent.localPosition = new Vector3(-1.37f * GunshipGameData.ngui_scale_vec.x / 1280f, radiuBoundsGo.transform.parent.localPosition.y, radiuBoundsGo.transform.parent.localPosition.z);
        radiuSelfGo.transform.localPosition = new Vector3(-1.37f * GunshipGameData.ngui_scale_vec.x / 1280f, radiuSelfGo.transform.localPosition.y, radiuSelfGo.transform.localPosition.z);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void reset()
    {
        // Deactivates the whole radar hierarchy, then re-enables only the two container objects,
        // so every marker child stays hidden until something activates it again.
        parentGo.SetActiveRecursively(false);
        parentGo.SetActive(true);
        AIParentGo.SetActive(true);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void setAITargetPosition()
    {
        // Lazily sets the scales on the first call.
        if (radiuScale == 0)
        {
            getRadiuBounds();
        }
        // Counts pickups, active target places and boss targets; these are always placed and use
        // up slots before the nearest-group selection.
        int allTargetCounter = 0;//for8
        Vector3 realPosition = Vector3.zero;
        Vector3 radarPos = Vector3.zero;
        int pickIndex;
        for (pickIndex = 0; pickIndex < controler.so_pickUp.pickUpTaskObjList.Count; pickIndex++)
        {
            // Pickups that report they are outside radar range are hidden and do not use a slot.
            if (!controler.so_pickUp.pickUpTaskObjList[pickIndex].checkIsInRadar())
            {
                controler.so_pickUp.pickUpTaskObjList[pickIndex].outOfRadar();
                continue;
            }

            allTargetCounter++;
            // Only x and z of the offset from the camera are used; height is ignored.
            realPosition = controler.so_pickUp.pickUpTaskObjList[pickIndex].radarPos - controler.so_camera.transform.position;
            // Compares squared lengths, so the inside case needs no square root.
            if ((realPosition.x * realPosition.x + realPosition.z * realPosition.z) <= (controler.warplane.scanDistance * controler.warplane.scanDistance))
            {
                // Inside scan distance the offset is divided by MAX_RADAR_DISTANCE and multiplied
                // by radiuScale, so the marker moves linearly with distance.
                radarPos = new Vector3(realPosition.x / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale,
                realPosition.z / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale, 0);
                // Rotates by the start orientation's cosine and sine, then shifts the result to
                // the radar centre.
                radarPos = All_Powerful_Func.rotateAngle(radarPos, controler.so_start.cosStart, controler.so_start.sinStart) + radiuBoundsGo.transform.localPosition;
                controler.so_pickUp.pickUpTaskObjList[pickIndex].setRadar(radarPos);
            }
            else
            {
                // Outside scan distance the direction is normalised and multiplied by allScale,
                // pinning the marker to the rim; an offset of (30, 40) at distance 50 gives (0.15,
                // 0.2) before rotation.
                float distancef = Mathf.Sqrt(realPosition.x * realPosition.x + realPosition.z * realPosition.z);
                radarPos = new Vector3(realPosition.x / distancef * allScale,
                    realPosition.z / distancef * allScale, 0);
                radarPos = All_Powerful_Func.rotateAngle(radarPos, controler.so_start.cosStart, controler.so_start.sinStart) + radiuBoundsGo.transform.localPosition;
                
                controler.so_pickUp.pickUpTaskObjList[pickIndex].setRadar(radarPos);
            }
        }
        int i;
        for (i = 0; i < controler.so_targetPlace.aimPlaceList.Count; i++)
        {
            // Inactive target places are skipped and do not use a slot.
            if (!controler.so_targetPlace.aimPlaceList[i].gameObject.active) continue;


            allTargetCounter++;
            realPosition = controler.so_targetPlace.aimPlaceList[i].transform.position - controler.so_camera.transform.position;
            if ((realPosition.x * realPosition.x + realPosition.z * realPosition.z) <= (controler.warplane.scanDistance * controler.warplane.scanDistance))
            {
                radarPos = new Vector3(realPosition.x / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale,
                realPosition.z / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale, 0);
                radarPos = All_Powerful_Func.rotateAngle(radarPos, controler.so_start.cosStart, controler.so_start.sinStart) + radiuBoundsGo.transform.localPosition;
                controler.so_targetPlace.aimPlaceList[i].setRadar(radarPos);
            }
            else
            {
                float distancef = Mathf.Sqrt(realPosition.x * realPosition.x + realPosition.z * realPosition.z);
                radarPos = new Vector3(realPosition.x / distancef * allScale,
                    realPosition.z / distancef * allScale, 0);
                radarPos = All_Powerful_Func.rotateAngle(radarPos, controler.so_start.cosStart, controler.so_start.sinStart) + radiuBoundsGo.transform.localPosition;

                controler.so_targetPlace.aimPlaceList[i].setRadar(radarPos);
            }
        }
        for (i = 0; i < controler.hostileAI.grounpAIList.Count; i++)
        {
            // Only groups with isBlush, isTarget and isBoss all set are placed here; other target
            // groups compete for the remaining slots below.
            if (!controler.hostileAI.grounpAIList[i].isBlush || !controler.hostileAI.grounpAIList[i].isTarget || !controler.hostileAI.grounpAIList[i].isBoss) continue;


            allTargetCounter++;
            realPosition = controler.hostileAI.grounpAIList[i].coreAI.transform.position - controler.so_camera.transform.position;
            float distancef = Mathf.Sqrt(realPosition.x * realPosition.x + realPosition.z * realPosition.z);
            if (distancef <= controler.warplane.scanDistance)
            {
                radarPos = new Vector3(realPosition.x / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale,
                realPosition.z / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale, 0);
            }
            else
            {
                radarPos = new Vector3(realPosition.x / distancef * allScale,
                    realPosition.z / distancef * allScale, 0);
            }
            radarPos = All_Powerful_Func.rotateAngle(radarPos, controler.so_start.cosStart, controler.so_start.sinStart) + radiuBoundsGo.transform.localPosition;
            controler.hostileAI.grounpAIList[i].AISetInRadar(radarPos);
        }

        // Example: two pickups, one place and one boss leave four slots. Eight or more fixed items
        // give zero or less, and the else branch then hides the target groups.
        lastTargetCount = (targetCount - allTargetCounter);
        int tmpTargetCounter = 0;
        bool isInTarget = true;
        bool isBossShow = false;
        if (lastTargetCount > 0)
        {
            // Collects the nearest target groups with isBlush set, hostile first and then
            // friendly, into tmpAimGrounpArr, keeping at most lastTargetCount of them sorted by
            // distance.
            for (i = 0; i < controler.hostileAI.grounpAIList.Count; i++)
            {
                if (!controler.hostileAI.grounpAIList[i].isBlush || !controler.hostileAI.grounpAIList[i].isTarget) continue;
                realPosition = controler.hostileAI.grounpAIList[i].coreAI.transform.position - controler.so_camera.transform.position;
                float distancef = Mathf.Sqrt(realPosition.x * realPosition.x + realPosition.z * realPosition.z);
                setMinGrounp(ref tmpAimGrounpArr, ref tmpAimGrounpDistance, ref tmpTargetCounter, distancef, controler.hostileAI.grounpAIList[i], lastTargetCount);
            }
            for (i = 0; i < controler.friendlyAI.grounpAIList.Count; i++)
            {
                if (!controler.friendlyAI.grounpAIList[i].isBlush || !controler.friendlyAI.grounpAIList[i].isTarget) continue;
                realPosition = controler.friendlyAI.grounpAIList[i].coreAI.transform.position - controler.so_camera.transform.position;
                float distancef = Mathf.Sqrt(realPosition.x * realPosition.x + realPosition.z * realPosition.z);
                setMinGrounp(ref tmpAimGrounpArr, ref tmpAimGrounpDistance, ref tmpTargetCounter, distancef, controler.friendlyAI.grounpAIList[i], lastTargetCount);                
            }
            // Places the chosen target groups with the same inside/rim rule, reusing the distances
            // computed during selection.
            for (i = 0; i < tmpTargetCounter; i++)
            {
                realPosition = tmpAimGrounpArr[i].coreAI.transform.position - controler.so_camera.transform.position;
                if (tmpAimGrounpDistance[i] <= controler.warplane.scanDistance)
                {
                    radarPos = new Vector3(realPosition.x / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale,
                    realPosition.z / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale, 0);
                }
                else
                {
                    radarPos = new Vector3(realPosition.x / tmpAimGrounpDistance[i] * allScale,
                        realPosition.z / tmpAimGrounpDistance[i] * allScale, 0);
                }
                radarPos = All_Powerful_Func.rotateAngle(radarPos, controler.so_start.cosStart, controler.so_start.sinStart) + radiuBoundsGo.transform.localPosition;
                tmpAimGrounpArr[i].AISetInRadar(radarPos);
            }
            int tmpTarget = 0;
            // Hides hostile target groups that were not chosen and counts the ones kept. A group
            // whose first member has AIData.isBoss set counts as kept once at least one chosen
            // entry exists, even if it was not chosen itself; with no chosen entries, every
            // hostile target is hidden.
            for (int j = 0; j < controler.hostileAI.grounpAIList.Count; j++)
            {
                if (!controler.hostileAI.grounpAIList[j].isTarget) 
                    continue;
                isInTarget = false;
                for (int k = 0; k < tmpTargetCounter; k++)
                {
                    if (controler.hostileAI.grounpAIList[j] == tmpAimGrounpArr[k])
                    {
                        isInTarget = true;
                        tmpTarget++;
                        break;
                    }
                    else
                    {
                        if (controler.hostileAI.grounpAIList[j].groupAIList[0].AIData.isBoss)
                        {
                            isInTarget = true;
                            tmpTarget++;
                            break;
                        }
                    }
                }
                if (isInTarget == false)
                {
                    controler.hostileAI.grounpAIList[j].AIOutOfRadar();
                }
            }
            // More than two kept hostile targets sets isBossShow, which makes the non-target pass
            // below drop hostile groups beyond scan distance.
            if (tmpTarget>2)
            {
                isBossShow = true;
            }
            // Friendly target groups that are not among the chosen ones are hidden.
            for (int j = 0; j < controler.friendlyAI.grounpAIList.Count; j++)
            {
                if (controler.friendlyAI.grounpAIList[j].isTarget)
                {
                    isInTarget = false;
                    for (int k = 0; k < tmpTargetCounter; k++)
                    {
                        if (controler.friendlyAI.grounpAIList[j] == tmpAimGrounpArr[k])
                        {
                            isInTarget = true;
                            break;
                        }
                    }
                    if (isInTarget == false)
                    {
                        controler.friendlyAI.grounpAIList[j].AIOutOfRadar();
                    }
                }
            }
        }
        else
        {
            // No slots left: every target group is hidden except hostile ones with both isBlush
            // and isBoss set, which the boss pass above already placed.
            for (i = 0; i < controler.hostileAI.grounpAIList.Count; i++)
            {
                if (controler.hostileAI.grounpAIList[i].isTarget && !(controler.hostileAI.grounpAIList[i].isBlush && controler.hostileAI.grounpAIList[i].isBoss))
                    controler.hostileAI.grounpAIList[i].AIOutOfRadar();
            }
            for (i = 0; i < controler.friendlyAI.grounpAIList.Count; i++)
            {
                if (controler.friendlyAI.grounpAIList[i].isTarget)
                    controler.friendlyAI.grounpAIList[i].AIOutOfRadar();
            }
        }


        // Second selection: up to commonCount of the nearest non-target groups with isBlush set,
        // kept in commonGrounp; the counter restarts from zero.
        tmpTargetCounter = 0;//for5
        for (int j = 0; j < controler.hostileAI.grounpAIList.Count; j++)
        {
            if (!controler.hostileAI.grounpAIList[j].isBlush || controler.hostileAI.grounpAIList[j].isTarget)
                continue;

            realPosition = controler.hostileAI.grounpAIList[j].coreAI.transform.position - controler.so_camera.transform.position;
            float distancef = Mathf.Sqrt(realPosition.x * realPosition.x + realPosition.z * realPosition.z);

            // Hostile non-target groups beyond scan distance are dropped only when isBossShow is
            // set; otherwise they can appear on the rim.
            if (isBossShow && distancef > controler.warplane.scanDistance)
                continue;
            setMinGrounp(ref commonGrounp, ref commonDistance, ref tmpTargetCounter, distancef, controler.hostileAI.grounpAIList[j], commonGrounp.Length);
        }
        for (int j = 0; j < controler.friendlyAI.grounpAIList.Count; j++)
        {
            if (!controler.friendlyAI.grounpAIList[j].isBlush || controler.friendlyAI.grounpAIList[j].isTarget)
                continue;
            realPosition = controler.friendlyAI.grounpAIList[j].coreAI.transform.position - controler.so_camera.transform.position;
            float distancef = Mathf.Sqrt(realPosition.x * realPosition.x + realPosition.z * realPosition.z);
            // Friendly non-target groups beyond scan distance are dropped in every case.
            if (distancef > controler.warplane.scanDistance)
                continue;
            setMinGrounp(ref commonGrounp, ref commonDistance, ref tmpTargetCounter, distancef, controler.friendlyAI.grounpAIList[j], commonGrounp.Length);
        }
        // Places the chosen non-target groups; only hostile ones can reach the rim branch, because
        // friendly ones beyond scan distance were filtered out.
        for (int j = 0; j < tmpTargetCounter; j++)
        {
            realPosition = commonGrounp[j].coreAI.transform.position - controler.so_camera.transform.position;
            if (commonDistance[j] <= controler.warplane.scanDistance)
            {
                radarPos = new Vector3(realPosition.x / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale,
                realPosition.z / GlobalDefineData.MAX_RADAR_DISTANCE * radiuScale, 0);
            }
            else
            {
                radarPos = new Vector3(realPosition.x / commonDistance[j] * allScale,
                    realPosition.z / commonDistance[j] * allScale, 0);
            }
            radarPos = All_Powerful_Func.rotateAngle(radarPos, controler.so_start.cosStart, controler.so_start.sinStart) + radiuBoundsGo.transform.localPosition;
            commonGrounp[j].AISetInRadar(radarPos);
        }
        // Hides every non-target hostile group that was not chosen, including those without
        // isBlush.
        for (int j = 0; j < controler.hostileAI.grounpAIList.Count; j++)
        {
            if (controler.hostileAI.grounpAIList[j].isTarget) 
                continue;
            isInTarget = false;
            for (int k = 0; k < tmpTargetCounter; k++)
            {
                if (controler.hostileAI.grounpAIList[j] == commonGrounp[k])
                {
                    isInTarget = true;
                    break;
                }
            }
            if (isInTarget == false)
            {
                controler.hostileAI.grounpAIList[j].AIOutOfRadar();
            }
        }
        // The same hiding rule applies to friendly non-target groups.
        for (int j = 0; j < controler.friendlyAI.grounpAIList.Count; j++)
        {
            if (controler.friendlyAI.grounpAIList[j].isTarget)
                continue;
            isInTarget = false;
            for (int k = 0; k < tmpTargetCounter; k++)
            {
                if (controler.friendlyAI.grounpAIList[j] == commonGrounp[k])
                {
                    isInTarget = true;
                    break;
                }
            }
            if (isInTarget == false)
            {
                controler.friendlyAI.grounpAIList[j].AIOutOfRadar();
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Inserts grounpAI into the parallel arrays, which stay sorted by ascending distance and hold
    /// at most length entries; lastTargetIndex is the current count and grows until it reaches
    /// length.
    /// </summary>
    public void setMinGrounp(ref Group_AI[] minGrounpArray, ref float[] minDistance, ref int lastTargetIndex,float distance, Group_AI grounpAI,int length)
    {
        int tmpIndex;
        // The first entry goes straight to index zero.
        if (lastTargetIndex == 0)
        {
            minGrounpArray[lastTargetIndex] = grounpAI;
            minDistance[lastTargetIndex] = distance;
            lastTargetIndex++;
        }
        else if (lastTargetIndex < length)
        {
            // While there is room, the new entry is appended and moved left past every earlier
            // entry that is farther away. Distances [5, 9] plus 7 give [5, 7, 9].
            minGrounpArray[lastTargetIndex] = grounpAI;
            minDistance[lastTargetIndex] = distance;
            lastTargetIndex++;
            int i;
            // The strict comparison keeps a new entry behind any existing entry at an equal
            // distance.
            for (i = lastTargetIndex - 1; i > 0 && minDistance[i - 1] > distance; i-- )
            {
                //arrange
                Group_AI tmpGrounpAI = minGrounpArray[i];
                minGrounpArray[i] = minGrounpArray[i - 1];
                minGrounpArray[i - 1] = tmpGrounpAI;
                float tmpDistance = minDistance[i];
                minDistance[i] = minDistance[i - 1];
                minDistance[i - 1] = tmpDistance;
            }
        }
        else
        {
            // Arrays full: the downward scan lets the last match win, so tmpIndex ends at the
            // lowest index whose distance is greater than the new one.
            tmpIndex = -1;
            for (int i = lastTargetIndex - 1; i >= 0; i--)
            {
                if (minDistance[i] > distance)
                {
                    tmpIndex = i;
                }
            }
            // If no entry is farther, the new group is discarded. Otherwise entries from tmpIndex
            // shift right, the last one drops off and the new group takes the slot: [3, 5, 9] with
            // 4 gives [3, 4, 5].
            if (tmpIndex != -1)
            {
                for (int i = lastTargetIndex - 1; i > tmpIndex; i--)
                {
                    minGrounpArray[i] = minGrounpArray[i - 1];
                    minDistance[i] = minDistance[i - 1];

                }
                minGrounpArray[tmpIndex] = grounpAI;
                minDistance[tmpIndex] = distance;
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void setPlaneRotate()
    {
        // Sets the radar's z rotation to the plane parent's yaw minus the start object's yaw,
        // keeping x and y, so the disc turns as the plane turns away from its start heading.
        radiuBoundsGo.transform.parent.localEulerAngles = new Vector3(radiuBoundsGo.transform.parent.transform.localEulerAngles.x, radiuBoundsGo.transform.parent.transform.localEulerAngles.y, controler.so_plane.planeParent.transform.localEulerAngles.y - controler.so_scene.startGo.transform.localEulerAngles.y);
    }

    void Update()
    {
        // Radar work runs only while the game has started and is neither paused nor ended;
        // positions are updated before the rotation.
        if (!GunshipGameData.isGamePause && !GunshipGameData.isGameEnd && GunshipGameData.isGameStart)
        {
            setAITargetPosition();
            setPlaneRotate();


        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
