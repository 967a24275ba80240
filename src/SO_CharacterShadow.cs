using UnityEngine;

/// <summary>
/// The shadow of the plane on show in the menu (UI_Main.warplaneObj1 of the chosen plane): the
/// shadow object stays on the ground under it and shrinks as the plane rises. UI_OneItem turns the
/// component off on screens without the plane, and the shadow hides with it.
/// </summary>
public class SO_CharacterShadow : MonoBehaviour
{
    public Transform shadowTran;
    //地面的高度
    public float groundHeight;
    //影子消失的高度
    public float fadeHeight = 20f;

    private Vector3 orgScale;

    void Awake()
    {
        orgScale = shadowTran.localScale;
    }

    void OnEnable()
    {
        shadowTran.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        shadowTran.gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        if (UI_Main.instance == null || UI_Main.instance.warplaneObj1.Count <= DocFileData.choosePlaneIndex)
        {
            return;
        }
        Vector3 planePos = UI_Main.instance.warplaneObj1[DocFileData.choosePlaneIndex].transform.position;
        shadowTran.position = new Vector3(planePos.x, groundHeight, planePos.z);
        shadowTran.localScale = orgScale * Mathf.Clamp01(1f - (planePos.y - groundHeight) / fadeHeight);
    }
}
