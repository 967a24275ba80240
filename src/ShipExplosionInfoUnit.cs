/*
 * Holds the parts of a ship explosion, smoke, shineLight and splash, which ImpactContainer trims
 * on low-end devices.
 */
using UnityEngine;

public class ShipExplosionInfoUnit : MonoBehaviour
{
    public GameObject smoke;
    public GameObject shineLight;
    public GameObject splash;
}
