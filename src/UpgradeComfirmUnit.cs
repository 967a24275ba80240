using UnityEngine;

/// <summary>
/// Holds the parts of the upgrade confirmation dialog (prefab ngui/logic/upgradeComfirm): the
/// weapon's next-level figures, the scraps or coins the upgrade costs, and the confirm and
/// background (cancel) buttons. upgradeWeaponTypeLabel carries a LabelCorrect.
/// </summary>
public class UpgradeComfirmUnit : MonoBehaviour
{
    public Tool_TweenAlphaAdaptor upgradeDetailTweenAlpha;
    public Tool_TweenAlphaAdaptor upgradeDetailBackgroundTweenAlpha;
    public GameObject upgradeConfirmButton;
    public GameObject upgradeBackgroundButton;

    public UISprite upgradeWeaponPic;
    public UISprite upgradeWeaponUmlimitPic;
    public UILabel upgradeWeaponTypeLabel;
    public UILabel upgradeWeaponDamageLabel;
    public UILabel upgradeWeaponDamageDestribeLabel;
    public UILabel upgradeWeaponDamageRangeLabel;
    public UILabel upgradeWeaponCapcityLabel;
    public UILabel upgradeWeaponCapcityUnlimitLabel;
    public GameObject upgradeMaxLevelDamageDouble;
    public GameObject upgradeMaxLevelUnlimitClip;

    //升级的花费
    public GameObject havePieceParentObj;
    public GameObject notHavePieceParentObj;
    public UILabel upgradeCostCount;
    public UILabel notHavePieceUpgradeCostCount;
    public GameObject[] upgradeDetailPieceButton = new GameObject[4];
    public UISprite[] upgradeDetailPieceArray = new UISprite[4];
    public UILabel[] upgradeDetailPieceNumber = new UILabel[4];
    public GameObject[] upgradeLackPiece = new GameObject[4];
}
