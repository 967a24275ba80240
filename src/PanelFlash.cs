/*
 * The flash of light on the ground where a missile lands (SO_Pool.getPanelShine). Its pool shows
 * it; it hides itself after lifeTime seconds.
 */
using UnityEngine;

public class PanelFlash : MonoBehaviour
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
            gameObject.SetActiveRecursively(false);
        }
    }
}
