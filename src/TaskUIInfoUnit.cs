using UnityEngine;

/// <summary>
/// Holds the level map's GUI layer (prefab ngui/logic/missionUI), which moves one unit per page.
/// </summary>
public class TaskUIInfoUnit : MonoBehaviour
{
    public GameObject allLevelUIParent;
}
