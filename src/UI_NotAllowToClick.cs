using UnityEngine;

/// <summary>
/// Blocks taps on the screens while something animates or loads. A block has a deadline
/// (startNotAllow, addNotAllow), or lasts until cancel (startNotAllowWithNoTime). The loading
/// circle blocks too: startLoadingCircle ends by itself after loadingCircleTime, circleStart
/// lasts until circleCancel. Times are real time, so blocks also run out while the game is paused.
/// UI_BaseButton asks isAllow before it passes a tap on.
/// </summary>
public class UI_NotAllowToClick : MonoBehaviour
{
    public static UI_NotAllowToClick instance;

    //挡住点击的全屏物体
    public GameObject notAllowGo;
    //读取圈
    public GameObject loadingCircleGo;
    //读取圈自动消失的时间, 与调用方 1 秒后的 Invoke 对应
    public float loadingCircleTime = 1f;

    private float notAllowEndTime;
    private bool isNotAllowNoTime;
    private float circleEndTime;
    private bool isCircleNoTime;

    void Awake()
    {
        instance = this;
    }

    //读取圈是否在转
    public bool isCircle
    {
        get { return isCircleNoTime || Time.realtimeSinceStartup < circleEndTime; }
    }

    //是否可以点击
    public bool isAllow
    {
        get { return !isNotAllowNoTime && Time.realtimeSinceStartup >= notAllowEndTime && !isCircle; }
    }

    //界面动画时间内不能点击
    public void startNotAllow()
    {
        startNotAllow(GlobalDefineData.ANI_INVOKE_TIME);
    }

    //time 秒内不能点击, 不缩短已有的阻挡
    public void startNotAllow(float time)
    {
        notAllowEndTime = Mathf.Max(notAllowEndTime, Time.realtimeSinceStartup + time);
        showState();
    }

    //在已有的阻挡之后再加 time 秒
    public void addNotAllow(float time)
    {
        notAllowEndTime = Mathf.Max(notAllowEndTime, Time.realtimeSinceStartup) + time;
        showState();
    }

    //一直不能点击, 直到 cancel
    public void startNotAllowWithNoTime()
    {
        isNotAllowNoTime = true;
        showState();
    }

    public void cancel()
    {
        isNotAllowNoTime = false;
        notAllowEndTime = 0f;
        showState();
    }

    //读取圈, 自己结束
    public void startLoadingCircle()
    {
        circleEndTime = Mathf.Max(circleEndTime, Time.realtimeSinceStartup + loadingCircleTime);
        showState();
    }

    //读取圈, 直到 circleCancel
    public void circleStart()
    {
        isCircleNoTime = true;
        showState();
    }

    public void circleCancel()
    {
        isCircleNoTime = false;
        circleEndTime = 0f;
        showState();
    }

    void Update()
    {
        showState();
    }

    private void showState()
    {
        bool allow = isAllow;
        if (notAllowGo != null && notAllowGo.activeSelf == allow)
        {
            NGUITools.SetActive(notAllowGo, !allow);
        }
        bool circle = isCircle;
        if (loadingCircleGo != null && loadingCircleGo.activeSelf != circle)
        {
            NGUITools.SetActive(loadingCircleGo, circle);
        }
    }
}
