/*
 * Manages the enemy groups of a level. setGrounpData is called once per group and appends its
 * movement and fight settings to two parallel lists whose indices match. When
 * GunshipGameData.isGounpMake is set, init copies per-category unit counts into the pool, builds
 * the level's units and calls grounpInit, which spawns one Group_AI per stored entry. Update
 * relinks nearby groups every fifth frame, and reset destroys all groups and spawns them again
 * from the same stored data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Hostile_AI : MonoBehaviour
{
    /// <summary>
    /// Squared distances, compared against SqrMagnitude without a square root: 32400 = 180², 129600
    /// = 360². updateLinkGrounpMessage compares against them.
    /// </summary>
    private const float link_grounp_common_distance = 32400f;
    private const float link_grounp_ship_distance = 129600f;
    public static Hostile_AI instance;
    public AI_ArrayList baseAIList = new AI_ArrayList();
    public SO_Controler controler;
    public Group_AI grounpAIObj;
    private List<Group_AI.GROUNP_FIGHT> grounpFightDataList = new List<Group_AI.GROUNP_FIGHT>();
    private List<Group_AI.GROUNP> grounpDataList = new List<Group_AI.GROUNP>();
    public List<Group_AI> grounpAIList = new List<Group_AI>();
    public bool isLackGrounp;
    public int count;
    public int randomCount;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// isLackGrounp becomes true while fewer than three groups have isBlush set: two such groups
    /// give true, three give false.
    /// </summary>
    public void checkLackGrounp()
    {
        int blushCount = 0;
        for (int i = 0; i < grounpAIList.Count; i++)
        {
            if (grounpAIList[i].isBlush)
            {
                blushCount++;
            }
        }
        if (blushCount >= 3)
        {
            isLackGrounp = false;
        }
        else
        {
            isLackGrounp = true;
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// memberList is stored by reference, not copied. grounpIndex is always 1, and any nonzero
    /// flushFromDistance counts as true.
    /// </summary>
    public void setGrounpData(int index, int mapIndex, float grounpDirection, float speed, float attackDis, float defenceDistance, float flushTime, float waitAvoidRate, float attackAvoidRate, int flushFromDistance, int flushDueToMission, int memberCount, List<string> memberList)
    {
        Group_AI.GROUNP item = new Group_AI.GROUNP();
        item.index = index;
        item.produceTime = flushTime;
        item.mapIndex = mapIndex;
        item.speed = speed;
        item.waitAvoidRate = waitAvoidRate;
        item.attackAvoidRate = attackAvoidRate;
        item.directionAngle = grounpDirection;
        item.grounpIndex = 1;
        item.flushMission = flushDueToMission;
        if (flushFromDistance == 0)
        {
            item.isFlushFromDistance = false;
        }
        else
        {
            item.isFlushFromDistance = true;
        }
        item.grounpMemberDetail = memberList;
        Group_AI.GROUNP_FIGHT typeFight = new Group_AI.GROUNP_FIGHT();
        typeFight.stateAI = new StateAI();
        typeFight.attackDistance = attackDis;
        typeFight.prepareDistance = defenceDistance;
        // When checkAIDataFix holds, avoidance is turned off and both distances shrink by a tenth;
        // for example, an attack distance of 100 becomes 90.
        if (SO_MobileLayer.checkAIDataFix())
        {
            item.waitAvoidRate = item.attackAvoidRate = 0f;
            typeFight.attackDistance *= 0.9f;
            typeFight.prepareDistance *= 0.9f;
        }
        grounpDataList.Add(item);
        grounpFightDataList.Add(typeFight);
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Appends to grounpAIList without clearing it; reset clears the list before calling this.
    /// groupListIndex ties each spawned group to its entry in the two data lists.
    /// </summary>
    public void grounpInit()
    {
        for (int i = 0; i < grounpDataList.Count; i++)
        {
            Group_AI group_ai = Instantiate(grounpAIObj) as Group_AI;
            group_ai.myGroup = grounpDataList[i];
            group_ai.myGroupFight = grounpFightDataList[i];
            group_ai.groupListIndex = i;
            group_ai.myGroupFight.stateAI.reset();
            group_ai.startGame(false);
            grounpAIList.Add(group_ai);
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void setGrounpFlushed()
    {
        for (int i = 0; i < grounpAIList.Count; i++)
        {
            grounpAIList[i].setBlushStart();
            for (int j = 0; j < grounpAIList[i].groupAIList.Count; j++)
            {
                grounpAIList[i].groupAIList[j].setHealthGuiFalse();
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// The loops read fixed numbers of entries from the reader's lists (3 person, 3 plane, 6 tank,
    /// 4 ship, 10 building), so each list must hold at least that many. The entries are appended to
    /// the pool's lists.
    /// </summary>
    public void init()
    {
        if (GunshipGameData.isGounpMake)
        {
            for (int i = 0; i < 3; i++)
            {
                SO_Pool.instance.myAIPool.enemyMember.personEveryListCount.Add(AI_ContainerCreatorCvsReader.instance.AiCreateList.personListCount[i]);
            }
            for (int j = 0; j < 3; j++)
            {
                SO_Pool.instance.myAIPool.enemyMember.planeEveryListCount.Add(AI_ContainerCreatorCvsReader.instance.AiCreateList.planeListCount[j]);
            }
            for (int k = 0; k < 6; k++)
            {
                SO_Pool.instance.myAIPool.enemyMember.tankEveryListCount.Add(AI_ContainerCreatorCvsReader.instance.AiCreateList.tankListCount[k]);
            }
            for (int m = 0; m < 4; m++)
            {
                SO_Pool.instance.myAIPool.enemyMember.shipEveryListCount.Add(AI_ContainerCreatorCvsReader.instance.AiCreateList.shipListCount[m]);
            }
            for (int n = 0; n < 10; n++)
            {
                SO_Pool.instance.myAIPool.enemyMember.buildingEveryListCount.Add(AI_ContainerCreatorCvsReader.instance.AiCreateList.buildingListCount[n]);
            }
            baseAIList = SO_Pool.instance.myAIPool.createLevel();
            grounpInit();
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void reset()
    {
        randomCount = 0;
        // Iterates over an array copy so the list can be cleared afterwards. DestroyImmediate
        // removes each group within this frame, before grounpInit spawns the replacements.
        Group_AI[] groups = grounpAIList.ToArray();
        for (int i = 0; i < groups.Length; i++)
        {
            controler.so_grounpStateDisplay.deleteGrounp(groups[i]);
            groups[i].clearAll();
            DestroyImmediate(groups[i].gameObject);
        }
        grounpAIList.Clear();
        grounpInit();
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void aimLineShow()
    {
    }

    private void Update()
    {
        // The test uses count before the increment, and count wraps to 0 after reaching 20. Links
        // are therefore rebuilt at values 0, 5, 10 and 15, which is once every five frames.
        if ((count++) % 5 == 0)
        {
            updateLinkGrounpMessage();
        }
        if (count >= 20)
        {
            count = 0;
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Clears every group's two link slots and linkIndex, then checks each unordered pair once,
    /// because k starts after j. Only groups with isBlush set that are not warplane groups take
    /// part, and the distance is measured between their coreAI positions.
    /// </summary>
    public void updateLinkGrounpMessage()
    {
        for (int i = 0; i < grounpAIList.Count; i++)
        {
            grounpAIList[i].linkGroup[0] = null;
            grounpAIList[i].linkGroup[1] = null;
            grounpAIList[i].linkIndex = 0;
        }
        Group_AI laterGroup = null;
        Group_AI earlierGroup = null;
        float sqrDistance = 0f;
        for (int j = 0; j < grounpAIList.Count; j++)
        {
            earlierGroup = grounpAIList[j];
            if (grounpAIList[j].isBlush && !grounpAIList[j].checkIsWarplaneGroup())
            {
                for (int k = j + 1; k < grounpAIList.Count; k++)
                {
                    laterGroup = grounpAIList[k];
                    if ((laterGroup != null) && (laterGroup.isBlush && !laterGroup.checkIsWarplaneGroup()))
                    {
                        sqrDistance = Vector3.SqrMagnitude(earlierGroup.coreAI.transform.position - laterGroup.coreAI.transform.position);
                        // Only the earlier group in list order decides which limit applies.
                        // Example: groups 200 apart give 40000, which is linked if the earlier one
                        // is a ship group (limit 129600) but not otherwise (limit 32400). Pairs
                        // with a squared distance below 10, about 3.2 units apart, are never
                        // linked.
                        if (earlierGroup.checkIsShipGroup())
                        {
                            if ((sqrDistance >= 10f) && (sqrDistance <= link_grounp_ship_distance))
                            {
                                earlierGroup.setLinkGroup(laterGroup);
                                laterGroup.setLinkGroup(earlierGroup);
                            }
                        }
                        else if ((sqrDistance >= 10f) && (sqrDistance <= link_grounp_common_distance))
                        {
                            earlierGroup.setLinkGroup(laterGroup);
                            laterGroup.setLinkGroup(earlierGroup);
                        }
                    }
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
