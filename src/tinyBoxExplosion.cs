/*
 * Holds the particle systems of a small box explosion, fire and smoke (smoke may be missing),
 * which ImpactContainer sizes by the explosion percent.
 */
using UnityEngine;

public class tinyBoxExplosion : MonoBehaviour
{
    public ParticleSystem fire;
    public ParticleSystem smoke;
}
