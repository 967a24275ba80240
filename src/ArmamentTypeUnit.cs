using UnityEngine;

/// <summary>
/// One weapon slot of the upgrade screen's slot bar (cloned from UpgradeChooseArmamentTypeUnit's
/// template): the weapon picture, the ammo count, the lock and upgrade marks, and one star per
/// weapon level.
/// </summary>
public class ArmamentTypeUnit : MonoBehaviour
{
    public UISprite armamentPicSpr;
    public GameObject lockObjGo;
    public GameObject clipUnlimitedPic;
    public GameObject clipSignGo;
    public GameObject canUpgradedGo;
    public GameObject lightLockGo;
    public GameObject grayLockGo;
    //缺弹药的标志 (带 TweenAlpha)
    public GameObject lackClipSignGo;
    //可购买时跳动的锁 (带 TweenScale)
    public GameObject lockSignGo;
    public UILabel clipNumLab;
    public UILabel clipUnlimitedNumLab;
    //等级星星, 共7级
    public GameObject[] levelStarArr = new GameObject[DocFileData.MAX_LEVEL];

    //亮起 level 颗星, 未拥有 (-1) 时全灭
    public void setLevel(int level)
    {
        for (int i = 0; i < levelStarArr.Length; i++)
        {
            NGUITools.SetActive(levelStarArr[i], i < level);
        }
    }
}
