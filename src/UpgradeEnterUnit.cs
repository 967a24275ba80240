using UnityEngine;

/// <summary>
/// Holds the parts of the upgrade screen's weapon page (prefab ngui/logic/upgradeEnter): the
/// weapon list (weaponChooseParent's first child holds the ArmamentChooseUnit entries), the
/// weapon's picture, stars and figures, its price or scraps, and the buy, get, upgrade, refill
/// and equip buttons.
/// </summary>
public class UpgradeEnterUnit : MonoBehaviour
{
    //武器列表
    public GameObject weaponChooseParent;
    public GameObject nextWeapon;
    public GameObject beforeWeapon;
    public GameObject nextWeaponParent;
    public GameObject beforeWeaponParent;
    public GameObject weaponDetailBack;

    //武器图与锁
    public UISprite weaponPicSprite;
    public GameObject weaponLockGray;
    public GameObject weaponLockGrayBackground;
    public GameObject weaponLockLight;
    public StarInfoUnit[] star = new StarInfoUnit[DocFileData.MAX_LEVEL];
    public GameObject damageStar;
    public GameObject damageDouble;
    public GameObject specialEffectDamage;
    public GameObject specialEffectClip;
    public GameObject unLimitedPic;
    public GameObject weaponeEquip;

    //武器属性
    public UILabel TitleLabel;
    public UILabel weaponNameLabel;
    public UILabel weaponTypeLabel;
    public UILabel weaponDamageLabel;
    public UILabel weaponDamageDestribeLabel;
    public UILabel weaponDamageRangeLabel;
    public UILabel weaponCapcityLabel;
    public UILabel weaponCapcityLabelUnlimitedLabel;
    public TweenAlpha[] labelDestribeTweenAlpha = new TweenAlpha[4];
    public TweenPosition[] labelDestribeTweenPos = new TweenPosition[4];

    //未购买与已购买
    public GameObject notHaveBuyParent;
    public GameObject haveBuyParent;
    public GameObject buyButton;
    public GameObject getButton;
    public GameObject weaponCostParent;
    public UISprite weaponCostSpriteCoin;
    public UISprite weaponCostSpriteDiamond;
    public UILabel weaponCostCount;
    public GameObject pieceParent;
    public GameObject[] pieceButton = new GameObject[ArmamentPropertyCvsReader.COMBINE_COUNT];
    public UISprite[] pieceArray = new UISprite[ArmamentPropertyCvsReader.COMBINE_COUNT];
    public UILabel[] pieceNumber = new UILabel[ArmamentPropertyCvsReader.COMBINE_COUNT];
    public GameObject[] lackPiece = new GameObject[ArmamentPropertyCvsReader.COMBINE_COUNT];

    //升级, 补充弹药, 装备
    public GameObject upgradeButton;
    public GameObject addClipButton;
    public GameObject addClipCostParent;
    public UILabel addClipCostCountLabel;
    public GameObject equipButton;
}
