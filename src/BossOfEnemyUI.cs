using UnityEngine;

/// <summary>
/// The boss mode screen: three bosses, each with eight difficulties, level 101 + type * 8 + diff
/// (the numbering of the level map's boss tiles and of the how-to-get codes). A boss opens once
/// the player's stars reach its bossLockStar, and is played while DocFileData has chances left
/// for it today. A difficulty opens with its boss tile on the level map (tile diff * 3 + type).
/// Choosing one opens the mission through UI_Task2 with isBoss set, so back there returns here. The screen is the prefab
/// ngui/logic/boss, loaded on first display into bossUnit; its parts are found by name:
/// bossTypeParent, bossDiffParent, bossType0-2 (buttons), bossTypeLock0-2, bossTypeLabel0-2
/// (UILabel), bossDiff0-7 (buttons), bossDiffLock0-7 and bossArrow.
/// </summary>
public class BossOfEnemyUI : UI_BaseLogic
{
    public static BossOfEnemyUI instance;

    //解锁三种boss需要的星星总数 (关卡地图上第1-3章boss关的要求)
    public static int[] bossLockStar = { 14, 34, 54 };
    public const int BOSS_TYPE_COUNT = 3;
    public const int BOSS_DIFF_COUNT = 8;
    private const int BUTTON_DIFF = 10;

    //boss界面的父物体
    public GameObject bossParentGo;
    //在boss模式中 (从boss模式进入的关卡返回时回到这里)
    public bool isBoss;

    //读取后的boss界面, 读取前为空
    public GameObject bossUnit { get; private set; }

    private GameObject typeParentGo;
    private GameObject diffParentGo;
    private GameObject arrowGo;
    private GameObject[] typeLockArr = new GameObject[BOSS_TYPE_COUNT];
    private UILabel[] typeLabelArr = new UILabel[BOSS_TYPE_COUNT];
    private GameObject[] diffBtnArr = new GameObject[BOSS_DIFF_COUNT];
    private GameObject[] diffLockArr = new GameObject[BOSS_DIFF_COUNT];
    private UI_BaseButton nguiBossButton;
    private int bossType;

    void Awake()
    {
        instance = this;
    }

    private void loadBossUnit()
    {
        GameObject unitGo = Instantiate(Resources.Load("ngui/logic/boss") as GameObject) as GameObject;
        All_Powerful_Func.setUILoadCommon(bossParentGo.transform, unitGo);
        bossUnit = unitGo;
        Transform[] allTransform = unitGo.GetComponentsInChildren<Transform>(true);
        typeParentGo = findPart(allTransform, "bossTypeParent");
        diffParentGo = findPart(allTransform, "bossDiffParent");
        arrowGo = findPart(allTransform, "bossArrow");
        for (int i = 0; i < BOSS_TYPE_COUNT; i++)
        {
            initButton(findPart(allTransform, "bossType" + i), ref nguiBossButton, i);
            typeLockArr[i] = findPart(allTransform, "bossTypeLock" + i);
            typeLabelArr[i] = findPart(allTransform, "bossTypeLabel" + i).GetComponent<UILabel>();
        }
        for (int i = 0; i < BOSS_DIFF_COUNT; i++)
        {
            diffBtnArr[i] = findPart(allTransform, "bossDiff" + i);
            diffLockArr[i] = findPart(allTransform, "bossDiffLock" + i);
            initButton(diffBtnArr[i], ref nguiBossButton, BUTTON_DIFF + i);
        }
    }

    private GameObject findPart(Transform[] allTransform, string partName)
    {
        for (int i = 0; i < allTransform.Length; i++)
        {
            if (allTransform[i].name.Equals(partName))
            {
                return allTransform[i].gameObject;
            }
        }
        Debug.LogError("boss screen has no part " + partName);
        return null;
    }

    //显示三种boss: 星星不够的上锁, 其余显示今天剩下的挑战次数
    public void bossTypeDisplay()
    {
        isBoss = true;
        if (bossUnit == null)
        {
            loadBossUnit();
        }
        showScreen(false);

        int starCount = DocFileData.getAllStarCount();
        for (int i = 0; i < BOSS_TYPE_COUNT; i++)
        {
            bool isLock = starCount < bossLockStar[i];
            NGUITools.SetActive(typeLockArr[i], isLock);
            typeLabelArr[i].text = isLock ? "[FFFF00]" + starCount + "[-]/" + bossLockStar[i] : "Chances: " + Mathf.Max(0, DocFileData.bossChanLeftTimes[i]);
        }
    }

    public void chooseBossType(int type)
    {
        if (DocFileData.getAllStarCount() < bossLockStar[type])
        {
            UI_OneItem.instance.showEasyTipsItem("Get " + bossLockStar[type] + " stars to unlock this boss.");
            return;
        }
        bossType = type;
        bossDiffDisplay();
    }

    //显示所选boss的难度
    public void bossDiffDisplay()
    {
        showScreen(true);
        for (int i = 0; i < BOSS_DIFF_COUNT; i++)
        {
            NGUITools.SetActive(diffLockArr[i], !checkDiffUnlock(i));
        }
        //"如何获得" 指向的难度
        if (GunshipGameData.howToGetBossType == bossType && GunshipGameData.howToGetBossDiff >= 0)
        {
            NGUITools.SetActive(arrowGo, true);
            arrowGo.transform.position = diffBtnArr[GunshipGameData.howToGetBossDiff].transform.position;
        }
        else
        {
            NGUITools.SetActive(arrowGo, false);
        }
    }

    private void showScreen(bool isDiff)
    {
        UI_Main.instance.myState = UI_Main.STATE.boss;
        UI_OneItem.instance.show(UI_Main.STATE.boss);
        NGUITools.SetActive(bossParentGo, true);
        NGUITools.SetActive(typeParentGo, !isDiff);
        NGUITools.SetActive(diffParentGo, isDiff);
    }

    //难度跟着关卡地图上的 boss 关开放
    private bool checkDiffUnlock(int diff)
    {
        return diff * BOSS_TYPE_COUNT + bossType <= DocFileData.BosslevelPass_xt - 1;
    }

    public override void commonTapButton(UI_BaseButton obj)
    {
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
        if (obj.sign < BUTTON_DIFF)
        {
            chooseBossType(obj.sign);
        }
        else
        {
            chooseDiff(obj.sign - BUTTON_DIFF);
        }
    }

    public void chooseDiff(int diff)
    {
        int level = 101 + bossType * BOSS_DIFF_COUNT + diff;
        if (!checkDiffUnlock(diff))
        {
            UI_OneItem.instance.showEasyTipsItem("Complete the previous level to unlock.");
        }
        else if (!DocFileData.checkThisBossLevelCanPlay(level))
        {
            UI_OneItem.instance.showEasyTipsItem("Run out chances,come back tomorrow.");
        }
        else
        {
            GunshipGameData.level = level;
            NGUITools.SetActive(bossParentGo, false);
            UI_Main.instance.myState = UI_Main.STATE.battle;
            UI_Task2.instance.show(UI_Task2.STATE.missionDestribe);
        }
    }

    //难度页返回boss页, boss页返回主界面
    public void back()
    {
        if (NGUITools.GetActive(diffParentGo))
        {
            bossTypeDisplay();
        }
        else
        {
            isBoss = false;
            NGUITools.SetActive(bossParentGo, false);
            UI_Main.instance.show();
            UI_Main.instance.playAni(true, false);
        }
    }
}
