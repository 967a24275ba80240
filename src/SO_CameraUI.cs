using UnityEngine;

/// <summary>
/// The menu camera. It looks at the plane on show (UI_Main.warplane1[index]) and turns around it
/// when the player drags the rotate-plane button: sliderCamera turns it with the drag, pressCamera
/// stops it, and leaveSliderCamera lets it run on with the speed of the last drag and slow down.
/// toMain turns it back to the front view.
/// </summary>
public class SO_CameraUI : MonoBehaviour
{
    public static SO_CameraUI instance;

    //拖动1个单位转的角度
    public float rotateRate = 0.3f;
    //松手后转速每秒衰减的比例
    public float slowRate = 3f;

    private Transform target;
    private Vector3 offset;
    private Quaternion orgRotation;
    private float angle;
    private float angleSpeed;
    private bool isPress;

    void Awake()
    {
        instance = this;
    }

    //看向第 index 架飞机, 从正面开始
    public void choosePlane(int index)
    {
        Transform planeTran = UI_Main.instance.warplane1[index].transform;
        if (target == null)
        {
            //第一次时记下摄像机与飞机的相对位置
            offset = transform.position - planeTran.position;
            orgRotation = transform.rotation;
        }
        target = planeTran;
        angle = 0f;
        angleSpeed = 0f;
        place();
    }

    public void sliderCamera(Vector2 delta)
    {
        angle += delta.x * rotateRate;
        place();
    }

    public void pressCamera()
    {
        isPress = true;
        angleSpeed = 0f;
    }

    public void leaveSliderCamera(Vector2 delta)
    {
        isPress = false;
        angleSpeed = Time.deltaTime > 0f ? delta.x * rotateRate / Time.deltaTime : 0f;
    }

    public void toMain()
    {
        angle = 0f;
        angleSpeed = 0f;
        isPress = false;
        place();
    }

    private void place()
    {
        if (target == null)
        {
            return;
        }
        Quaternion turn = Quaternion.Euler(0f, angle, 0f);
        transform.position = target.position + turn * offset;
        transform.rotation = turn * orgRotation;
    }

    void LateUpdate()
    {
        if (isPress || angleSpeed == 0f)
        {
            return;
        }
        angle += angleSpeed * Time.deltaTime;
        angleSpeed -= angleSpeed * Mathf.Min(1f, slowRate * Time.deltaTime);
        if (Mathf.Abs(angleSpeed) < 1f)
        {
            angleSpeed = 0f;
        }
        place();
    }
}
