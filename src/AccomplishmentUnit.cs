using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// 成就系统中使用的 单元格类
/// </summary>
public class AccomplishmentUnit : MonoBehaviour
{
    /// <summary>
    /// 定级logo
    /// </summary>
    [FormerlySerializedAs("typeIndex")]
    public int styleIndex;

    /// <summary>
    /// 描述
    /// </summary>
    [FormerlySerializedAs("destribe")]
    public UILabel description;
    /// <summary>
    /// 可领取
    /// </summary>
    [FormerlySerializedAs("recive")]
    public GameObject receive;
    /// <summary>
    /// 可前往
    /// </summary>
    [FormerlySerializedAs("go")]
    public GameObject takeOnce;
    /// <summary>
    /// 前往
    /// </summary>
    [FormerlySerializedAs("goLabel")]
    public GameObject takeLabel;
    /// <summary>
    /// 领取
    /// </summary>
    [FormerlySerializedAs("reciveLabel")]
    public GameObject receiveLabel;
    /// <summary>
    /// 奖励数量
    /// </summary>
    [FormerlySerializedAs("awardCount")]
    public UILabel prizeCount;
    /// <summary>
    /// 奖励样式索引
    /// </summary>
    [FormerlySerializedAs("awardType")]
    public UISprite prizeStyle;
    /// <summary>
    /// 奖励样式光效
    /// </summary>
    [FormerlySerializedAs("awardTypeLight")]
    public UISprite prizeStyleLight;
    /// <summary>
    /// 每日任务精灵
    /// </summary>
    [FormerlySerializedAs("dailyMissionSign")]
    public UISprite dailyTaskSign;
    /// <summary>
    /// 每日任务背景
    /// </summary>
    [FormerlySerializedAs("dailyMissionSignBackground")]
    public UISprite dailyTaskSignBackground;

    /// <summary>
    /// 进度
    /// </summary>
    [FormerlySerializedAs("progress")]
    public UILabel progressLabel;
    /// <summary>
    /// 进度条底
    /// </summary>
    [FormerlySerializedAs("progressDown")]
    public UISprite progressBase;
    /// <summary>
    /// 进度条面
    /// </summary>
    [FormerlySerializedAs("progressUp")]
    public UISprite progressSuface;
    /// <summary>
    /// 进度条比例
    /// </summary>
    public float pro;

    /// <summary>
    /// 无奖励领取背景
    /// </summary>
    [FormerlySerializedAs("backgroundNoRecive")]
    public GameObject backgroundNoReceived;
    /// <summary>
    /// 有奖励领取背景
    /// </summary>
    [FormerlySerializedAs("backgroundReadyRecive")]
    public GameObject backgroundReadyReceived;
    /// <summary>
    /// 已领取标志
    /// </summary>
    [FormerlySerializedAs("reviceSign")]
    public GameObject receivedSign;
}
