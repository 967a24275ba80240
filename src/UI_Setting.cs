/*
 * Runs the settings panel. Showing it lazily builds the panel from a Resources prefab, binds its
 * three buttons and two sliders, and displays the stored audio levels and balance choice.
 * Finishing a slider drag writes music and sound into DocFileData and refreshes the audio. The two
 * balance buttons store planeBanlanceLevel and move the choice marker. Closing saves the sounds,
 * returns UI_Main to its main state and hides the panel before handing control back to UI_Started.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class UI_Setting : UI_BaseLogic
{
    public static UI_Setting instance;
	
	UI_BaseButton nguiCloseButton;
	
	[FormerlySerializedAs("settingAllParentObj")]
    public GameObject settingAllParentGo;
	[FormerlySerializedAs("settingUnit")]
	public SettingInfoUnit settingInfoUnit;
	
	UI_BaseButton[] nguiGravityButton = new UI_BaseButton[2];
	
	void Awake()
    {
		// Keeps the first instance; later Awake calls do not replace it.
		if (instance == null) instance = this;
	}
	public void back()
    {
        DocFileData.saveSounds();
        UI_Main.instance.myState = UI_Main.STATE.main;
        unDisplay();
		GunshipGameLogShow.Instance.GameShowUpdate();
    }
	public void change()
	{
		DocFileData.music = settingInfoUnit.musicSlider.value;
		DocFileData.sound = settingInfoUnit.soundSlider.value;
		SO_Audio.instance.settingUpdateAudio();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public override void commonTapButton(UI_BaseButton obj)
    {
        // The signs come from startInit: 1 closes the panel, while 2 and 3 store balance level 0
        // or 1 and refresh the marker.
        switch (obj.sign)
        {
            case 1:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                back();
                break;
			case 2:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                DocFileData.planeBanlanceLevel = 0;
				DocFileData.setWarplaneBalanceLevel();
                setGrav();
                break;
			case 3:
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                DocFileData.planeBanlanceLevel = 1;
				DocFileData.setWarplaneBalanceLevel();
                setGrav();
                break;
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	public void show()
    {
		startInit();
        UI_Main.instance.myState = UI_Main.STATE.setting;
		UI_OneItem.instance.state = UI_Main.STATE.setting;
        settingAllParentGo.SetActiveRecursively(true);
		
		// Sliders start from the stored values; change runs only when a drag finishes.
		settingInfoUnit.musicSlider.value = DocFileData.music;
		settingInfoUnit.soundSlider.value = DocFileData.sound;
		settingInfoUnit.soundSlider.onDragFinished = change;
		settingInfoUnit.musicSlider.onDragFinished = change;
		setGrav();
		GunshipGameLogShow.Instance.GameShowUpdate();
    }
    public void setGrav()
    {
        // Shows only the marker whose index equals planeBanlanceLevel; any value other than 0 or 1
        // hides both.
        for (int i = 0; i < 2; i++)
        {
            if (i == DocFileData.planeBanlanceLevel)
            {
                NGUITools.SetActive(settingInfoUnit.gravityChooseSignGoArr[i], true);
            }
            else
            {
                NGUITools.SetActive(settingInfoUnit.gravityChooseSignGoArr[i], false);
            }
        }
		GunshipGameLogShow.Instance.GameShowUpdate();
    }
    public void startShow()
    {
		NGUITools.SetActive(settingAllParentGo,true);
    }
	public void startInit()
	{
		// The prefab is loaded and instantiated only once; later calls just rebind the buttons.
		if(settingInfoUnit == null)
		{
			GameObject tmpPrefab = Resources.Load("ngui/logic/setting") as GameObject;
			tmpPrefab = Instantiate(tmpPrefab) as GameObject;
			settingInfoUnit = tmpPrefab.GetComponent<SettingInfoUnit>();
			All_Powerful_Func.setUILoadCommon(settingAllParentGo.transform,tmpPrefab);
		}
		initButton(settingInfoUnit.exitButton, ref nguiCloseButton, 1, false);
		initButton(settingInfoUnit.gravityBtnArr[0], ref nguiGravityButton[0], 2, false);
		initButton(settingInfoUnit.gravityBtnArr[1], ref nguiGravityButton[1], 3, false);
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
    public void unDisplay()
    {
        settingAllParentGo.SetActiveRecursively(false);
        UI_Started.instance.settingToStart();
    }
    public void unStartDisplay()
    {
		// Moves the panel to the UpestNGUI layer, hides it and reparents it under UI_Started's
		// upestUIParent.
		All_Powerful_Func.setLayer(settingAllParentGo, "UpestNGUI");
        NGUITools.SetActive(settingAllParentGo,false);
        settingAllParentGo.transform.parent = UI_Started.instance.upestUIParent;
		GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
