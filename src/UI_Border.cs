using UnityEngine;

/// <summary>
/// A pop-up over the menu, open while the item bar is in UI_Main.STATE.bounds. Back closes it
/// (UI_OneItem.back calls unShow), and the item bar returns to the screen beneath.
/// </summary>
public class UI_Border : MonoBehaviour
{
    public static UI_Border instance;

    public GameObject borderParentGo;

    void Awake()
    {
        instance = this;
    }

    public void unShow()
    {
        NGUITools.SetActive(borderParentGo, false);
        UI_OneItem.instance.show(UI_Main.instance.myState);
        UI_NotAllowToClick.instance.startNotAllow(0.3f);
    }
}
