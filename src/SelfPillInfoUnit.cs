/*
 * Holds the two parts of the player's bullet model, inner and shine;
 * SO_Pool.setBulletGroundParticle sets their materials for the weapon level.
 */
using UnityEngine;

public class SelfPillInfoUnit : MonoBehaviour
{
    public GameObject inner;
    public GameObject shine;
}
