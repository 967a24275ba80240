/*
 * Holds circle, the ring of a plane falling into water, which ImpactContainer removes on low-end
 * devices.
 */
using UnityEngine;

public class WarplaneDropExplosionWaterInfoUnit : MonoBehaviour
{
    public GameObject circle;
}
