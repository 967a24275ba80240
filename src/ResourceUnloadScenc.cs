/*
 * Keeps a single instance that survives scene loads. The first Awake claims the static instance,
 * renames the object to the class name and marks it DontDestroyOnLoad, while any later copy
 * destroys itself. loadScene reparents three UI objects under this object and deactivates them
 * with NGUITools.SetActive, so they persist along with it.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

public class ResourceUnloadScenc : MonoBehaviour
{
    public static ResourceUnloadScenc instance;

    public List<Texture> TextureList = new List<Texture>();

    [FormerlySerializedAs("MissionUnit")]
    public GameObject TaskUnit;

    [FormerlySerializedAs("MissionUnitUI")]
    public GameObject TaskUnitUI;

    [FormerlySerializedAs("upgradeChooseWeaponType")]
    public GameObject upgradeChooseArmamentType;

    void Awake()
    {
        // A copy created by reloading the scene is removed, leaving the first instance in place.
        if (instance != null)
            Destroy(gameObject);
        else
        {
            instance = this;
            gameObject.name = this.GetType().ToString();
            DontDestroyOnLoad(this);
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void loadScene()
    {
        // The objects are reparented before they are deactivated, so they become inactive children
        // of the persistent object.
        upgradeChooseArmamentType.transform.parent = transform;
        TaskUnit.transform.parent = transform;
        TaskUnitUI.transform.parent = transform ;
        NGUITools.SetActive(upgradeChooseArmamentType, false);
        NGUITools.SetActive(TaskUnitUI, false);
        NGUITools.SetActive(TaskUnit, false);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
