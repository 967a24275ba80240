/*
 * Moves the members of an enemy group between the "defence" points found under the group's map
 * object. init collects those points, marks each one free and places the members on them.
 * startRandomMove gives each member, or only the first member when the group is carried, a
 * distinct random free point. Update then turns the members toward their points with updateRotate
 * until all of them face their targets, and after that steps them each frame with moveToTarget.
 * checkRandomMoveOver reports a finished round once every target has been reached and that state
 * has held for over a second. listRandomPos and groupRandomMoveOver stay index-aligned with
 * groupAI.groupAIList.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

public class RandomPath_AI : MonoBehaviour
{
    [FormerlySerializedAs("grounpAI")]
    public Group_AI groupAI;

    /// <summary>
    /// Gates Update: startRandomMove sets it and endRandomMove clears it.
    /// </summary>
    public bool isStartRandom;

    /// <summary>
    /// World positions of the defence children, index-aligned with groupPosCanStandList.
    /// </summary>
    [FormerlySerializedAs("grounpPosList")]
    public List<Vector3> groupPosList = new List<Vector3>();

    /// <summary>
    /// True means the point at the same index may still be picked by seekCanStandPosition;
    /// startRandomMove resets every entry to true.
    /// </summary>
    [FormerlySerializedAs("grounpPosCanStandList")]
    public List<bool> groupPosCanStandList = new List<bool>();

    /// <summary>
    /// Per-target arrival flags, rewritten every frame by updateMove and aligned with
    /// listRandomPos.
    /// </summary>
    [FormerlySerializedAs("grounpRandomMoveOver")]
    public List<bool> groupRandomMoveOver = new List<bool>();

    /// <summary>
    /// Together with checkIsAllRightTime this marks when the whole group was first seen arrived,
    /// which starts the one-second wait in checkRandomMoveOver.
    /// </summary>
    private bool checkGrounpIsAllRight;
    private float checkIsAllRightTime;
    /// <summary>
    /// Targets for the current round; entry i belongs to groupAIList[i].
    /// </summary>
    public List<Vector3> listRandomPos = new List<Vector3>();
    /// <summary>
    /// True for ship and warplane groups: movement then keeps each unit's current height, and only
    /// one target is chosen per round.
    /// </summary>
    public bool isCarry;
    public float speed;
    /// <summary>
    /// Stays false until one updateRotate pass finds every member already facing its target.
    /// </summary>
    private bool isRotateOk;
    private float moveTime;

    /// <summary>
    /// Returns true only when every flag is true and the first all-true call came more than one
    /// second earlier. The first such call only records the time and returns false. Example: all
    /// arrive and are first seen at t=10.0, so calls at 10.0 and 10.5 return false and a call at
    /// 11.1 returns true. Only startRandomMove clears the recorded time.
    /// </summary>
    public bool checkRandomMoveOver()
    {
        bool isOk = true;
        for (int i = 0; i < groupRandomMoveOver.Count; i++)
        {
            if (!groupRandomMoveOver[i])
            {
                isOk = false;
                return false;
            }
        }
        if (isOk)
        {
            if (checkGrounpIsAllRight)
            {
                if (Time.time - checkIsAllRightTime > 1)
                {
                   return true;
                }
            }
            else
            {
                checkGrounpIsAllRight = true;
                checkIsAllRightTime = Time.time;
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return false;
    }

    /// <summary>
    /// Removes the target and flag at index, so later entries shift down by one; nothing is removed
    /// while listRandomPos is empty.
    /// </summary>
    public void destoryRandom(int index)
    {
        if (listRandomPos.Count > 0)
        {
            groupRandomMoveOver.RemoveAt(index);
            listRandomPos.RemoveAt(index);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Stops the Update loop and calls stop on every member, even members that have no target.
    /// </summary>
    public void endRandomMove()
    {
        isStartRandom = false;
        for (int i = 0; i < groupAI.groupAIList.Count; i++)
        {
            groupAI.groupAIList[i].stop();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// mapIndex is 1-based. Every child whose name contains "defence" becomes a point, and finding
    /// any point sets isHaveDefencePath.
    /// </summary>
    public void init()
    {
        Transform trans = groupAI.mapList[groupAI.myGroup.mapIndex - 1].transform;
        for (int i = 0; i < trans.childCount;i++ )
        {
            if (trans.GetChild(i).name.Contains("defence"))
            {
                groupAI.isHaveDefencePath = true;
                groupPosList.Add(trans.GetChild(i).position);
            }
        }
        // For groups that are not warplanes, each point's y is replaced with the value from
        // All_Powerful_Func.setPositionY, while x and z are kept.
        if (!groupAI.checkIsWarplaneGroup())
        {
            for (int i = 0; i < groupPosList.Count; i++)
            {
                float tmpY = All_Powerful_Func.setPositionY(groupPosList[i]);
                Vector3 pos1 = groupPosList[i];
                Vector3 pos2 = groupPosList[i];
                groupPosList[i] = new Vector3(pos1.x, tmpY, pos2.z);
            }
        }
        for (int i = 0; i < groupPosList.Count; i++)
        {
            groupPosCanStandList.Add(true);                                 
        }
        if ( groupAI.checkIsShipGroup() || groupAI.checkIsWarplaneGroup() )
        {
            isCarry = true;
        }
       
        // Member i is placed on point i only when there are at least as many points as members;
        // otherwise no member is moved.
        if (groupAI.groupAIList.Count <= groupPosList.Count)
        {
            for (int i = 0; i < groupAI.groupAIList.Count; i++)
            {
                groupAI.groupAIList[i].transform.position = groupPosList[i];
            }
        }
        // Units per second; each step multiplies it by Time.deltaTime.
        speed = groupAI.myGroup.speed;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    
    /// <summary>
    /// Advances one unit by one frame toward target. It returns false while the unit is still
    /// moving and true once the unit is snapped onto the target and stop has been called. Example:
    /// speed 10 and deltaTime 0.02 give a 0.2 step, so the arrival threshold is 0.04; at a
    /// horizontal distance of 0.15 the squared distance is 0.0225, and the unit snaps.
    /// </summary>
    public bool moveToTarget(Base_AI baseAI,Vector3 target)
    {
        Vector3 distance = (target - baseAI.transform.position);
        float deltaTime = Time.deltaTime;
        // Only x and z take part in the test, so a difference in height never delays arrival.
        if (distance.x * distance.x + distance.z * distance.z >= speed * speed * deltaTime * deltaTime)
        {
            // Carried units move along the 3D direction, but their y is reset to the current
            // height.
            if (isCarry)
            {
                Vector3 moveTo = baseAI.transform.position + distance.normalized * speed * deltaTime;
                moveTo = new Vector3(moveTo.x, baseAI.transform.position.y, moveTo.z);
                baseAI.transform.position = moveTo;
            }
            else
            {
                Vector3 moveTo = baseAI.transform.position + distance.normalized * speed * deltaTime;
                // Ground units ask the height manager for the height at the next step.
                float heightTmp = SO_Scene.instance.heightManager.getHeightPosition(moveTo);

                // When no height is available, or the unit is not visible, the unit steps without
                // snapping to the height or tilting.
                if (heightTmp == SO_HeightManager.notInReach || !baseAI.checkIsVisiable())
                {
                    baseAI.transform.position = moveTo;
                }
                else
                {
                    // The tilt aims at the next step at the sampled height. Quaternion.Lerp clamps
                    // its factor of 50*deltaTime to 1, so at 60 fps (0.0167 s) the unit turns
                    // about 83% of the way each frame.
                    Vector3 verticalDirection = new Vector3(moveTo.x, heightTmp, moveTo.z) - baseAI.transform.position;

                    Quaternion verticalRotation = Quaternion.identity;
                    // LookRotation needs a non-zero direction, so a zero offset keeps the identity
                    // rotation.
                    if (verticalDirection != Vector3.zero)
                        verticalRotation = Quaternion.Lerp(baseAI.transform.rotation, Quaternion.LookRotation(verticalDirection), 50 * deltaTime);


                    // When isRightDirection is true, the current yaw is kept and only pitch and
                    // roll come from the lerped rotation. Otherwise yaw is forced to 0 and pitch
                    // and roll are negated.
                    if (baseAI.isRightDirection())
                    {
                        baseAI.transform.eulerAngles = new Vector3(verticalRotation.eulerAngles.x, baseAI.transform.eulerAngles.y, verticalRotation.eulerAngles.z);
                    }
                    else
                    {
                        baseAI.transform.eulerAngles = new Vector3(-verticalRotation.eulerAngles.x, 0, -verticalRotation.eulerAngles.z);
                    }

                    baseAI.transform.position = new Vector3(moveTo.x, heightTmp, moveTo.z);
                }
            }
            // move runs on every frame the unit is still travelling.
            baseAI.move();
            return false;
        }
        else
        {
            // Arrival: the unit is placed exactly on the target, and carried units keep their own
            // y.
            Vector3 moveTo = target;
            if (isCarry)
            {
                baseAI.transform.position = new Vector3(moveTo.x, baseAI.transform.position.y, moveTo.z);
            }
            else
            {
                float heightTmp = SO_Scene.instance.heightManager.getHeightPosition(moveTo);
                if (heightTmp != SO_HeightManager.notInReach && baseAI.checkIsVisiable())
                {


                }

                // Ground units take the target's own y, which init may have adjusted, and get the
                // same tilt rule as while moving.
                Vector3 verticalDirection = moveTo - baseAI.transform.position;

                Quaternion verticalRotation = Quaternion.identity;
                if (verticalDirection != Vector3.zero)
                    verticalRotation = Quaternion.Lerp(baseAI.transform.rotation, Quaternion.LookRotation(verticalDirection), 50 * deltaTime);

                if (baseAI.isRightDirection())
                {
                    baseAI.transform.eulerAngles = new Vector3(verticalRotation.eulerAngles.x, baseAI.transform.eulerAngles.y, verticalRotation.eulerAngles.z);
                }
                else
                {
                    baseAI.transform.eulerAngles = new Vector3(-verticalRotation.eulerAngles.x, 0, -verticalRotation.eulerAngles.z);
                }

                baseAI.transform.position = moveTo;
            }
            // Once a unit sits on its target the distance test fails at once, so later frames keep
            // returning true and calling stop.
            baseAI.stop();
            GunshipGameLogShow.Instance.FuncShowLogic();
            return true;
        }
    }

    /// <summary>
    /// 获得随机可站立的位置
    /// </summary>
    /// <returns></returns>
    public Vector3 seekCanStandPosition()
    {
        // Random.Range with int bounds excludes the maximum, so the index lies in 0..count-1. The
        // loop exits only after it finds a free point, which it then marks taken. When every
        // point is already taken, all points are freed again, so members beyond the number of
        // points share points.
        int count = groupPosList.Count;
        Vector3 standPosition = Vector3.zero;
        bool isOk = false;
        int index = 0;
        if (!groupPosCanStandList.Contains(true))
        {
            for (int i = 0; i < count; i++)
            {
                groupPosCanStandList[i] = true;
            }
        }
        while (!isOk)
        {
            index = Random.Range(0, count);
            if (groupPosCanStandList[index])
            {
                isOk = true;
                groupPosCanStandList[index] = false;
                standPosition = groupPosList[index];
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return standPosition;
    }

    /// <summary>
    /// 开始随机移动
    /// </summary>
    public void startRandomMove()
    {
        // Clears the settle window, the rotate phase, the targets and the free flags before new
        // points are chosen.
        checkGrounpIsAllRight = false;
        isRotateOk = false;
        listRandomPos.Clear();
        groupRandomMoveOver.Clear();
        for (int i = 0; i < groupPosCanStandList.Count; i++)
        {
            groupPosCanStandList[i] = true;    
        }

        // A carried group gets a single target, so updateRotate and updateMove only drive
        // groupAIList[0].
        if (isCarry)
        {
            listRandomPos.Add(seekCanStandPosition());
            groupRandomMoveOver.Add(false);
        }
        else
        {
            for (int i = 0; i < groupAI.groupAIList.Count; i++)
            {
               listRandomPos.Add(seekCanStandPosition());
               groupRandomMoveOver.Add(false);
            }
        }
        isStartRandom = true;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    // Update is called once per frame
    void Update ()
    {
        // After the game ends no rotating or moving happens.
        if (!GunshipGameData.isGameEnd)
        {
            if (isStartRandom)
            {
                // The rotate phase always comes first, and movement starts only after updateRotate
                // reports that every member is turned.
                if (isRotateOk)
                {
                    updateMove();
                }
                else
                {
                    updateRotate();
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Each flag is overwritten every frame, so a unit pushed off its target reads false again.
    /// </summary>
    public void updateMove()
    {
        for (int i = 0; i < groupRandomMoveOver.Count; i++)
        {
            groupRandomMoveOver[i] = moveToTarget(groupAI.groupAIList[i], listRandomPos[i]);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Starts by assuming every member is turned, and any member whose rotate call returns false
    /// resets that for the next frame. Only the horizontal direction is used, and a zero direction
    /// rotates toward the identity.
    /// </summary>
    public void updateRotate()
    {
        isRotateOk = true;
        for (int i = 0; i < listRandomPos.Count; i++)
        {
            Vector3 distance = listRandomPos[i] - groupAI.groupAIList[i].transform.position;
            distance = new Vector3(distance.x, 0, distance.z);
            bool isOk = true;
            if (distance == Vector3.zero)
            {
                isOk = groupAI.groupAIList[i].rotate(Quaternion.Euler(Vector3.zero));
            }
            else
            {
                isOk = groupAI.groupAIList[i].rotate(Quaternion.LookRotation(distance));
            }
            if (!isOk)
            {
                isRotateOk = isOk;
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }


}
