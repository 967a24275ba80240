using UnityEngine;

/// <summary>
/// Holds the parts of the upgrade screen's plane page (prefab ngui/logic/weaponType): the weapon
/// slot bar and its scroll view, the plane switch and battle buttons, the how-to-get list, the
/// refill dialog and the add-health dialog.
/// </summary>
public class UpgradeChooseArmamentTypeUnit : MonoBehaviour
{
    public GameObject upgradeChooseWarplaneParentGo;
    public GameObject chooseWarplaneParentGo;
    public GameObject beforeBtn;
    public GameObject afterBtn;
    public GameObject battleBtn;
    public GameObject scrollViewButtonBattleGo;
    public GameObject noScrollViewButtonBattleGo;

    //武器槽
    public GameObject armamentTypeParentGo;
    public UIScrollView scrollView;
    public ArmamentTypeUnit armamentTypeUnitBase;
    public ArmamentTypeUnit[] armamentTypeUnit = new ArmamentTypeUnit[5];

    //如何获得图纸
    public GameObject howToGetParentGo;
    public GameObject howToGetButtonParentGo;
    public GameObject[] getPieceBtnArr = new GameObject[6];
    public UILabel[] howToGetLabArr = new UILabel[6];
    public GameObject closePieceBtn;

    //补充弹药
    public GameObject addClipParentGo;
    public GameObject addClipOkGo;
    public GameObject addClipCloseGo;

    //增加血量
    public GameObject addHealthBtn;
    public GameObject addHealthParentGo;
    public Tool_TweenAlphaAdaptor addHealthParentAlpha;
    public Tool_TweenAlphaAdaptor addHealthBackgroundAlpha;
    public GameObject addHealthComfirmBtn;
    public GameObject addHealthCancelBtn;
    public UISprite planePicSpr;
    public UILabel healthLab;
    public GameObject addHealhHavePieceGo;
    public GameObject addHealthNotHavePieceGo;
    public UILabel addHealthCostLab;
    public UILabel addHealthNotHavePieceLab;
    public GameObject[] addHealthPieceBtnArr = new GameObject[4];
    public UISprite[] addHealthPieceSprArray = new UISprite[4];
    public UILabel[] addHealthPieceLabArr = new UILabel[4];
    public GameObject[] pieceLackTipGoArr = new GameObject[4];
}
