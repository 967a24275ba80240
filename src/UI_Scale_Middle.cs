/*
 * Resizes this GUITexture into a square centred on its anchor, with a side equal to the inset
 * width scaled by screenScale.x and capped at maxWidth when that is nonzero.
 */
using UnityEngine;

public class UI_Scale_Middle : MonoBehaviour
{
    public int maxWidth = 0;

    void Awake()
    {
        GlobalDefineData.init();

        float tmpW;
        float tmpH;
        tmpW = guiTexture.pixelInset.width * GlobalDefineData.screenScale.x;
        tmpH = guiTexture.pixelInset.height * GlobalDefineData.screenScale.y;

        if (tmpW>=tmpH)
        {
            tmpH = tmpW;
        }
        if (maxWidth != 0 && tmpW >= maxWidth)
        {
            tmpW = tmpH = maxWidth;
        }

        // A scaled width of 200 with maxWidth 150 gives a 150 square at (-75, -75); the scaled
        // height never sets the side.
        guiTexture.pixelInset = new Rect(-tmpW / 2, -tmpW / 2, tmpW, tmpW);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
