/*
 * Holds the parts of the tracking missile's impact, fire, addFire and shinePanel, which SO_Pool
 * sizes for the weapon level.
 */
using UnityEngine;

public class TraceDejectileParticleUnit : MonoBehaviour
{
    public GameObject fire;
    public GameObject addFire;
    public GameObject shinePanel;
}
