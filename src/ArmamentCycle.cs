/*
 * Stands in for a flash's Animation on low-end devices (SO_Pool, ImpactContainer): each time the
 * effect is shown the flash lights for lifeTime seconds, then goes out until the next showing.
 */
using UnityEngine;

public class ArmamentCycle : MonoBehaviour
{
    public float lifeTime = 0.3f;
    private float startTime;

    void OnEnable()
    {
        startTime = Time.time;
    }

    void Update()
    {
        if (Time.time - startTime >= lifeTime)
        {
            gameObject.SetActive(false);
        }
    }
}
