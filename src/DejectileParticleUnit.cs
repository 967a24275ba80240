/*
 * Holds the parts of a missile's impact, circle, shine and panel, and smallMobile, the panel's
 * animation on devices with a limited scale.
 */
using UnityEngine;

public class DejectileParticleUnit : MonoBehaviour
{
    public GameObject circle;
    public GameObject shine;
    public GameObject panel;
    public AnimationClip smallMobile;
}
