using UnityEngine;

/// <summary>
/// Base of every NGUI screen. initButton puts a UI_BaseButton on a button object and binds it to
/// this screen with a sign; the button then turns NGUI's events into the common*Button calls
/// below, which the screens override and tell apart by obj.sign.
/// </summary>
public class UI_BaseLogic : MonoBehaviour
{
    //战斗场景的总控, 战斗界面通过它找到场景中的各个部分
    public SO_Controler controler;

    /// <summary>
    /// Binds the UI_BaseButton on go (added if missing) to this screen with sign and writes it to
    /// btn. The incoming btn is never read: callers reuse one ref for many buttons. With
    /// isAddCollider a plain widget (an icon, a tab) gets a box collider of its size, so NGUI can
    /// hit it.
    /// </summary>
    public void initButton(GameObject go, ref UI_BaseButton btn, int sign, bool isAddCollider = false)
    {
        btn = go.GetComponent<UI_BaseButton>();
        if (btn == null)
        {
            btn = go.AddComponent<UI_BaseButton>();
        }
        btn.init(this, sign);

        if (isAddCollider && go.GetComponent<Collider>() == null)
        {
            NGUITools.AddWidgetCollider(go);
        }
    }

    //点击, 每个界面按 sign 自行处理
    public virtual void commonTapButton(UI_BaseButton obj)
    {
        Debug.Log(name + ": no handler for button " + obj.sign);
    }

    // A press, drag, release or scroll on a button inside a scroll view goes on to the scroll view,
    // so a list can be dragged from its buttons. Screens with their own handling override these.
    public virtual void commonPressButton(UI_BaseButton obj)
    {
        UIScrollView scrollView = findScrollView(obj);
        if (scrollView != null)
        {
            scrollView.Press(obj.isPress);
        }
    }

    //拖动, obj.delta 为本次的位移
    public virtual void commonDragButton(UI_BaseButton obj)
    {
        UIScrollView scrollView = findScrollView(obj);
        if (scrollView != null)
        {
            scrollView.Drag();
        }
    }

    //滚轮
    public virtual void commonScrollButton(UI_BaseButton obj, float delta)
    {
        UIScrollView scrollView = findScrollView(obj);
        if (scrollView != null)
        {
            scrollView.Scroll(delta);
        }
    }

    //手指离开按钮, 滚动列表随之松开
    public virtual void commonLeaveButton(UI_BaseButton obj)
    {
        UIScrollView scrollView = findScrollView(obj);
        if (scrollView != null)
        {
            scrollView.Press(false);
        }
    }

    //按钮所在的滚动列表, 没有则为空
    private UIScrollView findScrollView(UI_BaseButton obj)
    {
        for (Transform t = obj.transform; t != null; t = t.parent)
        {
            UIScrollView scrollView = t.GetComponent<UIScrollView>();
            if (scrollView != null)
            {
                return scrollView;
            }
        }
        return null;
    }
}
