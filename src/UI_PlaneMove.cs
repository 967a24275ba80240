using UnityEngine;

/// <summary>
/// 飞机移动摇杆: press the pad and drag to pick one of the eight directions; while it is held the
/// plane moves that way every frame (SO_Plane.moveWarplane), and otherwise it coasts to a stop
/// (SO_Plane.stopPlane, which eases off a little each frame). moveSign shows the drag.
/// </summary>
public class UI_PlaneMove : UI_BaseLogic {
	public GameObject moveButton;
	public Transform moveSign;
	//	摇杆最大偏移, 小于 deadRange 时不移动
	public float moveRange = 40f;
	public float deadRange = 10f;

	private UI_BaseButton nguiMoveButton;
	private bool isPress;
	private Vector2 offset;

	void Start(){
		initButton(moveButton, ref nguiMoveButton, 0);
	}

	//	松开并回到中心
	public void reset(){
		isPress = false;
		offset = Vector2.zero;
		moveSign.localPosition = Vector3.zero;
	}

	public override void commonPressButton(UI_BaseButton obj){
		isPress = true;
		offset = Vector2.zero;
		moveSign.localPosition = Vector3.zero;
	}

	public override void commonLeaveButton(UI_BaseButton obj){
		reset();
	}

	public override void commonDragButton(UI_BaseButton obj){
		offset = Vector2.ClampMagnitude(offset + obj.delta, moveRange);
		moveSign.localPosition = new Vector3(offset.x, offset.y, 0);
	}

	//	拖动的方向, 每 45 度一个
	public SO_Plane.DIRECTION getDirection(){
		if (!isPress || offset.magnitude < deadRange){
			return SO_Plane.DIRECTION.WAIT;
		}
		SO_Plane.DIRECTION[] dirs = {
			SO_Plane.DIRECTION.RIGHT, SO_Plane.DIRECTION.UP_RIGHT, SO_Plane.DIRECTION.UP, SO_Plane.DIRECTION.UP_LEFT,
			SO_Plane.DIRECTION.LEFT, SO_Plane.DIRECTION.DOWN_LEFT, SO_Plane.DIRECTION.DOWN, SO_Plane.DIRECTION.DOWN_RIGHT
		};
		float angle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
		return dirs[Mathf.RoundToInt((angle + 360f) / 45f) % 8];
	}

	void Update(){
		if (!GunshipGameData.isGameStart || GunshipGameData.isGamePause){
			return;
		}
		SO_Plane.DIRECTION dir = getDirection();
		if (dir == SO_Plane.DIRECTION.WAIT){
			controler.so_plane.stopPlane();
		}
		else{
			controler.so_plane.moveWarplane(dir);
		}
	}
}
