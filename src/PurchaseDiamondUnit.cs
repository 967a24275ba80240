using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// 钻石购买单元格类
/// </summary>
public class PurchaseDiamondUnit : MonoBehaviour
{
    /// <summary>
    /// 钻石购买按钮
    /// </summary>
    [FormerlySerializedAs("diamondPurchaseButton")]
    public GameObject[] diamondAffordButton = new GameObject[6];

    /// <summary>
    /// 钻石购买获得数量
    /// </summary>
    [FormerlySerializedAs("diamondPurchaseGetCountLabel")]
    public UILabel[] diamondAffordGetCountLabel = new UILabel[6];

    /// <summary>
    /// 钻石购买花费数量
    /// </summary>
    [FormerlySerializedAs("diamondPurchaseSpendCountLabel")]
    public UILabel[] diamondAffordSpendCountLabel = new UILabel[6];

    /// <summary>
    /// 免广告
    /// </summary>
    public GameObject[] adFree = new GameObject[5];
}
