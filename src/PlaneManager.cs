using UnityEngine;

/// <summary>
/// Holds the menu's plane models and pictures, one per plane index: UI_Main clones planeArr (it
/// must hold the 8 planes), and the shop's carousel shows warplaneTextureArr.
/// </summary>
public class PlaneManager : MonoBehaviour
{
    public static PlaneManager _instance;

    //8架战机的模型
    public GameObject[] planeArr = new GameObject[8];
    //商店里战机的图片
    public Texture[] warplaneTextureArr = new Texture[8];

    void Awake()
    {
        _instance = this;
    }
}
