using UnityEngine;

/// <summary>
/// Holds the 3D star models of the upgrade screen (prefab ngui/logic/modelUI), used only where
/// the device has the star shader: one star per weapon level (each with a ModelUIPosSetter and
/// the "upgradeStarGet" clip), the mark that moves to the next star, and the double-damage model.
/// </summary>
public class UpgradeStartUnit : MonoBehaviour
{
    public GameObject[] starModel = new GameObject[7];
    public StarModelMove starModelMove;
    public GameObject damageDoubleModel;
    public DamageDoubleTwice damageDoubleTwice;
}
