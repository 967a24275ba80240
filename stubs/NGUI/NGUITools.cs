// Stand-in of NGUI 3's NGUITools and UICamera event delivery (no vendor code): activation rules,
// parent lookup, and the notifications a touch sends to the object under it.
using UnityEngine;

public static class NGUITools
{
    // Switching on activates go; when none of its direct children is active, every child is
    // activated too, recursively (NGUI 3's compatibility mode). Switching off affects go alone.
    public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

    public static void SetActive(GameObject go, bool state, bool compatibilityMode)
    {
        if (!go) return;
        if (state) Activate(go.transform, compatibilityMode);
        else SetActiveSelf(go, false);
    }

    static void Activate(Transform t, bool compatibilityMode)
    {
        SetActiveSelf(t.gameObject, true);
        if (!compatibilityMode) return;
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i), true);
    }

    public static void SetActiveSelf(GameObject go, bool state) { go.SetActive(state); }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

    public static bool GetActive(Behaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

    // The component on go or on the nearest ancestor that has one.
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (!go) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp) return comp;
        }
        return null;
    }

    // Seconds since the caller's previous step, on the real clock (NGUI animates its tweens and
    // springs on unscaled time, so they run while the game is paused). last < 0 starts a run.
    internal static float RealDelta(ref float last)
    {
        float now = Time.realtimeSinceStartup;
        float d = last < 0f ? Time.deltaTime : now - last;
        last = now;
        return d;
    }
}

// NGUI's event camera. The host delivers input through Notify as NGUI does: a tap is OnPress(true),
// OnPress(false), OnClick; a drag is OnPress(true), OnDragStart, OnDrag(delta), OnDragEnd,
// OnPress(false), with no click.
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos, delta, totalDelta;
        public GameObject current, pressed;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static bool isDragging;
    static bool mNotifying;

    // Sends funcName, with obj as its argument, to every component on go that has such a method
    // (SendMessage). Nothing reaches an inactive object, and a notification raised while another
    // is being delivered is dropped, as in NGUI.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (mNotifying || !NGUITools.GetActive(go)) return;
        mNotifying = true;
        try { go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver); }
        finally { mNotifying = false; }
    }

    public static void Tap(GameObject go)
    {
        Begin(go);
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
        currentTouch.pressed = null;
    }

    public static void Drag(GameObject go, Vector2 delta)
    {
        Begin(go);
        Notify(go, "OnPress", true);
        isDragging = true;
        currentTouch.delta = delta;
        currentTouch.totalDelta = delta;
        currentTouch.pos += delta;
        Notify(go, "OnDragStart", null);
        Notify(go, "OnDrag", delta);
        Notify(go, "OnDragEnd", null);
        isDragging = false;
        Notify(go, "OnPress", false);
        currentTouch.pressed = null;
    }

    static void Begin(GameObject go)
    {
        currentTouch.current = currentTouch.pressed = go;
        currentTouch.delta = currentTouch.totalDelta = Vector2.zero;
    }
}
