// Stand-in of NGUI 3's widgets, atlas and panel (no vendor code): they keep the state the game sets
// and reads (text, sprite, size, depth, colour, alpha, clipping); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

// What a tween of alpha acts on: a widget or a panel.
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    Color mColor = Color.white;
    int mWidth = 100, mHeight = 100, mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    // Like NGUI, a size below the 2-unit minimum is raised to it.
    public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
    public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }
}

public class UILabel : UIWidget
{
    public enum Effect { None }

    string mText = "";
    Effect mEffectStyle = Effect.None;

    // Kept as given, [RRGGBB]...[-] colour markup included.
    public string text { get { return mText; } set { mText = value ?? ""; } }
    public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
}

public class UISprite : UIWidget
{
    string mSpriteName = "";
    float mFillAmount = 1f;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    Texture mTexture;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UISpriteData
{
    public string name = "";
    public int width, height;
}

// A blank placeholder atlas, since the art is missing: every named sprite is there, at a plain
// default size.
public class UIAtlas : MonoBehaviour
{
    public const int DefaultSize = 100;

    List<UISpriteData> mSprites = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        UISpriteData sd = mSprites.Find(s => s.name == name);
        if (sd == null)
        {
            sd = new UISpriteData { name = name, width = DefaultSize, height = DefaultSize };
            mSprites.Add(sd);
        }
        return sd;
    }
}

public class UIPanel : UIRect
{
    float mAlpha = 1f;
    Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    Vector2 mClipOffset = Vector2.zero;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    // Clip region in the panel's space: centre x, y and size z, w.
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
    // Grows as a scroll view moves the panel, so the clip region stays put on screen.
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

    // World position of the middle of the clip region.
    public Vector3 clipCenter
    {
        get { return transform.TransformPoint(new Vector3(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, 0f)); }
    }

    // Draw calls are rebuilt for the screen; nothing is drawn here, so there is nothing to rebuild.
    public void RebuildAllDrawCalls() { }
}
