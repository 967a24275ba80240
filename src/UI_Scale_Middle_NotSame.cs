using UnityEngine;

public class UI_Scale_Middle_NotSame : MonoBehaviour
{

    void Awake()
    {
        GlobalDefineData.init();

        float tmpW;
        float tmpH;
        Rect tmpR = guiTexture.pixelInset;
        tmpW = tmpR.width * GlobalDefineData.screenScale.x;
        tmpH = guiTexture.pixelInset.height * GlobalDefineData.screenScale.y;

        // Centres the inset and keeps its own aspect. An inset of 200x100 at scale (1.5, 1.2)
        // gives 300x120 with its corner at (-150, -60).
        guiTexture.pixelInset = new Rect(-tmpW / 2, -tmpH / 2, tmpW, tmpH);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
