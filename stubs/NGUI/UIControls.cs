// Stand-in of NGUI 3's anchor, stretch, button and slider (no vendor code). Layout is not
// recomputed here (there is no UI camera): an anchor or stretch keeps its settings and, like NGUI's
// default runOnlyOnce, switches itself off after its first Update.
using System.Collections.Generic;
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public bool runOnlyOnce = true;
    // Offset as a fraction of the screen; the game changes .y in place.
    public Vector2 relativeOffset = Vector2.zero;

    void Update() { if (runOnlyOnce) enabled = false; }
}

public class UIStretch : MonoBehaviour
{
    public enum Style { None, Horizontal, Vertical }

    public Style style = Style.None;
    public bool runOnlyOnce = true;
    public Vector2 relativeSize = Vector2.one;

    // Sizes the widget to relativeSize of the 1280x720 screen on the stretched axes.
    void Update()
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null && style != Style.None)
        {
            if (style != Style.Vertical) w.width = Mathf.RoundToInt(Screen.width * relativeSize.x);
            if (style != Style.Horizontal) w.height = Mathf.RoundToInt(Screen.height * relativeSize.y);
        }
        if (runOnlyOnce) enabled = false;
    }
}

public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (!enabled || current != null) return;
        current = this;
        EventDelegate.Execute(onClick);
        current = null;
    }
}

// value runs 0..1. A drag across the slider moves it by delta.x over the widget's width; releasing
// the touch calls onDragFinished.
public class UISlider : MonoBehaviour
{
    public delegate void OnDragFinished();

    public static UISlider current;

    public OnDragFinished onDragFinished;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (!enabled) return;
        UIWidget w = GetComponent<UIWidget>();
        value = mValue + delta.x / (w != null ? w.width : 100f);
    }

    void OnPress(bool pressed)
    {
        if (enabled && !pressed && onDragFinished != null) onDragFinished();
    }
}
