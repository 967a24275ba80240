/*
 * Each time it is enabled, picks a random rate between -120 and 120 degrees per second, then spins
 * around local z every frame, whether or not the game is paused.
 */
using UnityEngine;

public class RotateByRandom : MonoBehaviour
{
    public float speed;

    void OnEnable()
    {
        speed = Random.Range(-120f, 120f);
    }
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 1) *
                         speed * Time.deltaTime);
    }
}
