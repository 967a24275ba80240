/*
 * Keeps the game's global state in static fields that any script can read or write without an
 * instance. init fills in the platform flag, the reference resolution, the map index and the
 * chosen plane. Each jumpTo* method records which screen comes next by setting exactly one of
 * isToLevel, isToUpgrade, isToMain and isToNextLevel to true and the other three to false.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class GunshipGameData : MonoBehaviour
{
    public static int howToGetIndex;
    public static int progress;
    public static float startLoadingTime;

    /// <summary>
    /// init reads level, so level must be set before it is called. mapIndex is derived once here
    /// and does not follow later changes to level. Every platform other than Android counts as the
    /// editor.
    /// </summary>
    public static void init()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            isEditor = false;
        }
        else
        {
            isEditor = true;
        }
        isInit = true;
        mapIndex = All_Powerful_Func.getMapIndexByLevel(level);
        // Fixed 1280 by 720 reference size, whatever the real screen size is.
        ngui_scale_vec = new Vector2(1280f, 720f);
        planeIndex = DocFileData.choosePlaneIndex;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public static void jumpToLevel()
    {
        isToLevel = true;
        isToUpgrade = false;
        isToMain = false;
        isToNextLevel = false;
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Besides choosing the main screen, this clears isFirstTimeLoadGame, which none of the other
    /// jumps touch.
    /// </summary>
    public static void jumpToMain()
    {
        isFirstTimeLoadGame = false;
        isToLevel = false;
        isToUpgrade = false;
        isToMain = true;
        isToNextLevel = false;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public static void jumpToNextLevel()
    {
        isToLevel = false;
        isToUpgrade = false;
        isToMain = false;
        isToNextLevel = true;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public static void jumpToUpgrade()
    {
        isToLevel = false;
        isToUpgrade = true;
        isToMain = false;
        isToNextLevel = false;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    [FormerlySerializedAs("checkNetLinkTime")]
    public static float checkNetLinkingTime = 0f;
    [FormerlySerializedAs("firstLoading")]
    public static bool isFirstTimeLoading = true;
    [FormerlySerializedAs("gameEnd")]
    public static bool isGameEnd = false;
    [FormerlySerializedAs("gameMissionComplete")]
    public static int gameCompleteTask = 0;
    [FormerlySerializedAs("gamePause")]
    public static bool isGamePause = false;
    [FormerlySerializedAs("gameStart")]
    public static bool isGameStart = false;
    public static int howToGetBossDiff = -1;
    public static int howToGetBossType = -1;
    public static int howToGetCommonLevel = -1;
    [FormerlySerializedAs("isAddLevelMap")]
    public static bool hasAddLevelMap = false;
    public static bool isAddTreeShanPic = false;
    public static bool isBuyPlaneWeaponCombine = false;
    public static bool isEditor = true;
    public static bool isFirstTimeLoadGame = false;
    public static bool isFullState = false;
    public static bool isGounpMake = true;
    public static bool isInit = false;
    public static bool isNetLink = false;
    public static bool isTeach = false;
    public static bool isToLevel = false;
    /// <summary>
    /// None of the jumpTo* methods set or clear this flag.
    /// </summary>
    public static bool isToLift = false;
    public static bool isToMain = false;
    public static bool isToNextLevel = false;
    public static bool isToUpgrade = false;
    public static bool isUpgradeHealth = false;
    public static bool isWantonlyMove = false;
    /// <summary>
    /// init reads this value; mapIndex keeps its default of 2 only until init runs.
    /// </summary>
    public static int level = 1;
    public static int mapIndex = 2;
    public static Vector2 ngui_scale_vec = Vector2.zero;
    public static int planeIndex = 0;
    public static string s = "103|202|303|404|505";
}
