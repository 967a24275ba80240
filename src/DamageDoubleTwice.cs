using UnityEngine;

/// <summary>
/// The double-damage model's pop when a weapon reaches its top level: playAnimation swells it and
/// lets it go back twice.
/// </summary>
public class DamageDoubleTwice : MonoBehaviour
{
    public float aniTime = 0.4f;
    public float maxScale = 1.5f;

    private Vector3 orgScale;
    private float aniStartTime = -1f;

    public void playAnimation()
    {
        if (aniStartTime < 0f)
        {
            orgScale = transform.localScale;
        }
        aniStartTime = Time.time;
    }

    void Update()
    {
        if (aniStartTime < 0f)
        {
            return;
        }
        float pro = (Time.time - aniStartTime) / aniTime;
        if (pro >= 1f)
        {
            aniStartTime = -1f;
            transform.localScale = orgScale;
            return;
        }
        //两次放大再缩回
        float pulse = Mathf.Abs(Mathf.Sin(pro * 2f * Mathf.PI));
        transform.localScale = orgScale * (1f + (maxScale - 1f) * pulse);
    }
}
