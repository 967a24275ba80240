using UnityEngine;

/// <summary>
/// 飞机初始方向: the cosine and sine of the start point's heading (yaw about y). The radar turns
/// every world offset (x, z) by this angle, so the start heading points up on the radar.
/// </summary>
public class SO_Start : MonoBehaviour {
	public SO_Controler controler;
	public float cosStart = 1f;
	public float sinStart;

	//	SO_Scene.init 之后读取起点
	public void init(){
		float angle = controler.so_scene.startGo.transform.eulerAngles.y * Mathf.Deg2Rad;
		cosStart = Mathf.Cos(angle);
		sinStart = Mathf.Sin(angle);
	}
}
