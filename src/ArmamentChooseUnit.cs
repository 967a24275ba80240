using UnityEngine;

/// <summary>
/// One entry of the upgrade screen's weapon list: its button, name, tab sprite
/// (yeqian / yeqian2 / yeqian3) and the chosen, new and equipped marks.
/// </summary>
public class ArmamentChooseUnit : MonoBehaviour
{
    public GameObject button;
    public UILabel weaponTxt;
    public UISprite chooseSign;
    public GameObject chooseObj;
    public GameObject isNotifyObj;
    public GameObject euqipObj;
}
