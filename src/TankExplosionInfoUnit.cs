/*
 * Holds the parts of a tank explosion, smoke and shineLight, which ImpactContainer trims on low-
 * end devices.
 */
using UnityEngine;

public class TankExplosionInfoUnit : MonoBehaviour
{
    public GameObject smoke;
    public GameObject shineLight;
}
