/*
 * Drives two alpha effects on the renderer's shared material. playAnimation fades _AlphaAnimation
 * in over 1.2 seconds. Start then begins a repeating sweep that moves the _ControlTex offset from
 * start to end while curve sets _Alpha, with a pause of intervalTime seconds between sweeps.
 * Because sharedMaterial is used, every renderer sharing that material shows the same changes.
 */
using UnityEngine;

public class Heading : MonoBehaviour
{
    public void playAnimation()
    {
        material = gameObject.renderer.sharedMaterial;
        isAnimation = true;
        animationStartTime = Time.time;
        material.SetFloat("_AlphaAnimation", 0f);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    private void Start()
    {
        material = gameObject.renderer.sharedMaterial;
        isStart = true;
        pro = start;
        material.SetFloat("_Alpha", 0f);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Checks the fade first, then the sweep, then the wait, so a running fade always takes
    /// priority. Fade example: 0.6 s after playAnimation, _AlphaAnimation is 0.6 / 1.2 = 0.5.
    /// </summary>
    private void Update()
    {
        if (isAnimation)
        {
            if (Time.time - animationStartTime <= animationStayTime)
            {
                material.SetFloat("_AlphaAnimation", ((Time.time - animationStartTime) / animationStayTime));
                material.SetFloat("_Alpha", 0f);
            }
            else
            {
                material.SetFloat("_AlphaAnimation", 1f);
                isAnimation = false;
                // Restarting through Start resets pro and _Alpha, so the sweep follows the fade
                // directly.
                Start();
            }
        }
        else if (isStart)
        {
            pro += speed * Time.deltaTime;
            // The sweep ends once pro is at or below end, so pro has to fall, which needs a
            // negative speed.
            if (pro <= end)
            {
                pro = end;
                isStart = false;
                startTime = Time.time;
                material.SetFloat("_Alpha", 0f);
            }
            else
            {
                // Normalised sweep position for the curve. The sweep runs down to end, as in
                // AttackTwiceTime: for example, start 2, end 0 and pro 1.5 give t = 0.25.
                float t = (pro - start) / (end - start);
                material.SetFloat("_Alpha", curve.Evaluate(t));
                material.SetTextureOffset("_ControlTex", new Vector2(pro, 0f));
            }
        }
        else if (Time.time - startTime >= intervalTime)
        {
            isStart = true;
            pro = start;
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public float speed = 1f;
    public float start;
    public float end;
    public float intervalTime = 1f;
    private float animationStayTime = 1.2f;
    public AnimationCurve curve;
    public Material material;
    private float alpha;
    private float pro;
    private bool isStart;
    private float startTime;
    private bool isAnimation;
    private float animationStartTime;
}
