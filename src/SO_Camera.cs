using UnityEngine;

/// <summary>
/// 战斗摄像机: 跟在战机 (planeParent) 的后上方, 俯仰随手机上下倾斜平滑变化. myCamera 在本物体下,
/// 震屏 (SO_CameraShake) 只改它的局部位置.
/// </summary>
public class SO_Camera : MonoBehaviour
{
	public static SO_Camera instance;

	public Camera myCamera;
	public SO_Plane so_plane;

	public Vector3 cameraOffset = new Vector3(0, 6, -28); //相对 planeParent 的位置
	//基本俯视角度: 炮艇俯视地面, 从起飞高度 150 看屏幕中心 (武器瞄准处) 落在锁定距离 (autoAim 300) 内
	public float lookDownAngle = 35f;
	public float titlAngle = 20f; //倾斜一个单位时增加的俯仰角
	public float rollAngle = 4f; //左右倾斜时的侧滚角
	public float lookAtSpeed = 3f; //俯仰跟随的速度

	public float titlX = SO_Operate.TITL_UP_DOWN_MIDDLE; //当前上下倾斜值
	public float lookAtTitlX = SO_Operate.TITL_UP_DOWN_MIDDLE; //摄像机正在看的倾斜值, 平滑追随 titlX
	public float titlY; //左右倾斜值

	void Awake()
	{
		instance = this;
	}

	//由 SO_Operate 每帧传入平滑后的倾斜值
	public void titlMoveCamera(float x, float y)
	{
		this.titlX = x;
		this.titlY = y;
		this.lookAtTitlX = Mathf.Lerp(this.lookAtTitlX, this.titlX, this.lookAtSpeed * Time.deltaTime);
	}

	//飞机移动之后放置摄像机
	public void setCamera()
	{
		Transform parent = this.so_plane.planeParent.transform;
		this.transform.position = parent.position + parent.rotation * this.cameraOffset;
		float pitch = this.lookDownAngle + (this.lookAtTitlX - SO_Operate.TITL_UP_DOWN_MIDDLE) * this.titlAngle;
		this.transform.rotation = parent.rotation * Quaternion.Euler(pitch, 0, -this.titlY * this.rollAngle);
	}
}
