using UnityEngine;

/// <summary>
/// On a scroll view's panel, beside LabelCorrect and SpriteCorrect: remembers where the scroll
/// view and its clip region started, and reset puts a scrolled list back there.
/// </summary>
public class Panelcorrect : MonoBehaviour
{
    private UIPanel panel;
    private Vector3 startPosition;
    private Vector4 startClipRegion;

    void Awake()
    {
        panel = GetComponent<UIPanel>();
        startPosition = transform.localPosition;
        if (panel != null)
        {
            startClipRegion = panel.baseClipRegion;
        }
    }

    public void reset()
    {
        transform.localPosition = startPosition;
        if (panel != null)
        {
            Vector4 clip = panel.baseClipRegion;
            panel.baseClipRegion = new Vector4(startClipRegion.x, startClipRegion.y, clip.z, clip.w);
        }
    }
}
