// Stand-in of NGUI 3's scroll view, drag forwarding, centring and panel spring (no vendor code).
// A scroll view sits on a UIPanel object and moves that object's transform, shifting the panel's
// clip offset the other way so the clip region stays put. Touch deltas count as local units
// (1 screen pixel = 1 unit, the 1280x720 reference size). No momentum and no restriction to the
// content's bounds.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public float scrollWheelFactor = 0.25f;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    UICenterOnChild mCenterOnChild;
    bool mPressed, mDragStarted;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
    // Set by the UICenterOnChild that works for this view; it recentres after every drag.
    public UICenterOnChild centerOnChild { get { return mCenterOnChild; } set { mCenterOnChild = value; } }
    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }
    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    public void Press(bool pressed)
    {
        if (!enabled || !NGUITools.GetActive(gameObject)) return;
        if (pressed)
        {
            DisableSpring();
            mPressed = true;
            mDragStarted = false;
            return;
        }
        bool dragged = mDragStarted;
        mPressed = mDragStarted = false;
        if (!dragged) return;
        if (onDragFinished != null) onDragFinished();
        if (mCenterOnChild && mCenterOnChild.enabled) mCenterOnChild.Recenter();
    }

    // Follows the current touch's movement (UICamera.currentTouch.delta) along the allowed axes.
    public void Drag()
    {
        if (!mPressed || !enabled || !NGUITools.GetActive(gameObject)) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        MoveRelative(Constrain(UICamera.currentTouch.delta));
    }

    // Mouse wheel: a positive delta moves the content back (down or left), 100 units per 0.25.
    public void Scroll(float delta)
    {
        if (!enabled || !NGUITools.GetActive(gameObject) || scrollWheelFactor == 0f) return;
        DisableSpring();
        MoveRelative(Constrain(Vector2.one) * (-delta * scrollWheelFactor * 400f));
    }

    Vector3 Constrain(Vector2 d)
    {
        if (movement == Movement.Horizontal) return new Vector3(d.x, 0f, 0f);
        if (movement == Movement.Vertical) return new Vector3(0f, d.y, 0f);
        if (movement == Movement.Custom) return new Vector3(d.x * customMovement.x, d.y * customMovement.y, 0f);
        return new Vector3(d.x, d.y, 0f);
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        ShiftClip(panel, relative);
    }

    internal static void ShiftClip(UIPanel p, Vector3 moved)
    {
        if (p == null) return;
        Vector2 co = p.clipOffset;
        co.x -= moved.x;
        co.y -= moved.y;
        p.clipOffset = co;
    }

    void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }
}

// Put on the objects that should drag the scroll view above them.

// Springs a panel's transform to a local position over frames, then calls onFinished.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPanel current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    float mThreshold;

    void Update()
    {
        float delta = Mathf.Min(Time.unscaledDeltaTime, 1f);
        Vector3 before = transform.localPosition;
        if (mThreshold == 0f) mThreshold = Mathf.Max((target - before).sqrMagnitude * 0.00001f, 0.00001f);
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * delta));
        bool done = (target - after).sqrMagnitude <= mThreshold;
        if (done) after = target;
        transform.localPosition = after;
        UIScrollView.ShiftClip(GetComponent<UIPanel>(), after - before);
        if (!done) return;
        enabled = false;
        if (onFinished == null) return;
        current = this;
        onFinished();
        current = null;
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.mThreshold = 0f;
        sp.enabled = true;
        return sp;
    }
}

// Put on the parent of the scroll view's items: centres the item nearest the middle of the panel,
// on start, on enable and after each drag, by springing the panel.
public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;
    public SpringPanel.OnFinished onFinished;

    UIScrollView mScrollView;
    GameObject mCenteredObject;

    void Start() { Recenter(); }
    void OnEnable() { if (mScrollView) { mScrollView.centerOnChild = this; Recenter(); } }
    void OnDisable() { if (mScrollView) mScrollView.centerOnChild = null; }

    bool FindView()
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (mScrollView == null) return false;
            mScrollView.centerOnChild = this;
        }
        return mScrollView.panel != null;
    }

    public void Recenter()
    {
        if (!FindView()) return;
        Vector3 center = mScrollView.panel.clipCenter;
        Transform closest = null;
        float min = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float sqr = (t.position - center).sqrMagnitude;
            if (sqr < min) { min = sqr; closest = t; }
        }
        if (closest != null) CenterOn(closest, center);
        else mCenteredObject = null;
    }

    public void CenterOn(Transform target)
    {
        if (FindView()) CenterOn(target, mScrollView.panel.clipCenter);
    }

    void CenterOn(Transform target, Vector3 worldCenter)
    {
        Transform pt = mScrollView.transform;
        mCenteredObject = target.gameObject;
        Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint(worldCenter);
        if (!mScrollView.canMoveHorizontally) offset.x = 0f;
        if (!mScrollView.canMoveVertically) offset.y = 0f;
        offset.z = 0f;
        SpringPanel.Begin(pt.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
    }
}

// Centres this object through the UICenterOnChild above it when clicked.
public class UICenterOnClick : MonoBehaviour
{
    public void OnClick()
    {
        UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
        if (center != null && center.enabled) center.CenterOn(transform);
    }
}
