using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// UI_AddPurcahse使用的 单元格类
/// </summary>
public class AddPurchaseUnit : MonoBehaviour
{
    /// <summary>
    /// 透明度适配器
    /// </summary>
    [FormerlySerializedAs("extraPurchaseParentAlphaAdaptor")]
    public Tool_TweenAlphaAdaptor addPurchaseParentAlphaAdaptor;

    /// <summary>
    /// 控制缩放适配器
    /// </summary>
    [FormerlySerializedAs("extraPurchaseParentScaleAdaptor")]
    public Tool_TweenScaleAdaptor addPurchaseParentScaleAdaptor;

    /// <summary>
    /// 透明背景适配器
    /// </summary>
    [FormerlySerializedAs("extraPurchaseBackAlphaAdaptor")]
    public Tool_TweenAlphaAdaptor addPurchaseBackAlphaAdaptor;

    /// <summary>
    /// 双倍金币图片
    /// </summary>
    [FormerlySerializedAs("extraPurchasePicDoubleCoin")]
    public GameObject addPurchasePicDoubleCoin;

    /// <summary>
    /// 扩容图片
    /// </summary>
    [FormerlySerializedAs("extraPurchasePicEnemy")]
    public GameObject addPurchasePicEnemy;

    /// <summary>
    /// 数量
    /// </summary>
    [FormerlySerializedAs("extraPurchaseCountLabel")]
    public UILabel addPurchaseCountLabel;

    /// <summary>
    /// 描述
    /// </summary>
    [FormerlySerializedAs("extraPurchaseDesLabel")]
    public UILabel addPurchaseDesLabel;

    /// <summary>
    /// 确认按钮
    /// </summary>
    [FormerlySerializedAs("extraPurchaseOKButton")]
    public GameObject addPurchaseOKButton;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    [FormerlySerializedAs("extraPurchaseCloseButton")]
    public GameObject addPurchaseCloseButton;
}
