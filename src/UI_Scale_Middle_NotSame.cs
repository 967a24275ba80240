/*
 * Scales this GUITexture's inset width and height independently by screenScale, then centres the
 * rectangle on its anchor by offsetting half of each side.
 */
using UnityEngine;

public class UI_Scale_Middle_NotSame : MonoBehaviour
{

    void Awake()
    {
        GlobalDefineData.init();

        float insetWidth;
        float insetHeight;
        Rect inset = guiTexture.pixelInset;
        insetWidth = inset.width * GlobalDefineData.screenScale.x;
        insetHeight = guiTexture.pixelInset.height * GlobalDefineData.screenScale.y;

        guiTexture.pixelInset = new Rect(-insetWidth / 2, -insetHeight / 2, insetWidth, insetHeight);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
