/*
 * Advances achievement progress and announces a stage when it is newly completed. checkAccom turns
 * the enum value into a 0-based index, adds count through DocFileData, and on completion posts a
 * notification. In scene 1 it also refreshes the award screen or the main screen, depending on
 * which one is showing.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

public class SO_Accomplishment : MonoBehaviour
{
    [FormerlySerializedAs("achievementUI")]
    public AccomplishmentUI accomplishmentUI;

    public static SO_Accomplishment instance;
    private int typeIndex;
    public UI_Main mainUI;

    void Awake()
    {
        instance = this;
    }

    public void checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE type)
    {
        checkAccom(type, 1);
        
    }

    public void checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE type, int count)
    {
        // The achievement enum starts at 1, so subtracting 1 gives the list index.
        typeIndex = (int)type - 1;
        if (commonCheckAccom(typeIndex, count))
        {
            UI_Notify.instance.post(type);
            if (Application.loadedLevel == 1)
            {
                if (mainUI.myState == UI_Main.STATE.award)
                {
                    accomplishmentUI.informUI();
                }
                else if (mainUI.myState == UI_Main.STATE.main)
                {
                    mainUI.postUI();
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Returns true only when this call crossed the current stage's threshold: the stage must still
    /// exist, progress must now be at least typePara, and progress minus count must have been below
    /// it. Example: threshold 10, progress 8, count 3 gives 11 &gt;= 10 and 8 &lt; 10, so true; a
    /// next call from 11 to 12 gives false.
    /// </summary>
    public bool commonCheckAccom(int typeIndex, int count)
    {
        DocFileData.setAccomProgressData(typeIndex, count);

        List<AccomplishmentCvsReader.Accplishment> acc = AccomplishmentCvsReader.instance.getAccomList(typeIndex);

        if (DocFileData.accomplishmentStage[typeIndex] < acc.Count && DocFileData.accomplishmentProgressData[typeIndex] >= acc[DocFileData.accomplishmentStage[typeIndex]].typePara
            && DocFileData.accomplishmentProgressData[typeIndex] - count < acc[DocFileData.accomplishmentStage[typeIndex]].typePara)
        {
            DocFileData.haveCompleteAccom();
            return true;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
        return false;
    }

}
