using UnityEngine;

/// <summary>
/// One plane of the shop's carousel: its picture, its lock, and the background that takes the tap
/// and centres the carousel on it (UICenterOnClick).
/// </summary>
public class WarplaneInfoUnit : MonoBehaviour
{
    public UITexture warplanePic;
    public GameObject warplaneLock;
    public GameObject backgroundGo;
}
