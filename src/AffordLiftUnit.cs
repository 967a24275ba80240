using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// 续命界面
/// </summary>
public class AffordLiftUnit : MonoBehaviour
{
    /// <summary>
    /// 界面时间显示
    /// </summary>
    public UILabel liftTimeLeftLabel;

    /// <summary>
    /// 续命界面按钮
    /// </summary>
    [FormerlySerializedAs("liftPurchaseButton")]
    public GameObject[] liftAffordButton = new GameObject[4];
}
