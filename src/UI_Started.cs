using UnityEngine;

/// <summary>
/// The menu scene's start screen (the battle scene has its own UI_Start). init, from
/// JumpToStartUI.Start, prepares the menu: the tables and the screens that load once, then a short
/// loading view while the menu's screens are shown once and hidden again. After it the menu opens
/// where the last battle sent the player (level map, next level, upgrade or main menu), or on the
/// start screen on a fresh start. The start screen enters the main menu or opens the settings;
/// back on it leaves the game. load shows the loading view before the battle scene loads. init
/// fades the music in to the saved level, load fades it down.
/// </summary>
public class UI_Started : UI_BaseLogic
{
    public static UI_Started instance;

    //开始界面
    public GameObject startParentGo;
    public GameObject startButton;
    public GameObject settingButton;
    //最上层的UI父物体, 设置界面放在这里, 开始界面上也能打开
    public Transform upestUIParent;
    //读取界面
    public GameObject loadingParentGo;
    public UISprite progressSprite;
    public int progressMaxWidth = 800;
    //进入菜单后才计算游戏时间
    public bool canTouchCount;

    //菜单初始化的读取帧数
    private const int INIT_FRAME_COUNT = 10;
    //进入战斗前读取到的进度, 战斗场景的读取条从这里接着走
    private const int LOAD_PROGRESS = 30;
    private const float LOAD_TIME = 0.5f;
    //按钮标识
    private const int BUTTON_START = 0;
    private const int BUTTON_SETTING = 1;

    private int initFrame = -1;
    private bool isLoading;
    private float loadStartTime;
    private bool isSettingFromStart;
    private bool isNextLevel;
    private UI_BaseButton nguiStartButton;

    void Awake()
    {
        instance = this;
    }

    public void init()
    {
        //界面比例与平台标志: 其后的界面都要用
        GunshipGameData.init();
        //菜单出现: 背景音乐渐入到保存的音量
        AudioDebark.instance.playAudio();
        canTouchCount = false;
        NGUITools.SetActive(startParentGo, false);
        NGUITools.SetActive(loadingParentGo, true);
        showProgress(0);

        //下一关: 关卡地图的页按下一关来算
        isNextLevel = GunshipGameData.isToNextLevel && GunshipGameData.level < 42;
        if (isNextLevel)
        {
            GunshipGameData.level++;
        }
        UI_Main.instance.startInit();
        UI_Upgrade.instance.startInit();
        UI_Task2.instance.startInit();
        initButton(startButton, ref nguiStartButton, BUTTON_START);
        initButton(settingButton, ref nguiStartButton, BUTTON_SETTING);

        //界面先显示一次, 读取结束时再隐藏
        UI_OneItem.instance.startShow();
        UI_Upgrade.instance.startShow();
        UI_Setting.instance.startShow();
        initFrame = 0;
    }

    private void initOver()
    {
        UI_OneItem.instance.startUnshow();
        UI_Upgrade.instance.startUnShowed();
        UI_Upgrade.instance.playAni(false);
        UI_Setting.instance.unStartDisplay();
        NGUITools.SetActive(loadingParentGo, false);
        UI_Main.instance.showPlane(DocFileData.choosePlaneIndex);

        // Where the battle asked to return: the level map, the next level's mission, the upgrade
        // screen (its back leads to the mission) or the main menu. A fresh start shows this screen.
        if (GunshipGameData.isToLevel || GunshipGameData.isToNextLevel)
        {
            enterMenu();
            UI_Main.instance.unShow();
            UI_Main.instance.myState = UI_Main.STATE.battle;
            if (isNextLevel)
            {
                UI_Task2.instance.show(UI_Task2.STATE.missionDestribe);
            }
            else
            {
                UI_Task2.instance.show(UI_Task2.STATE.chooseCommonLevel);
            }
        }
        else if (GunshipGameData.isToUpgrade)
        {
            enterMenu();
            UI_Main.instance.unShow();
            UI_Main.instance.myState = UI_Main.STATE.upgrade;
            UI_Upgrade.instance.display(UI_Upgrade.FROM.mission);
        }
        else if (GunshipGameData.isToMain)
        {
            enterMenu();
            UI_Main.instance.mainInit();
        }
        else
        {
            UI_Main.instance.unShow();
            show();
        }
    }

    //离开开始界面, 显示道具栏和其中的金币, 钻石, 体力
    private void enterMenu()
    {
        canTouchCount = true;
        NGUITools.SetActive(startParentGo, false);
        UI_OneItem.instance.showAll();
        UI_OneItem.instance.show();
        NGUITools.SetActive(UI_OneItem.instance.itemParentGo, true);
    }

    //显示开始界面
    public void show()
    {
        canTouchCount = false;
        UI_Main.instance.myState = UI_Main.STATE.start;
        UI_OneItem.instance.state = UI_Main.STATE.start;
        UI_OneItem.instance.unShowAll();
        NGUITools.SetActive(startParentGo, true);
        UI_NotAllowToClick.instance.startNotAllow(GlobalDefineData.ANI_INVOKE_TIME);
    }

    public override void commonTapButton(UI_BaseButton obj)
    {
        if (obj.sign == BUTTON_START)
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            enterMenu();
            UI_Main.instance.mainInit();
        }
        else if (obj.sign == BUTTON_SETTING)
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            isSettingFromStart = true;
            UI_Setting.instance.show();
        }
    }

    //开始界面上返回: 保存后退出游戏
    public void back()
    {
        DocFileData.save();
        Application.Quit();
    }

    /// <summary>
    /// The settings closed (UI_Setting.unDisplay). Opened from this screen, the states go back to
    /// start; opened from the menu, the item bar is shown again for the screen UI_Setting.back
    /// returned to.
    /// </summary>
    public void settingToStart()
    {
        if (isSettingFromStart)
        {
            isSettingFromStart = false;
            UI_Main.instance.myState = UI_Main.STATE.start;
            UI_OneItem.instance.state = UI_Main.STATE.start;
        }
        else
        {
            UI_OneItem.instance.show(UI_Main.instance.myState);
        }
    }

    //进入战斗前的读取界面, 场景切换前不再接受点击
    public void load()
    {
        canTouchCount = false;
        isLoading = true;
        //背景音乐渐弱
        AudioDebark.instance.endAudio();
        loadStartTime = Time.realtimeSinceStartup;
        GunshipGameData.progress = 0;
        showProgress(0);
        NGUITools.SetActive(loadingParentGo, true);
        UI_NotAllowToClick.instance.startNotAllowWithNoTime();
    }

    private void showProgress(int progress)
    {
        progressSprite.width = Mathf.Max(2, progress * progressMaxWidth / 100);
    }

    void Update()
    {
        if (initFrame >= 0)
        {
            initFrame++;
            showProgress(initFrame * 100 / INIT_FRAME_COUNT);
            if (initFrame >= INIT_FRAME_COUNT)
            {
                initFrame = -1;
                initOver();
            }
        }
        else if (isLoading)
        {
            GunshipGameData.progress = (int)(Mathf.Min(1f, (Time.realtimeSinceStartup - loadStartTime) / LOAD_TIME) * LOAD_PROGRESS);
            showProgress(GunshipGameData.progress);
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && UI_NotAllowToClick.instance.isAllow)
        {
            //手机的返回键
            UI_OneItem.instance.back();
        }
    }
}
