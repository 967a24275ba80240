/*
 * Spins around the local forward axis at rotateMax*50 degrees per second on the first spinning
 * frame, then at 45*50 = 2250, except while the game is paused or after endScrewRotate.
 */
using UnityEngine;

public class Revolve_Model : MonoBehaviour
{

    public int index;

    private float rotateMax = 55;
    private float rotateMin = 45;
    private float rotateSpeed = 60;
    public bool isStart = true;
    private float reduceCount = 2;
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
                transform.Rotate(Vector3.forward, -rotateSpeed * 50 * Time.deltaTime);

                rotateSpeed = rotateMin;
            }
        }
    }

}
