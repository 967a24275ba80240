/*
 * Holds the parts of a missile's water impact: shu (the water column), circle and middle (the
 * spray particle).
 */
using UnityEngine;

public class DejectileWaterParticleUnit : MonoBehaviour
{
    public GameObject shu;
    public GameObject circle;
    public GameObject middle;
}
