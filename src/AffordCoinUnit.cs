using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// 货币购买单元格类
/// </summary>
public class AffordCoinUnit : MonoBehaviour
{
    /// <summary>
    /// 货币购买按钮
    /// </summary>
    [FormerlySerializedAs("coinPurchaseButton")]
    public GameObject[] coinAffordButton = new GameObject[6];

    /// <summary>
    /// 货币购买获得数量
    /// </summary>
    [FormerlySerializedAs("coinPurchaseGetCountLabel")]
    public UILabel[] coinAffordGetCountLabel = new UILabel[6];

    /// <summary>
    /// 货币购买花费数量
    /// </summary>
    [FormerlySerializedAs("coinPurchaseSpendCountLabel")]
    public UILabel[] coinAffordSpendCountLabel = new UILabel[6];

    /// <summary>
    /// 免广告
    /// </summary>
    public GameObject[] adFree = new GameObject[5];
}
