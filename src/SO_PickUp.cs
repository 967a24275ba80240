/*
 * Creates and tracks pickups through a singleton set in Awake. initDrop spawns a Picker where an
 * object died, lifts it to a per-map height and gives it a model by item type from
 * OneItemCvsReader; initMissionPickUpObj turns every child of a mission group into a Picker and
 * registers the group as a task. Collisions are resolved through the collider's parent Picker, and
 * reset destroys tracked drops and empties both lists.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;
public class SO_PickUp : MonoBehaviour
{
    public static SO_PickUp instance;
    public GameObject coinBase;
    public GameObject healthBase;
    public GameObject resumeWeaponBase;
    public GameObject chipBase;
    public GameObject messageBase;
    public GameObject oilBase;
    /**拾取任务对象列表*/
    [FormerlySerializedAs("pickUpMissionObjList")]
    public List<Picker> pickUpTaskObjList = new List<Picker>();

       /**掉落列表*/
    public List<GameObject> dropList = new List<GameObject>();
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Returns true only when the child's parent carries a Picker; an object with no parent makes
    /// transform.parent null and throws NullReferenceException.
    /// </summary>
    public bool checkCanPickUp(GameObject pickerChild)
    {
        //用目标对象的父亲节点来判断是否有picker这个脚本,如果没有的话则返回，否则则拾取
        if (pickerChild.transform.parent.gameObject.GetComponent<Picker>() == null)
        {
            return false;
        }
        return true;
    }
    /**掉落初始化*/
    public void initDrop(GameObject diedObj,int dropIndex)
    {

        OneItemCvsReader.ItemProperty itemProperty = OneItemCvsReader.instance.getItemProperty(dropIndex);

        // Drop index 7 is always treated as a message, whatever type the table gives.
        if (dropIndex == 7)
        {
            itemProperty.myItemType = OneItemCvsReader.ItemType.MESSAGE;
        }

   
       GameObject dorpObj = new GameObject("drop_"+dropIndex);
       //air的高度
       float height = 0;
           // Maps 1 to 6 each have their own lift height; any other mapIndex leaves it at 0.
           if (GunshipGameData.mapIndex == 1)
           {
               height = 80;
           }
           else if (GunshipGameData.mapIndex == 2)
           {
               height = 110;
           }
           else if (GunshipGameData.mapIndex == 3)
           {
               height = 130;
           }
           else if (GunshipGameData.mapIndex == 4)
           {
               height = 125f;
           }
           else if (GunshipGameData.mapIndex == 5)
           {
               height = 135f;
           }
           else if (GunshipGameData.mapIndex == 6)
           {
               height = 85;
           }
                   dorpObj.transform.position = new Vector3(diedObj.transform.position.x,diedObj.transform.position.y, diedObj.transform.position.z);
               Picker picker = dorpObj.AddComponent<Picker>();
               // The Picker is told to rise before initType gives it a model.
               picker.startMoveUp(height);
                // Coins are never added to dropList, so reset leaves coin drops in place; oil
                // boxes and messages also join the task list and get a radar marker. An item type
                // not handled here gets no model and is not tracked.
                if (itemProperty.myItemType == OneItemCvsReader.ItemType.COIN)
                {
                    picker.par1 = itemProperty.paraOne;
                    picker.initType(coinBase, Picker.TYPE.coin);
                }
                else if (itemProperty.myItemType == OneItemCvsReader.ItemType.RESUME_HEALTH)
                {
                    picker.par1 = itemProperty.paraOne;
                
                    picker.initType(healthBase, Picker.TYPE.resumeHealth);
                    dropList.Add(picker.gameObject);
                }
                else if (itemProperty.myItemType == OneItemCvsReader.ItemType.RESUME_WEAPON)
                {
                    picker.initType(resumeWeaponBase,  Picker.TYPE.resumeWeapon);
                       dropList.Add(picker.gameObject);
                }
                else if (itemProperty.myItemType == OneItemCvsReader.ItemType.OIL_BOX)
                {
                    picker.initType(oilBase, Picker.TYPE.oilBox);
                    picker.initRadar();
                    pickUpTaskObjList.Add(picker);
                    dropList.Add(picker.gameObject);
                }
                else if (itemProperty.myItemType == OneItemCvsReader.ItemType.MESSAGE )
                {
                    picker.initType(messageBase, Picker.TYPE.message);
                    picker.initRadar();
                    pickUpTaskObjList.Add(picker);
                    dropList.Add(picker.gameObject);
                }
                GunshipGameLogShow.Instance.FuncShowLogic();
    }
    /**初始化拾取任务对象*/
    public void initMissionPickUpObj( GameObject parent,Picker.TYPE type )
    {
        for ( int i = 0; i < parent.transform.childCount; i++)
        {
            
            Picker picker = parent.transform.GetChild(i).gameObject.AddComponent<Picker>();
            GameObject baseObj = null;
            // A type other than these four leaves baseObj null for initType.
            if (type == Picker.TYPE.coin)
            {
                baseObj = coinBase;
            }
            else if (type == Picker.TYPE.oilBox)
            {
                baseObj = oilBase;
            }
             else if (type == Picker.TYPE.message)
            {
                baseObj = messageBase;
            }
             else if (type == Picker.TYPE.smallChip)
            {
                baseObj = chipBase;
            }
            picker.initType(baseObj, type);
        }
        // The group's own Picker, not its children, becomes the task entry and carries the radar,
        // with isBase set to false.
        Picker parentPicker = parent.AddComponent<Picker>();
        parentPicker.isBase = false;
        pickUpTaskObjList.Add(parentPicker);

        parentPicker.pickUpType=type;

        parentPicker.initRadar();


        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    /**拾取到物品*/
    public void pickUp(GameObject pickerChild)
    {
        // Throws NullReferenceException if the parent has no Picker; checkCanPickUp tests that
        // same condition.
        pickerChild.transform.parent.gameObject.GetComponent<Picker>().pickUp();
    }
    /**还原操作*/
    public void reset()
    {
        // Only drops are destroyed; mission Pickers are just removed from the task list and stay
        // in the scene.
        for (int i = 0; i < dropList.Count;i++ )
        {
            DestroyImmediate(dropList[i].gameObject);
        }
      
        pickUpTaskObjList.Clear();

        dropList.Clear();
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
   
}
