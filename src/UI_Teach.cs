/*
 * Each public start and end pair names a step by a string and goes through teachStart and
 * teachEnd, which share nowStep, target and the hint's parent. Only one step shows at a time: a
 * new start replaces the current one without ending it, so the old step's end call no longer
 * matches and does nothing. LateUpdate keeps the hand on the target and closes the hint when the
 * target is hidden.
 */
using UnityEngine;

/// <summary>
/// The menu's tutorial: a hand with a line of text that points at the next thing to tap. Each
/// step has a start, which points at its target, and an end, which takes the hint away if that
/// step is still showing. The hand follows its target every frame and goes when the target is
/// hidden, so a step also ends with the screen it points into.
/// </summary>
public class UI_Teach : MonoBehaviour
{
    public static UI_Teach instance;

    //教程提示的父物体
    public GameObject teachParentGo;
    //指示的手
    public Transform handTran;
    //提示文字
    public UILabel teachLabel;

    private string nowStep = string.Empty;
    private Transform target;
    private Transform orgParent;

    void Awake()
    {
        instance = this;
        // The original parent is kept so hints moved under another panel can be put back.
        orgParent = teachParentGo.transform.parent;
        NGUITools.SetActive(teachParentGo, false);
    }

    private void teachStart(string step, Transform target, string des)
    {
        // Most steps use the original parent; only levelStart passes a panel of its own.
        teachStart(step, target, des, orgParent);
    }

    private void teachStart(string step, Transform target, string des, Transform parent)
    {
        nowStep = step;
        this.target = target;
        // Reparenting makes the hint move and clip with that panel's content.
        teachParentGo.transform.parent = parent;
        teachLabel.text = des;
        NGUITools.SetActive(teachParentGo, true);
        // The hand is placed at once, so it does not show at the old target for a frame before
        // LateUpdate moves it.
        handTran.position = target.position;
    }

    private void teachEnd(string step)
    {
        // Ending a step that is not the one showing changes nothing, so end calls can be made
        // freely.
        if (nowStep == step)
        {
            nowStep = string.Empty;
            target = null;
            NGUITools.SetActive(teachParentGo, false);
            // The parent is restored after hiding, so the next step starts from the original
            // parent unless one is given.
            teachParentGo.transform.parent = orgParent;
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the hand follows targets moved this frame, such as a
    /// scrolled map.
    /// </summary>
    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        // activeInHierarchy is false when the target or any of its parents is hidden, so closing
        // the screen ends the step.
        if (!target.gameObject.activeInHierarchy)
        {
            // nowStep always matches itself, so this always closes the hint.
            teachEnd(nowStep);
            return;
        }
        handTran.position = target.position;
    }

    #region 主界面与关卡
    public void mainBattleToStart()
    {
        // mainButton is indexed from PRIZE_BUTTON, so the battle button's sign is taken relative
        // to it.
        GameObject battleButton = UI_Main.instance.mainButton[UI_Main_Button_SIGN.BATTLE_BUTTON - UI_Main_Button_SIGN.PRIZE_BUTTON];
        teachStart("mainBattle", battleButton.transform, "Tap BATTLE to choose a mission.");
    }

    public void mainBattleToEnd()
    {
        teachEnd("mainBattle");
    }

    //指向关卡, 提示放在关卡地图的面板里, 随地图移动
    public void levelStart(UISprite levelSprite, int level, GameObject teachPanel)
    {
        // Put under the map's panel, the hint scrolls with the level it points at; levelEnd puts
        // it back.
        teachStart("level", levelSprite.transform, "Tap level " + level + " to see its mission.", teachPanel.transform);
    }

    public void levelEnd()
    {
        teachEnd("level");
    }

    public void startLevelStart()
    {
        teachStart("startLevel", UI_Task2.instance.taskInfoUnit.taskDescribeNextButton.transform, "Tap here to get ready for the mission.");
    }

    public void startLevelEnd()
    {
        teachEnd("startLevel");
    }

    public void startBattleStart()
    {
        teachStart("startBattle", UI_Upgrade.instance.upgradeChooseArmamentTypeUnit.battleBtn.transform, "Tap here to start the battle.");
    }

    public void startBattleEnd()
    {
        teachEnd("startBattle");
    }

    //boss 模式的入口
    public void teachBossStart()
    {
        teachStart("boss", UI_Main.instance.bossCanPlayObj.transform, "BOSS mode is open: challenge the bosses here.");
    }

    public void teachBossEnd()
    {
        teachEnd("boss");
    }

    public void teachPrizeStart(GameObject prizeButtonParent)
    {
        teachStart("prize", prizeButtonParent.transform, "Collect your rewards on these pages.");
    }

    public void teachPrizeEnd()
    {
        teachEnd("prize");
    }
    #endregion

    #region 武器升级
    public void upgradeChooseArmamentStart(ArmamentTypeUnit unit)
    {
        teachStart("upgradeChoose", unit.armamentPicSpr.transform, "Tap a weapon to see it.");
    }

    public void upgradeChooseArmamentEnd()
    {
        teachEnd("upgradeChoose");
    }

    public void upgradeClickStart()
    {
        teachStart("upgradeClick", UI_Upgrade.instance.upgradeEnterInfoUnit.upgradeButton.transform, "Tap UPGRADE to make the weapon stronger.");
    }

    public void upgradeClickEnd()
    {
        teachEnd("upgradeClick");
    }

    public void upgradeComfirmStart()
    {
        teachStart("upgradeComfirm", UI_Upgrade.instance.upgradeComfirmInfoUnit.upgradeConfirmButton.transform, "Confirm the upgrade.");
    }

    public void upgradeComfirmEnd()
    {
        teachEnd("upgradeComfirm");
    }

    public void lackClipTeachStart(ArmamentTypeUnit unit)
    {
        teachStart("lackClip", unit.armamentPicSpr.transform, "This weapon is out of ammo. Tap it.");
    }

    public void lackClipTeachEnd()
    {
        teachEnd("lackClip");
    }

    public void showClipTeachStart()
    {
        // This step is closed by LateUpdate once the ammo button is hidden, or replaced by the
        // next step's start.
        teachStart("showClip", UI_Upgrade.instance.upgradeEnterInfoUnit.addClipButton.transform, "Buy ammo here.");
    }

    public void addHealthStart()
    {
        teachStart("addHealth", UI_Upgrade.instance.upgradeChooseArmamentTypeUnit.addHealthBtn.transform, "Tap here to raise the helicopter's HP.");
    }

    public void addHealthEnd()
    {
        teachEnd("addHealth");
    }
    #endregion
}
