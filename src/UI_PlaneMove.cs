using UnityEngine;

/// <summary>
/// 飞机移动提示: a HUD sign that shows where the tilt is steering the plane. It moves within
/// moveRange of its centre as SO_Operate's smoothed tilt leaves the middle.
/// </summary>
public class UI_PlaneMove : MonoBehaviour {
	public SO_Operate so_oprate;
	public Transform moveSign;
	public float moveRange = 40f;

	//	回到中心
	public void reset(){
		moveSign.localPosition = Vector3.zero;
	}

	void Update(){
		if (GunshipGameData.isGameStart){
			// 俯仰向 MAX 时飞机下降, 所以取反
			float upDown = -(so_oprate.oldX - SO_Operate.TITL_UP_DOWN_MIDDLE) / (SO_Operate.TITL_UP_DOWN_MAX - SO_Operate.TITL_UP_DOWN_MIDDLE);
			float leftRight = -so_oprate.oldY / SO_Operate.TITL_LEFT_RIGHT_MAX;
			moveSign.localPosition = new Vector3(Mathf.Clamp(leftRight,-1f,1f) * moveRange, Mathf.Clamp(upDown,-1f,1f) * moveRange, 0);
		}
	}
}
