/*
 * Destroys its own game object during Awake whenever SO_MobileLayer.checkObjDelete returns true.
 */
using UnityEngine;

public class RemoveModel : MonoBehaviour
{
    public RemoveModel()
    {
    }

    void Awake()
    {
        if (SO_MobileLayer.checkObjDelete())
            GameObject.DestroyImmediate(gameObject);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
