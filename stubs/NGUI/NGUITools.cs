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

    // Gives go a box collider, so that it takes touches, as NGUI does for a widget.
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        return go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
    }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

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
}

// NGUI's event camera. The host delivers input through Notify as NGUI does: a tap is OnPress(true),
// OnPress(false), OnClick; a drag is OnPress(true), OnDrag(delta), OnPress(false), with no click.
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos, delta, totalDelta;
        public GameObject current, pressed;
    }

    // The touch being delivered, kept up to date by the events sent through Notify.
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static bool isDragging;
    static bool mNotifying;

    // Sends funcName, with obj as its argument, to every component on go that has such a method
    // (SendMessage). Nothing reaches an inactive object, and a notification raised while another
    // is being delivered is dropped, as in NGUI.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (mNotifying || !NGUITools.GetActive(go)) return;
        MouseOrTouch t = currentTouch;
        if (funcName == "OnPress" && true.Equals(obj))
        {
            t.current = t.pressed = go;
            t.pos = Input.mousePosition;
            t.delta = t.totalDelta = Vector2.zero;
        }
        else if (funcName == "OnDrag" && obj is Vector2)
        {
            t.delta = (Vector2)obj;
            t.totalDelta += t.delta;
            t.pos += t.delta;
            isDragging = true;
        }
        mNotifying = true;
        try { go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver); }
        finally { mNotifying = false; }
        if (funcName == "OnPress" && false.Equals(obj)) { t.pressed = null; isDragging = false; }
    }
}
