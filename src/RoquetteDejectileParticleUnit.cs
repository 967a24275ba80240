/*
 * Holds references to four effect objects, named circle, splash, fire and smoke, assigned through
 * its public fields.
 */
using UnityEngine;

public class RoquetteDejectileParticleUnit : MonoBehaviour
{
    public GameObject circle;
    public GameObject splash;
    public GameObject fire;
    public GameObject smoke;
}
