using UnityEngine;

/// <summary>
/// Holds the parts of the settings screen (prefab ngui/logic/setting): the close button, the two
/// balance (gravity) buttons with their chosen marks, and the music and sound sliders.
/// </summary>
public class SettingInfoUnit : MonoBehaviour
{
    public GameObject exitButton;
    public GameObject[] gravityBtnArr = new GameObject[2];
    public GameObject[] gravityChooseSignGoArr = new GameObject[2];
    public UISlider musicSlider;
    public UISlider soundSlider;
}
