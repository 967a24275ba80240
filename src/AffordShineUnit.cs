/*
 * Makes a sprite pulse at random. Each cycle picks a length of 2 to 6 seconds and an even chance
 * of being visible, then ramps a value from 0 to 1 and back that drives alpha and scale while the
 * sprite rotates. Update starts a new cycle whenever the previous one ends.
 */
using UnityEngine;

/// <summary>
/// 购买界面时图片闪烁类
/// </summary>
public class AffordShineUnit : MonoBehaviour
{
    /// <summary>
    /// 判断闪烁开始
    /// </summary>
    public bool isStart;
    /// <summary>
    /// 一次闪烁时间
    /// </summary>
    float allTime;
    /// <summary>
    /// 判断是否透明还是不透明
    /// </summary>
    bool isChange;
    /// <summary>
    /// 是否透明
    /// </summary>
    public bool isAlpha = true;
    /// <summary>
    /// 是否变大
    /// </summary>
    public bool isScale = true;
    /// <summary>
    /// The rotation toggle is gated by isChange, like alpha and scale.
    /// </summary>
    public bool isRotate = true;
    /// <summary>
    /// 开始闪烁时间
    /// </summary>
    float startTime;
    /// <summary>
    /// 闪烁图片
    /// </summary>
    UISprite unitSprite;

    /// <summary>
    /// Needs a UISprite on the same object, which starts hidden.
    /// </summary>
    void Awake()
    {
        unitSprite = this.GetComponent<UISprite>();
        unitSprite.alpha = 0;
    }

    /// <summary>
    /// 闪烁
    /// </summary>
    public void change()
    {
        float lineS = 0;
        // Triangle ramp: with allTime 4, one second in gives 0.5, two seconds gives 1 and three
        // seconds gives 0.5. Past allTime, isStart clears so Update starts a new cycle, and lineS
        // stays 0 for that frame.
        if (Time.time - startTime <= allTime / 2f)
        {
            lineS = (Time.time - startTime) / (allTime / 2f);
        }
        else if (Time.time - startTime <= allTime)
        {
            lineS = 1 - (Time.time - startTime - allTime / 2f) / (allTime / 2f);
        }
        else
        {
            isStart = false;
        }

        if (isAlpha && isChange) { changeAlpha(lineS); }
        if (isRotate && isChange) { changeRotate(); }
        if (isScale && isChange) { changeScale(lineS); }
        // A cycle drawn as invisible keeps alpha at 0.
        if (!isChange)
        {
            unitSprite.alpha = 0;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// 变化不透明度
    /// </summary>
    /// <param name="percent">不透明度</param>
    public void changeAlpha(float percent)
    {
        unitSprite.alpha = percent;
    }

    /// <summary>
    /// 变化旋转
    /// </summary>
    public void changeRotate()
    {
        // Turns 10 degrees per second around z.
        this.transform.Rotate(new Vector3(0f, 0f, 10) * Time.deltaTime);
    }
    public void changeScale(float percent)
    {
        this.transform.localScale = new Vector3(percent, percent, percent);
    }

    /// <summary>
    /// 开始
    /// </summary>
    public void start()
    {
        isStart = true;
        startTime = Time.time;
        allTime = UnityEngine.Random.Range(2f, 6f);
        // The integer Range(0, 2) returns 0 or 1, giving even odds.
        if (UnityEngine.Random.Range(0, 2) == 1) { isChange = true; }
        else { isChange = false; }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    private void Update()
    {
        if (!isStart)
        {
            start();
        }
        else
        {
            change();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
