/*
 * Every frame gives the object a new random local rotation, with each axis between 355 and 360
 * degrees, so it jitters slightly.
 */
using System;
using UnityEngine;

public class JZButtomWater : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        transform.localEulerAngles = new Vector3(UnityEngine.Random.Range(355f, 360f), UnityEngine.Random.Range(355f, 360f), UnityEngine.Random.Range(355f, 360f));
    }
}
