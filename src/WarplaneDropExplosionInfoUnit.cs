/*
 * Holds the parts of a falling plane's explosion, smoke, shineLight and splash, which
 * ImpactContainer trims on low-end devices.
 */
using UnityEngine;

public class WarplaneDropExplosionInfoUnit : MonoBehaviour
{
    public GameObject smoke;
    public GameObject shineLight;
    public GameObject splash;
}
