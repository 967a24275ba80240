using UnityEngine;

/// <summary>
/// Base of the list buttons (SO_ListButton and its across and vertical kinds), which watch the
/// pointer themselves to tell a touch from a drag. What a drag and a release do is given through
/// dragDelegate and leaveDelegate. dir is the way of the last drag (10000 right, 10001 left,
/// 10002 up, 10003 down), diff its length and speed its speed, both in reference-screen units.
/// </summary>
public abstract class SO_BaseButton : MonoBehaviour
{
    public enum ButtonState
    {
        WAIT,
        TOUCH,
        DRAG,
    }

    public delegate void ButtonDelegate(SO_BaseButton button);

    public ButtonDelegate dragDelegate;
    public ButtonDelegate leaveDelegate;

    public ButtonState newState = ButtonState.WAIT;
    public int dir;
    public float diff;
    public float speed;
    //按下的时间
    public float touchTime;

    //屏幕上的点是否在 go 上: 用画 go 所在层的摄像机看 go 的控件大小
    public bool inArea(Vector3 screenPos, GameObject go)
    {
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget == null)
        {
            return false;
        }
        Vector3 half = Vector3.Scale(new Vector3(widget.width, widget.height, 0f) * 0.5f, go.transform.lossyScale);
        foreach (Camera cam in FindObjectsOfType<Camera>())
        {
            if ((cam.cullingMask & (1 << go.layer)) != 0)
            {
                Vector3 a = cam.WorldToScreenPoint(go.transform.position - half);
                Vector3 b = cam.WorldToScreenPoint(go.transform.position + half);
                return screenPos.x >= Mathf.Min(a.x, b.x) && screenPos.x <= Mathf.Max(a.x, b.x)
                    && screenPos.y >= Mathf.Min(a.y, b.y) && screenPos.y <= Mathf.Max(a.y, b.y);
            }
        }
        return false;
    }
}
