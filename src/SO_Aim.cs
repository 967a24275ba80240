/*
 * Updates the aiming reticle each frame of active play. It scans the hostile AI list for active,
 * living, non-friendly units within display range. It records the smallest X and Y stability
 * percentages, along with the transform of the unit with the smallest X percentage. It checks
 * whether any unit lies inside the missile-shot bounds and passes that result to
 * isInDejectileBounds1, which changes the reticle widget only when the answer differs from the
 * previous frame. Start saves the widget's local position, which is restored whenever the reticle
 * leaves the locked look.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class SO_Aim : MonoBehaviour
{
    public SO_Controler controler;

    [FormerlySerializedAs("aimParent")]
    public GameObject aimParentGo;

    [FormerlySerializedAs("trackMissileAimCircle")]
    public GameObject orbitalDejectileAimCircle;

    [FormerlySerializedAs("missileAimCircleWidget")]
    public UISprite DejectileAimCircleWidget;
    /// <summary>
    /// Captured in Start and restored each time the reticle returns to the unlocked look.
    /// </summary>
    private Vector3 missileAimCircleWidgetLocalPosition;

    public int width;
    public int height;

    public bool isIn;

    public Vector3 position;

    /// <summary>
    /// Reset every frame; 1 means no unit was found, and a smaller value from a nearer-centred unit
    /// wins.
    /// </summary>
    public bool isInStabilityY;
    public float percentStabilityY;
    public bool isInstabilityX;
    public float percentStabilityX;

    /// <summary>
    /// The unit with the lowest X percentage in the latest frame that found one; it is not cleared
    /// when no unit qualifies.
    /// </summary>
    public Transform tran;

    public static SO_Aim instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Acts only when isIn changes, so repeated calls with the same value leave the widget alone.
    /// Locked uses a 30x30 opaque tinted sprite; unlocked uses a 45x45 sprite at alpha 100/255,
    /// back at its saved position.
    /// </summary>
    public void isInDejectileBounds1(bool isIn, Vector3 pos)
    {
        if (this.isIn != isIn)
        {
            this.isIn = isIn;
            if (isIn)
            {
                DejectileAimCircleWidget.spriteName = "mzj_03";
                DejectileAimCircleWidget.width = 30;
                DejectileAimCircleWidget.height = 30;
                DejectileAimCircleWidget.color = new Color(1f, 225f / 255, 11f / 255, 1);
            }
            else
            {
                DejectileAimCircleWidget.spriteName = "mzj_02";
                DejectileAimCircleWidget.width = 45;
                DejectileAimCircleWidget.height = 45;
                DejectileAimCircleWidget.transform.localPosition = missileAimCircleWidgetLocalPosition;
                DejectileAimCircleWidget.color = new Color(1, 1, 1, 100f / 255);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }


    void Start()
    {

        missileAimCircleWidgetLocalPosition = DejectileAimCircleWidget.transform.localPosition;
        position = aimParentGo.transform.position;
    }

    void Update()
    {
        // Runs only after the game has started and while it is neither ended nor paused.
        if (!GunshipGameData.isGameEnd && !GunshipGameData.isGamePause && GunshipGameData.isGameStart)
        {
            // The orbital aim circle is hidden on every frame.
            orbitalDejectileAimCircle.gameObject.active = false;
            bool inAiOne = false;
            isInStabilityY = false;
            isInstabilityX = false;
            percentStabilityY = 1;
            percentStabilityX = 1;

            Vector3 posTmpIn = Vector3.zero, posTmp = Vector3.zero;

            float distanceAi = 0;
            // Starts from the plane's autoAim value, adds 700 when the camera is switched, then
            // squares the result: 300 becomes 1000 and then 1,000,000.
            float removedSquareMissile = controler.warplane.autoAim;
            if (SO_CameraShotFarAndNear.instance.isSwitched)
            {
                removedSquareMissile += 700;
            }
            removedSquareMissile = removedSquareMissile * removedSquareMissile;
            for (int i = 0; i < controler.hostileAI.baseAIList.Count; i++)
            {
                // Inactive units, dead units and units in a friendly group are skipped.
                if (controler.hostileAI.baseAIList[i].gameObject.active && !controler.hostileAI.baseAIList[i].isDied && !controler.hostileAI.baseAIList[i].grounp_AI.isFriend)
                {
                    distanceAi = controler.hostileAI.baseAIList[i].distanceToPlane;
                    posTmp = controler.hostileAI.baseAIList[i].cameraView;
                    if (distanceAi <= GlobalDefineData.AI_DISPLAY_DOUBLE_DISTANCE)
                    {
                        // A result of -1 means the unit lies outside the Y stability bounds;
                        // otherwise the lowest value is kept.
                        float percent = controler.warplane.getInStabilityBoundsPercentY(posTmp);
                        if (percent != -1)
                        {
                            if (percent < percentStabilityY)
                            {
                                percentStabilityY = percent;
                            }
                            isInStabilityY = true;
                        }
                        percent = controler.warplane.getInStabilityBoundsPercentX(posTmp); if (percent != -1)
                        {
                            if (percent < percentStabilityX)
                            {
                                percentStabilityX = percent;
                                tran = controler.hostileAI.baseAIList[i].transform;
                            }
                            isInstabilityX = true;
                        }
                    }
                    //判断是否在定向导弹内
                    if (distanceAi < GlobalDefineData.AI_DISPLAY_DOUBLE_DISTANCE && distanceAi < removedSquareMissile)
                    {
                        // Every match calls SO_Teach.targetInAim, and the last matching unit in
                        // list order supplies posTmpIn.
                        if (controler.warplane.isInMissileShotBounds(posTmp))
                        {
                            inAiOne = true;
                            posTmpIn = posTmp;
                            SO_Teach.instance.targetInAim();
                        }
                    }
                }
            }
            // Called once per frame with whether any unit was inside the missile bounds.
            isInDejectileBounds1(inAiOne, posTmpIn);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
