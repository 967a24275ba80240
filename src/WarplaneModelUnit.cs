/*
 * Holds references on a plane model: two rotor lists, body objects, muzzle flashes and missile
 * smoke, two arrays of shot points, and the colliders.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战机模型上的部件表: 螺旋桨, 机身, 枪口闪光, 发射点与碰撞体. BaseWarplane.findMessage 从这里取引用.
/// bulletShotArray 有 7 个发射点, 六管机炮用到下标 5, 6.
/// </summary>
public class WarplaneModelUnit : MonoBehaviour
{
	public List<GameObject> screwHorList = new List<GameObject>();
	public List<GameObject> screwVerList = new List<GameObject>();

	public GameObject planeBodyObj;
	public GameObject planeBobySelf;
	public GameObject planeSwingSelf;

	public GameObject bulletShineFront;
	public GameObject bulletShineLeft;
	public GameObject bulletShineRight;
	public GameObject missileShineLeft;
	public GameObject bigMissileShineLeft;
	public GameObject bigMissileShineRight;
	public GameObject bigMissileSmoke;

	/// <summary>
	/// The sizes of seven are defaults; values serialized in the editor replace them.
	/// </summary>
	public GameObject[] bulletShotArray = new GameObject[7];
	public GameObject[] missileShotArray = new GameObject[7];

	public List<GameObject> planeColliderList = new List<GameObject>();
}
