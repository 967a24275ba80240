using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// 购买项单元格类
/// </summary>
public class AffordItemUnit : MonoBehaviour
{
    /// <summary>
    /// 货币购买父节点
    /// </summary>
    [FormerlySerializedAs("coinPurchaseParentObj")]
    public GameObject coinAffordParentObj;

    /// <summary>
    /// 钻石购买父节点
    /// </summary>
    [FormerlySerializedAs("diamondPurchaseParentObj")]
    public GameObject diamondAffordParentObj;

    /// <summary>
    /// 购买差额
    /// </summary>
    [FormerlySerializedAs("purchaseChooseObj")]
    public GameObject[] affordChooseObjArr = new GameObject[2];

    /// <summary>
    /// 不购买差额
    /// </summary>
    [FormerlySerializedAs("purchaseUnChooseObj")]
    public GameObject[] affordUnChooseObjArr = new GameObject[2];

    /// <summary>
    /// 不购买按钮
    /// </summary>
    [FormerlySerializedAs("purchaseChooseButton")]
    public GameObject[] affordChooseBtnArr = new GameObject[2];
}
