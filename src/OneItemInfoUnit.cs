using UnityEngine;

/// <summary>
/// Holds the parts of the tips window (prefab ngui/logic/TipsItem), which has three pages: one
/// item, one plane with its figures and price, and the three stars of a level.
/// </summary>
public class OneItemInfoUnit : MonoBehaviour
{
    public Tool_TweenScaleAdaptor tipParentScaleAdaptor;
    public Tool_TweenAlphaAdaptor tipParentAlphaAdaptor;
    public Tool_TweenAlphaAdaptor tipBackAlphaAdaptor;
    public UILabel tipsTitl;
    public GameObject tipsToOKButton;
    public GameObject tipsToCloseButton;

    //单个道具
    public GameObject describeItemTipsParent;
    public UISprite describeItemSign;
    public UILabel describeItemName;
    public UILabel describeItemCount;
    public UILabel describeItemDes;

    //战机
    public GameObject warplaneDesParent;
    public UISprite warplanePic;
    public UILabel warplaneSpeed;
    public UILabel warplaneAutoAim;
    public UILabel warplaneHp;
    public UILabel warplaneFix;
    public UISprite hpBase;
    public UISprite topSpeedBack;
    public UISprite turnRateBack;
    public UISprite autoAimBack;
    public UISprite hpOutside;
    public UISprite topSpeedUp;
    public UISprite turnRateUp;
    public UISprite autoAimUp;
    public UILabel warplaneDestribeLabel;
    public GameObject warplaneCostCoin;
    public GameObject warplaneCostDiamond;
    public UILabel warplaneCostCount;

    //关卡的三颗星
    public GameObject starItemTipsParent;
    public UILabel[] starTipLabel = new UILabel[3];
    public GameObject[] tipsStarLight = new GameObject[3];
}
