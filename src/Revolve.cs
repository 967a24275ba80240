/*
 * Spins its transform every frame around the local up, right or forward axis, with isY taking
 * priority over isX, unless the game is paused or endScrewRotate was called. The first spinning
 * frame uses rotateMax; every frame after uses rotateMinValue. Both are scaled by 60 and by
 * deltaTime, so 45 gives 2700 degrees per second.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class Revolve : MonoBehaviour
{

    public int index;

    private float rotateMax = 55f;
    [FormerlySerializedAs("rotateMin")]
    public float rotateMinValue = 45f;
    private float rotateSpeed = 60f;
    public bool isStart = true;
    private float reduceCount = 2;

    public bool isY;
    public bool isX;

    void Start()
    {
        rotateSpeed = rotateMax;
    }

    public void endScrewRotate()
    {
        isStart = false;
    }

    public void startScrewRotate()
    {
        isStart = true;
    }

    void Update()
    {
        if (!GunshipGameData.isGamePause)
        {
            if (isStart)
            {
                if (isY)
                {
                    transform.Rotate(Vector3.up, -rotateSpeed * 60 * Time.deltaTime);
                }
                else
                {
                    if (isX)
                    {
                        transform.Rotate(Vector3.right, -rotateSpeed * 60 * Time.deltaTime);
                    }
                    else
                    {
                        transform.Rotate(Vector3.forward, -rotateSpeed * 60 * Time.deltaTime);
                    }
                }
                // From the first spinning frame on, the speed stays at rotateMinValue, and
                // startScrewRotate does not bring rotateMax back.
                rotateSpeed = rotateMinValue;
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
