using UnityEngine;

/// <summary>
/// Holds the 3D star models of the upgrade screen (prefab ngui/logic/modelUI), used only where
/// the device has the star shader: one star per weapon level (each with a ModelUIPosSetter and
/// the "upgradeStarGet" clip), the star sweep over the lit stars (StartToMove), and the
/// double-damage model with its fade (AttackTwiceTime).
/// </summary>
public class UpgradeStartUnit : MonoBehaviour
{
    public GameObject[] starModel = new GameObject[7];
    public StartToMove starModelMove;
    public GameObject damageDoubleModel;
    public AttackTwiceTime damageDoubleTwice;
}
