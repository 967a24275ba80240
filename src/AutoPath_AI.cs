/*
 * Moves a group of AI units along waypoints taken from the group's map. init collects the map's
 * children named path1, path2 and so on in number order, snaps them to ground height for groups
 * that are not warplanes, and resets the indices. After startMove, Update first turns every member
 * toward its slot at the target waypoint and then moves them each frame. When all have arrived,
 * setReach reads the stay time and resetGoal picks the next target. Nothing moves once the game
 * has ended or after an escort group reaches its final point.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

public class AutoPath_AI : MonoBehaviour 
{
    /// <summary>
    /// Waypoints in path order, filled by init; nowPahtIndex is the last point reached and
    /// reachPathIndex the current target.
    /// </summary>
    public List<Transform> pathList = new List<Transform>();
    /// <summary>
    /// Set by setReach on arrival unless the core AI shows as a plane, and cleared by startMove;
    /// while it is true Update does no movement.
    /// </summary>
    [FormerlySerializedAs("isReach")]
    public bool isReached;    
    /// <summary>
    /// False after startMove until updateRotate finds every member facing its slot; Update then
    /// switches from turning to moving.
    /// </summary>
    [FormerlySerializedAs("isRotaeOk")]
    public bool isRotatedOk;
    [FormerlySerializedAs("arrowBase")]
    public GameObject arrowBaseGo;
    [FormerlySerializedAs("grounpAI")]
    public Group_AI groupAI;
    [FormerlySerializedAs("isStartMove")]
    public bool isStartToMove;
    /// <summary>
    /// Set from checkIsShipGroup; when true only the first group member is turned and moved, and
    /// only on the x-z plane while moving.
    /// </summary>
    public bool isCarray;
    public float speed;
    public int allPathCount;
    public int nowPahtIndex;
    public int reachPathIndex;
    /// <summary>
    /// Seconds to stay at the waypoint just reached: the number after the separator in its name, or
    /// 2 if the name has none.
    /// </summary>
    [FormerlySerializedAs("stayTime")]
    public float stayTimeVal;
    /// <summary>
    /// Set once an escort group reaches its last waypoint; after that startMove and Update no
    /// longer move anything.
    /// </summary>
    private bool isNoMove;

	private float timeDelta;
	
    public bool init()
    {
        // Returns true only if at least one path child was found.
        bool isInitOk = false;

        // mapIndex is one-based, hence the minus one.
        Transform mapTransform = groupAI.mapList[groupAI.myGroup.mapIndex - 1].transform;

        // For each number i the inner loop takes the first child whose name contains path(i+1), so
        // pathList comes out in path-number order whatever the child order; numbers with no
        // matching child are skipped.
        for (int i = 0; i < mapTransform.childCount; i++)
        {
            for (int j = 0; j < mapTransform.childCount; j++)
            {
                if (mapTransform.GetChild(j).name.Contains("path" + (i + 1).ToString()))
                {
                    isInitOk = true;
                    pathList.Add(mapTransform.GetChild(j));
                    break;
                }
            }
        }

        //为船只设置路径
        if (!groupAI.checkIsWarplaneGroup())
        {
            // The waypoint transforms are moved in place, so the snapped ground height is written
            // onto the map objects themselves.
            for (int i = 0; i < pathList.Count; i++)
            {
                float y = All_Powerful_Func.setPositionY(pathList[i].position);
                pathList[i].position = new Vector3(pathList[i].position.x, y, pathList[i].position.z);
            }
        }

        isCarray = groupAI.checkIsShipGroup();
        speed = groupAI.myGroup.speed;
        allPathCount = pathList.Count;
        nowPahtIndex = 0;
        // The group starts at the first waypoint and heads for the second.
        reachPathIndex = 1;
        isStartToMove = false;
        isReached = false;
        // Must run after pathList is filled, since the arrow is placed over its last point.
        missionArrowInit();

        GunshipGameLogShow.Instance.FuncShowLogic();

        return isInitOk;
    }

    public void missionArrowInit()
    {
        // Only escort groups get an arrow, and one arrow is shared through SO_Task: if it already
        // exists this returns without moving it, otherwise the new arrow is set 10 units above the
        // final waypoint.
        if (groupAI.isProtectOrEscort)
        {
            if (SO_Task.instance.arrow == null)
            {
                GameObject arrow = (GameObject)Instantiate(arrowBaseGo);
                SO_Task.instance.arrow = arrow;
            }
            else
            {
                return;
            }

            SO_Task.instance.arrow.transform.position = pathList[pathList.Count - 1].position + new Vector3(0, 10, 0);
        }
		
		GunshipGameLogShow.Instance.FuncShowLogic();
    }
	
    /// <summary>
    /// Picks the next target so the group walks back and forth along the path: forward while the
    /// target is ahead of the last point reached, backward otherwise. With 4 points the targets run
    /// 1, 2, 3, then reachPathIndex becomes 4, is clamped to 2, and the targets run 2, 1, 0; -1 is
    /// then reset to 1 and the group goes forward again.
    /// </summary>
    public void resetGoal()
    {
        if (nowPahtIndex < reachPathIndex)
        {
            nowPahtIndex = reachPathIndex;
            reachPathIndex++;
            if (reachPathIndex >= allPathCount)
            {
                reachPathIndex = allPathCount - 2;
                //护送
                if (groupAI.isProtectOrEscort)
                {
                    // An escort group instead ends at the last point: the task is told, the target
                    // stays on the final index and isNoMove stops further movement.
                    SO_Task.instance.convoyProtectGrounpToAim();
                    reachPathIndex = allPathCount - 1;
                    isNoMove = true;
                }
            }
        }
        else
        {
            nowPahtIndex = reachPathIndex;
            reachPathIndex--;
            if (reachPathIndex < 0)
            {
                reachPathIndex = 1;
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void setReach()
    {
        // Plane-type AI never set isReached, so Update carries them straight on toward the next
        // target without waiting for startMove.
        if (groupAI.coreAI.showType != Base_AI.SHOW_TYPE.plane)
        {
            isReached = true;
        }

        // Called before resetGoal, so reachPathIndex still names the point just reached. The text
        // after the first GlobalDefineData.HORIZONTAL_SPERTATE_CHAR in that name is parsed as the
        // stay time.
        string[] splitName = pathList[reachPathIndex].name.Split(GlobalDefineData.HORIZONTAL_SPERTATE_CHAR);
        if (splitName.Length == 1)
        {
            stayTimeVal = 2;
        }
        else
        {
            stayTimeVal = All_Powerful_Func.parseStrToFloat(splitName[1]);
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void startMove()
    {
        // Ignored once isNoMove is set; otherwise it starts a new turn-then-move cycle toward the
        // current target.
        if (!isNoMove)
        {
            isStartToMove = true;
            isReached = false;

            isRotatedOk = false;
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public bool checkReachGoal()
    {
        return isReached;
    }

    public void endMove()
    {
        isStartToMove = false;
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Members first finish turning toward their slots and then move. Nothing happens before
        // startMove, while isReached waits for the next startMove, after an escort finishes or
        // after the game ends.
        if (!GunshipGameData.isGameEnd)
        {
            if (!isNoMove)
            {
                if (isStartToMove && !isReached)
                {
                    if (!isRotatedOk)
                    {
                        updateRotate();
                    }
                    else
                    {
                        updateMove();
                    }
                }
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    private void updateMove()
    {
		timeDelta = Time.deltaTime;

        // Group mode: each member heads for the target waypoint plus its own offset in
        // autoPathDistanceCenterList, which is indexed alongside groupAIList. The group counts as
        // arrived only when every member is within one frame's step.
        if (!isCarray)
        {
            bool isReachGoal = true;

            for (int i = 0; i < groupAI.groupAIList.Count; i++)
            {
                Vector3 offset = (pathList[reachPathIndex].position + groupAI.autoPathDistanceCenterList[i]) - groupAI.groupAIList[i].transform.position;

                Base_AI tempAI = groupAI.groupAIList[i];

                // Compares squared horizontal distance with the squared step, which avoids a
                // square root: with speed 5 and 0.02 s frames the step is 0.1, so a member closer
                // than 0.1 on the x-z plane is snapped to its slot.
                if (offset.x * offset.x + offset.z * offset.z >= speed * speed * timeDelta * timeDelta)
                {
                    if (groupAI.checkIsWarplaneGroup())
                    {
                        tempAI.move();
                        // Warplanes move straight in 3D, height included, and turn toward the
                        // target plus the first member's offset.
                        tempAI.transform.position += offset.normalized * speed * timeDelta;
                        tempAI.rotate(Quaternion.LookRotation(pathList[reachPathIndex].transform.position
                                + groupAI.autoPathDistanceCenterList[0] - tempAI.transform.position));
                        isReachGoal = false;
                    }
                    else
                    {
                        tempAI.move();
                        // Other units take a step and then sample the ground height there. If the
                        // height manager reports notInReach or the unit is not visible, the unit
                        // keeps its own height; otherwise it is set on the ground and pitched and
                        // rolled to the slope while keeping its yaw.
                        Vector3 destinyPosition = tempAI.transform.position + offset.normalized * speed * timeDelta;
                        float height = SO_Scene.instance.heightManager.getHeightPosition(destinyPosition);
                        if (height == SO_HeightManager.notInReach || !tempAI.checkIsVisiable())
                        {
                            tempAI.transform.position = destinyPosition;
                        }
                        else
                        {
                            Vector3 dirVec = new Vector3(destinyPosition.x, height, destinyPosition.z)
                                - tempAI.transform.position;
                            Quaternion targetRotation = Quaternion.identity;
                            // LookRotation needs a non-zero vector, so a zero step leaves the
                            // identity rotation and flat pitch and roll. The lerp factor 50 *
                            // deltaTime reaches 1 at a 0.02 s frame, so at that frame time or
                            // longer the rotation snaps fully.
                            if (dirVec != Vector3.zero)
                            {
                                targetRotation = Quaternion.Lerp(tempAI.transform.rotation, Quaternion.LookRotation(dirVec), 50f * Time.deltaTime);
                            }

                            // When isRightDirection is false the pitch and roll are negated before
                            // being applied.
                            if (tempAI.isRightDirection())
                            {
                                tempAI.transform.eulerAngles = new Vector3(targetRotation.eulerAngles.x, tempAI.transform.eulerAngles.y, targetRotation.eulerAngles.z);
                            }
                            else
                            {
                                tempAI.transform.eulerAngles = new Vector3(-targetRotation.eulerAngles.x, tempAI.transform.eulerAngles.y, -targetRotation.eulerAngles.z);
                            }
                            tempAI.transform.position = new Vector3(destinyPosition.x, height, destinyPosition.z);
                        }

                        isReachGoal = false;
                    }
                }
                else
                {
                    if (groupAI.checkIsWarplaneGroup())
                    {
                        // Every warplane member lands on its own slot.
                        tempAI.transform.position = pathList[reachPathIndex].position + groupAI.autoPathDistanceCenterList[i];
                        tempAI.stop();
                    }
                    else
                    {
                        // Ground units are snapped onto their slot too. Height and slope follow
                        // the same rule as while moving, except that on the ground the slope
                        // rotation is applied without lerping.
                        Vector3 destinyPosition = pathList[reachPathIndex].position + groupAI.autoPathDistanceCenterList[i];
                        float height = SO_Scene.instance.heightManager.getHeightPosition(destinyPosition);
                        if (height == SO_HeightManager.notInReach || !tempAI.checkIsVisiable())
                        {
                            Vector3 dirVec = destinyPosition - tempAI.transform.position;
                            Quaternion targetRotation = Quaternion.identity;
                            if (dirVec != Vector3.zero)
                            {
                                targetRotation = Quaternion.Lerp(tempAI.transform.rotation, Quaternion.LookRotation(dirVec), 50f * Time.deltaTime);
                            }

                            if (tempAI.isRightDirection())
                            {
                                tempAI.transform.eulerAngles = new Vector3(targetRotation.eulerAngles.x, tempAI.transform.eulerAngles.y, targetRotation.eulerAngles.z);
                            }
                            else
                            {
                                tempAI.transform.eulerAngles = new Vector3(-targetRotation.eulerAngles.x, tempAI.transform.eulerAngles.y, -targetRotation.eulerAngles.z);
                            }
                            tempAI.transform.position = destinyPosition;
                        }
                        else
                        {
                            Vector3 dirVec = new Vector3(destinyPosition.x, height, destinyPosition.z) - tempAI.transform.position;
                            Quaternion targetRotation = Quaternion.identity;
                            if (dirVec != Vector3.zero)
                            {
                                targetRotation = Quaternion.LookRotation(dirVec);
                            }
                            if (tempAI.isRightDirection())
                            {
                                tempAI.transform.eulerAngles = new Vector3(targetRotation.eulerAngles.x, tempAI.transform.eulerAngles.y, targetRotation.eulerAngles.z);
                            }
                            else
                            {
                                tempAI.transform.eulerAngles = new Vector3(-targetRotation.eulerAngles.x, tempAI.transform.eulerAngles.y, -targetRotation.eulerAngles.z);
                            }
                            tempAI.transform.position = new Vector3(destinyPosition.x, height, destinyPosition.z);
                        }
                        tempAI.stop();
                    }
                }
            }

            // setReach must run before resetGoal because it reads the name of the point just
            // reached through reachPathIndex.
            if (isReachGoal)
            {
                setReach();
                resetGoal();
            }
        }
        else
        {
            // Ship mode: only the first member moves, using the x-z difference, so its height
            // stays fixed while moving. On arrival it snaps to the full slot position, height
            // included, using the same one-step test as group mode.
            Vector3 offset = (pathList[reachPathIndex].position + groupAI.autoPathDistanceCenterList[0]) - groupAI.groupAIList[0].transform.position;
            offset = new Vector3(offset.x, 0, offset.z);
            Base_AI tempAI = groupAI.groupAIList[0];
            if (offset.x * offset.x + offset.y * offset.y + offset.z * offset.z >= speed * speed * timeDelta * timeDelta)
            {
                tempAI.move();
                tempAI.transform.position += offset.normalized * speed * timeDelta;
                tempAI.rotate(Quaternion.LookRotation(pathList[reachPathIndex].transform.position 
                        + groupAI.autoPathDistanceCenterList[0] - tempAI.transform.position));
            }
            else
            {
                tempAI.transform.position = pathList[reachPathIndex].position + groupAI.autoPathDistanceCenterList[0];
                tempAI.stop();
                setReach();
                resetGoal();
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    private void updateRotate()
    {
        // Starts by assuming the turn is done, then clears isRotatedOk if any member's rotate call
        // reports it has not finished, so movement begins only when every call returns true. Each
        // member faces the horizontal direction to its slot; a member already directly above its
        // slot turns to the identity rotation.
        isRotatedOk = true;
        Vector3 offset = Vector3.zero;

        if (!isCarray)
        {
            for (int i = 0; i < groupAI.groupAIList.Count; i++)
            {
                offset = (pathList[reachPathIndex].position + groupAI.autoPathDistanceCenterList[i]) - groupAI.groupAIList[i].transform.position;

                bool isFinish = false;
                if (offset.x != 0 || offset.z != 0)
                {
                    isFinish = groupAI.groupAIList[i].rotate(Quaternion.LookRotation(new Vector3(offset.x, 0, offset.z)));    
                }
                else
                {
                    isFinish = groupAI.groupAIList[i].rotate(Quaternion.Euler(Vector3.zero));  
                }

                if (!isFinish)
                {
                    isRotatedOk = isFinish;
                }
            }
        }
        else
        {
            // Ship mode turns only the first member, by the same rule.
            offset = (pathList[reachPathIndex].position + groupAI.autoPathDistanceCenterList[0]) - groupAI.groupAIList[0].transform.position;
            offset = new Vector3(offset.x, 0, offset.z);
            bool isFinish = false;
            if (offset != Vector3.zero)
            {
                isFinish = groupAI.groupAIList[0].rotate(Quaternion.LookRotation(offset));
            }
            else
            {
                isFinish = groupAI.groupAIList[0].rotate(Quaternion.Euler(Vector3.zero));
            }

            if (!isFinish)
            {
                isRotatedOk = isFinish;
            }
        }


	
		GunshipGameLogShow.Instance.FuncShowLogic();
    }

}
