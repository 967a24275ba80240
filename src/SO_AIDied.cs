/*
 * Handles each AI death. An enemy killed by a player shot pays its award, which adds to the
 * destroyed count, the result prize and the coin display, looked up by aiTypeIndex. Every death,
 * friendly or not, is then recorded with SO_Task and the tasks are checked again. The most recent
 * Awake owns the static instance.
 */
using UnityEngine;

public class SO_AIDied : MonoBehaviour
{
    public static SO_AIDied instance;
    public SO_Task.DieCount dieCountTmp;


    void Awake()
    {
        instance = this;
    }

    public void dieAI(bool isFriendly, Base_AI.SHOW_TYPE type, Base_AI baseAI)
    {
        if (!isFriendly && baseAI.isPlayerShot)
        {
            getDiedPrize(baseAI);
        }

        SO_Task.instance.addAIDie(baseAI.aiTypeIndex, isFriendly);
        SO_Task.instance.checkTask();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }


    public void getDiedPrize(Base_AI baseAI)
    {
        AI_StyleCvsReader.TypeDetail detail = AI_StyleCvsReader.instance.getTypeDetail(baseAI.aiTypeIndex);
        SO_Result.instance.destroyedNum++;
        SO_Result.instance.destroyedPrize += detail.award;
        UI_Play.instance.updateCalulateCoin(detail.award);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

}
