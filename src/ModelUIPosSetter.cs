using UnityEngine;

/// <summary>
/// Keeps a 3D model on the same spot of myCamera's view, where it sits over its place on the UI,
/// however the camera moves: the spot is taken the first frame it has a camera.
/// </summary>
public class ModelUIPosSetter : MonoBehaviour
{
    public Camera myCamera;

    private Vector3 viewPos;
    private bool isSet;

    void LateUpdate()
    {
        if (myCamera == null)
        {
            return;
        }
        if (!isSet)
        {
            viewPos = myCamera.WorldToViewportPoint(transform.position);
            isSet = true;
        }
        transform.position = myCamera.ViewportToWorldPoint(viewPos);
    }
}
