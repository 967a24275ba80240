using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The component on a button object, bound to its screen by UI_BaseLogic.initButton. NGUI sends
/// OnPress, OnDrag, OnClick and OnScroll to the tapped object; each becomes the screen's
/// common*Button call with this button (a press commonPressButton, its release commonLeaveButton),
/// whose sign tells the screen which button it was. While UI_NotAllowToClick blocks input, new
/// presses, taps and scrolls are dropped, and so is the rest of a press that began while blocked.
/// </summary>
public class UI_BaseButton : MonoBehaviour
{
    //按钮标识
    public int sign;
    //最近一次拖动的位移 (NGUI 的拖动量)
    public Vector2 delta;
    //是否按下
    public bool isPress;
    //按下的手指, 鼠标为 -1
    public int fingerId = -1;
    //所属界面
    public UI_BaseLogic logic;

    private bool isBlockedPress;

    //每个手指最近一次领取时按下的位置, 奖励飞向道具栏的起点
    private static Dictionary<int, Vector3> pressPostionDic = new Dictionary<int, Vector3>();

    public void init(UI_BaseLogic logic, int sign)
    {
        this.logic = logic;
        this.sign = sign;
    }

    private static bool checkIsAllow()
    {
        return UI_NotAllowToClick.instance == null || UI_NotAllowToClick.instance.isAllow;
    }

    void OnPress(bool isPressed)
    {
        if (logic == null)
        {
            return;
        }
        if (isPressed)
        {
            isBlockedPress = !checkIsAllow();
            if (isBlockedPress)
            {
                return;
            }
            fingerId = Input.touches.Length > 0 ? Input.touches[0].fingerId : -1;
            isPress = true;
            logic.commonPressButton(this);
        }
        else if (!isBlockedPress)
        {
            isPress = false;
            logic.commonLeaveButton(this);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (logic == null || isBlockedPress)
        {
            return;
        }
        this.delta = delta;
        logic.commonDragButton(this);
    }

    void OnClick()
    {
        if (logic == null || isBlockedPress || !checkIsAllow())
        {
            return;
        }
        logic.commonTapButton(this);
    }

    void OnScroll(float delta)
    {
        if (logic == null || !checkIsAllow())
        {
            return;
        }
        logic.commonScrollButton(this, delta);
    }

    //记录按下的位置 (按钮的位置), 供 GetPrizeItemAniUI 取用
    public void getPressPostion()
    {
        pressPostionDic[fingerId] = transform.position;
    }

    public static Vector3 getPressPostion(int fingerId)
    {
        Vector3 pos;
        if (pressPostionDic.TryGetValue(fingerId, out pos))
        {
            return pos;
        }
        return Vector3.zero;
    }
}
