/*
 * Drives two shader properties on this object's shared material. playAnimation runs a one-off fade
 * of _AlphaAnimation from 0 to 1 over animationStayTime, then calls Start, which begins a
 * repeating sweep. The sweep moves the _ControlTex offset from start toward end by speed per
 * second, sets _Alpha from curve, and waits intervalTime before restarting. Because sharedMaterial
 * is used, every renderer sharing that material sees the changes.
 */
using UnityEngine;

public class AttackTwiceTime : MonoBehaviour
{
    public Material material;

    public float start;
    public float end;

    private float alpha;

    public float speed = 1;
    private bool isStart;
    private float pro;

    public float intervalTime = 1.0f;
    private float startTime;

    public AnimationCurve curve;

    public void playAnimation()
    {
        material = gameObject.renderer.sharedMaterial;
        isAnimation = true;
        animationStartTime = Time.time;
        material.SetFloat("_AlphaAnimation", 0);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    void Start()
    {
        material = gameObject.renderer.sharedMaterial;
        isStart = true;
        pro = start;
        material.SetFloat("_Alpha", 0);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    private float animationStartTime;
    private bool isAnimation;
    private float animationStayTime = 1.2f;

    void Update()
    {
        if (isAnimation)
        {
            // Fade progress is elapsed time over the stay time, so 0.6 s into the 1.2 s window
            // gives 0.5.
            if (Time.time - animationStartTime <= animationStayTime)
            {
                material.SetFloat("_AlphaAnimation", (Time.time - animationStartTime) / animationStayTime);
                material.SetFloat("_Alpha", 0);
            }
            else
            {
                material.SetFloat("_AlphaAnimation", 1);
                isAnimation = false;
                // Calling Start again resets pro to start and turns the sweep loop back on once
                // the fade has finished.
                Start();
            }
        }
        else
        {

            if (isStart)
            {
                pro += speed * Time.deltaTime;

                // The sweep stops once pro is at or below end: _Alpha is zeroed and startTime
                // marks the start of the wait before the next sweep.
                if (pro <= end)
                {
                    pro = end;
                    isStart = false;
                    startTime = Time.time;
                    material.SetFloat("_Alpha", 0);
                }
                else
                {
                    // rate is how far pro has gone from start toward end, e.g. start 0, end -1 and
                    // pro -0.25 gives 0.25, which is fed to curve.
                    float rate = (pro - start) / (end - start);

                    material.SetFloat("_Alpha", curve.Evaluate(rate));

                    material.SetTextureOffset("_ControlTex", new Vector2(pro, 0));
                }

            }
            else
            {
                if (Time.time - startTime >= intervalTime)
                {
                    isStart = true;
                    pro = start;
                }
            }
        }
        
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
