/*
 * The scorch mark a hit leaves on the ground (SO_Pool.panelBlackAppear). init shows it at full
 * strength and fades it out over the given time, then it hides itself until its pool hands it out
 * again. setMat gives each mark its own copy of the material, so the fades don't touch each other.
 */
using UnityEngine;

public class PanelBlackSetter : MonoBehaviour
{
    private Material mat;
    private float fadeTime = 0.7f;
    private float startTime;

    public void setMat()
    {
        if (renderer != null && renderer.sharedMaterial != null)
        {
            mat = Instantiate(renderer.sharedMaterial) as Material;
            renderer.sharedMaterial = mat;
        }
    }

    public void init(float time)
    {
        fadeTime = time;
        startTime = Time.time;
        setAlpha(1f);
    }

    void Update()
    {
        float percent = (Time.time - startTime) / fadeTime;
        if (percent >= 1f)
        {
            gameObject.SetActiveRecursively(false);
        }
        else
        {
            setAlpha(1f - percent);
        }
    }

    private void setAlpha(float alpha)
    {
        if (mat != null)
        {
            mat.color = new Color(1f, 1f, 1f, alpha);
        }
    }
}
