/*
 * Spins around local z at a rate chosen once at Start, between 60 and 70 degrees per second.
 */
using UnityEngine;

public class RotateItself : MonoBehaviour
{
    private float rotateSpeed;
    void Start()
    {
        rotateSpeed = Random.Range(60f, 70f);
    }

    void Update()
    {
        transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
    }
}
