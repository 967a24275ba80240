using UnityEngine;

/// <summary>
/// A short note at the top of the screen when an achievement stage is completed
/// (SO_Accomplishment.checkAccom), with the stage's description; it goes after showTime seconds.
/// </summary>
public class UI_Notify : MonoBehaviour
{
    public static UI_Notify instance;

    public GameObject notifyParentGo;
    public UILabel notifyLabel;
    public float showTime = 2f;

    void Awake()
    {
        instance = this;
        NGUITools.SetActive(notifyParentGo, false);
    }

    public void post(AccomplishmentCvsReader.ACCPLISHMENT_TYPE type)
    {
        // The enum starts at 1, the achievement lists at 0.
        int typeIndex = (int)type - 1;
        var accomList = AccomplishmentCvsReader.instance.getAccomList(typeIndex);
        int stage = Mathf.Min(DocFileData.accomplishmentStage[typeIndex], accomList.Count - 1);
        notifyLabel.text = "Achievement completed: " + accomList[stage].destribe;
        NGUITools.SetActive(notifyParentGo, true);
        CancelInvoke("unShow");
        Invoke("unShow", showTime);
    }

    private void unShow()
    {
        NGUITools.SetActive(notifyParentGo, false);
    }
}
