/*
 * Holds the parts of the ballistic missile's impact, shinePanel, smoke and splash, which SO_Pool
 * sizes for the weapon level.
 */
using UnityEngine;

public class LineDejectileParticleUnit : MonoBehaviour
{
    public GameObject shinePanel;
    public GameObject smoke;
    public GameObject splash;
}
