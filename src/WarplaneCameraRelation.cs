using UnityEngine;

/// <summary>
/// 挂在战斗摄像机上: 每架战机在全聚焦状态下展示模型的位置 (按 planeIndex), SO_Plane.getFullStateStart 把克隆体挂到这里.
/// </summary>
public class WarplaneCameraRelation : MonoBehaviour
{
	public GameObject[] plane = new GameObject[DocFileData.PLANE_COUNT];
}
