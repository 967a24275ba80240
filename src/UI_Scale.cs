/*
 * Scales this GUITexture's pixel inset by the screen scale after GlobalDefineData.init, anchors it
 * at the origin and keeps each side at least one pixel.
 */
using UnityEngine;

public class UI_Scale : MonoBehaviour
{
    void Awake()
    {
        GlobalDefineData.init();

        guiTexture.pixelInset = new Rect(0, 0,
            guiTexture.pixelInset.width * GlobalDefineData.screenScale.x >= 1 ? guiTexture.pixelInset.width * GlobalDefineData.screenScale.x : 1,
            guiTexture.pixelInset.height * GlobalDefineData.screenScale.y >= 1 ? guiTexture.pixelInset.height * GlobalDefineData.screenScale.y : 1);
    }
}
