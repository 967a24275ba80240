/*
 * Holds references to the parts of the level map and the mission description panel and has no
 * logic of its own. The map half keeps 42 common and 18 boss level tiles, six page markers, each
 * with a lit and an unlit object, and the paging and drag buttons. The description half keeps
 * three task lines with their circles and stars, the stamina display, and four-entry sets of
 * sprites and objects for the piece buttons.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds the parts of the level map and mission screen (prefab ngui/logic/mission). UI_Task2.init
/// fills the tile arrays from the children of chooseLevelParentObj named "1".."42" and
/// "boss1".."boss18".
/// </summary>
public class TaskInfoUnit : MonoBehaviour
{
    //一页的页码标志
    [Serializable]
    public class PageUnit
    {
        public GameObject lightObj;
        public GameObject unLightObj;
    }

    //关卡地图
    public GameObject taskChooseParentObj;
    public GameObject chooseLevelParentObj;
    /// <summary>
    /// These array sizes are only defaults: Unity replaces them with the arrays serialized on the
    /// prefab.
    /// </summary>
    public LevelInfoUnit[] commonLevelUnitArray = new LevelInfoUnit[42];
    public LevelInfoUnit[] bossLevelUnitArray = new LevelInfoUnit[18];
    public PageUnit[] pageArray = new PageUnit[6];
    public GameObject setBeforePageButton;
    public GameObject setNextPageButton;
    public GameObject dragPageButton;
    public GameObject lightStarUnit;
    public GameObject unLightStarUnit;
    public GameObject arrowFlag;
    public GameObject redFlag;
    //教程提示放在这个面板里, 随地图移动
    public GameObject TeachPanel;

    //任务描述
    public GameObject taskDescribeParentObj;
    public UILabel taskName;
    public UILabel taskDes;
    public UILabel[] taskDesArr = new UILabel[3];
    public GameObject[] taskCircle = new GameObject[3];
    public UILabel totalAllTaskLabel;
    public StarInfoUnit[] starUnitArray = new StarInfoUnit[3];
    public GameObject stamiaObj;
    public UILabel stamiaLabel;
    public GameObject howToGetStarButton;
    public GameObject taskDescribeNextButton;
    public UISprite[] taskDescribePicecButton = new UISprite[4];
    public UISprite[] taskDescribePicecButtonBackground = new UISprite[4];
    public UISprite[] taskDescribePicecButtonLight = new UISprite[4];
    public GameObject[] missionDescribeHowToGet = new GameObject[4];
}
