/*
 * Runs the upgrade screen: choosing a warplane, listing the weapons in its slots, a detail page
 * for one weapon with buy, get, upgrade, refill and equip actions, a plane health upgrade, and
 * "how to get" panels that send the player to a level, a boss or a prize screen. Control enters
 * through display or showRightNow, which run showWarplane and showChooseWarplane; tapping a slot
 * leads through chooseArmamentInvoke to showArmament, and every tap arrives in commonTapButton,
 * which dispatches on the sign number that initButton gave each button. myState records which page
 * or dialog is on top, and back() closes exactly that one. Start methods set flags and start times
 * that Update reads every frame to run the count-up and scrolling animations, while
 * choosePlaneIndex, detailChooseArmamentInPlaneLoadIndex and detailChooseArmamentProperty carry
 * the current selection between methods.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class UI_Upgrade : UI_BaseLogic
{
    /// <summary>
    /// Size of weaponChooseUnitArray and the bound of every loop over the weapon strip.
    /// armamentUpgradeStartInit reads this many children under the first child of
    /// weaponChooseParent, so the prefab must have at least 9 of them, and a slot can list no more
    /// alternatives than this.
    /// </summary>
    public const int WEAPON_TYPE_MAX_COUNT = 9;

    /// <summary>
    /// Names the page or dialog on top. back() switches on it to decide what to close. postUI
    /// redraws only for choosePlane and seeDetail. Each method that opens a panel sets it, and the
    /// matching close method sets it back.
    /// </summary>
    public enum STATE
    {
        choosePlane,
        seeDetail,
        upgrade,
        howToGet,
        upgradeDetailHowToGet,
        addHealth,
        addHealthHowToGet,
        addClipDialog
    }
    /// <summary>
    /// Starts at choosePlane because that is the enum's first value. showWarplane sets it back to
    /// choosePlane every time the plane page is drawn.
    /// </summary>
    public STATE myState;

    /// <summary>
    /// Which screen opened this one. back() uses it to return from the plane page, and
    /// setArmamentTypeUnitPos uses it to pick which battle button group stays visible.
    /// </summary>
    public enum FROM
    {
        store,
        main,
        mission
    }
    /// <summary>
    /// Set only through display(); showRightNow alone keeps the previous value.
    /// </summary>
    public FROM fromState;

    /// <summary>
    /// Filled in armamentUpgradeStartInit from the detail prefab. Entries stay null until then, so
    /// showArmament and showArmamentType may only run after that method.
    /// </summary>
    private ArmamentChooseUnit[] weaponChooseUnitArray = new ArmamentChooseUnit[WEAPON_TYPE_MAX_COUNT];

    /// <summary>
    /// Weapon index equipped in each filled slot, counted over non-empty entries of the saved load
    /// string. showChooseWarplane fills it, equip changes one entry, and checkThisArmamentEquip and
    /// showArmamentType compare against it. Five entries match the five slot units.
    /// </summary>
    [FormerlySerializedAs("weaponTypeIndexArray")]
    public int[] armamentTypeIndexArr = new int[5];

    /// <summary>
    /// Weapon index strings for the slot being viewed, as showArmamentType received them.
    /// chooseArmament indexes it with chooseArmamentTypeIndex and parses the entry back to an int.
    /// </summary>
    private System.Collections.Generic.List<string> weaponTypeList = new System.Collections.Generic.List<string>();

    #region 界面显示

    private void Awake()
    {
        // Only the first component to wake becomes the static instance. A later copy keeps running
        // but is never reached through instance.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void display(FROM fromState)
    {
        // Stored before drawing because back() and setArmamentTypeUnitPos read it during and after
        // showRightNow.
        this.fromState = fromState;
        showRightNow();
    }

    public void showRightNow()
    {
        // Order matters: showWarplane sets showedIndex and the slot units, and checkUpgradeTeachUI
        // then reads slot 0 and, through updateArmamentTypePos, showedIndex.
        showWarplane(DocFileData.choosePlaneIndex);
        UI_OneItem.instance.show(UI_Main.instance.myState);
        checkUpgradeTeachUI();

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void showMain()
    {
        UI_Main.instance.show();
    }

    public void showShop()
    {
        // Sets UI_Main's state to store before the shop shows, so the shop opens in that state.
        UI_Main.instance.myState = UI_Main.STATE.store;
        UI_Shop.instance.show();
    }

    #endregion

    #region 战机选择相关

    public void showWarplane(int index)
    {
        // Redrawing the plane page always leaves any detail or dialog state.
        myState = STATE.choosePlane;
        // Sets the private field, so the next and previous plane taps (61, 62) and every later
        // lookup in planeDesList use this plane.
        choosePlaneIndex = index;

        // Both model arrays are walked for a fixed 8 entries, so index must be 0 to 7 and each
        // array needs at least 8 objects. All are hidden first so only the chosen plane stays
        // visible.
        for (int i = 0; i < 8; i++)
        {
            UI_Main.instance.warplaneObj1[i].SetActiveRecursively(false);
        }
        UI_Main.instance.warplaneObj1[index].SetActiveRecursively(true);
        // Each shown model copies rotation and position from its matching template in warplane1,
        // so the pose comes from the scene rather than from the model itself.
        UI_Main.instance.warplaneObj1[index].transform.rotation = UI_Main.instance.warplane1[index].transform.rotation;
        UI_Main.instance.warplaneObj1[index].transform.position = UI_Main.instance.warplane1[index].transform.position;

        for (int i = 0; i < 8; i++)
        {
            UI_Main.instance.warplaneObj2[i].SetActiveRecursively(false);
        }
        UI_Main.instance.warplaneObj2[index].SetActiveRecursively(true);
        UI_Main.instance.warplaneObj2[index].transform.rotation = UI_Main.instance.warplane2[index].transform.rotation;
        UI_Main.instance.warplaneObj2[index].transform.position = UI_Main.instance.warplane2[index].transform.position;
        // The second set also copies scale from warplane2, which the first set does not.
        UI_Main.instance.warplaneObj2[index].transform.localScale = UI_Main.instance.warplane2[index].transform.localScale;

        showChooseWarplane();
        // Tells the UI camera which plane is chosen after the page content is in place.
        SO_CameraUI.instance.choosePlane(index);

        GunshipGameLogShow.Instance.GameShowUpdate(); 
    }

    public void showChooseWarplane()
    {
        // Sets the swing sound from the saved sound setting; showArmament passes 0 when it opens
        // the detail page.
        SO_Audio.instance.setPlaneSwingAudio(DocFileData.sound);

        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.upgradeChooseWarplaneParentGo, true);

        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.chooseWarplaneParentGo, true);
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, false);
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.addClipParentGo, false);

        // Only a plane the player owns becomes the saved choice; browsing an unowned plane does
        // not change it.
        if (WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].isHavePlane)
        {
            DocFileData.chooseWarplane(choosePlaneIndex);
        }

        // These only hide the arrows at either end of the list. Nothing here shows them again, so
        // the prefab or another screen has to make them visible.
        if (!UI_Main.instance.isHaveBefore())
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.beforeBtn, false);
        }
        if (!UI_Main.instance.isHaveAfter())
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.afterBtn, false);
        }

        // Passing false lets the HP label be written from the table and clears isAddHealth, which
        // also stops a running health count-up.
        showWarplaneDataDetail(false);

        #region show weapons
        // showedIndex counts filled slots as they are drawn. It becomes both the index into
        // armamentTypeUnit and armamentTypeIndexArr, and afterward the number of visible slots.
        showedIndex = 0;

        if (WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].isHavePlane)
        {
            // Cleared on each redraw and set again only if some owned, limited weapon in a shown
            // slot holds less than one full load.
            isLackClip = false;

            // Empty entries are skipped but i still advances, so planeLoad[i] below uses the raw
            // position while showedIndex uses the packed one. Example: "3|7||12" gives shown slots
            // 0, 1 and 2 holding 3, 7 and 12, and the raw index for 12 is 3.
            var equipWeapons = DocFileData.planeLoadWeaponStr[choosePlaneIndex].Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
            for (int i = 0; i < equipWeapons.Length; i++)
            {
                if (!equipWeapons[i].Equals(string.Empty))
                {
                    NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].gameObject, true);
                    ArmamentPropertyCvsReader.ArmamentProperty chooseWeapon = ArmamentPropertyCvsReader.instance.getWeaponProperty(All_Powerful_Func.parseStrToInt(equipWeapons[i]));

                    // The unit shows the weapon's picture; the ExchangeWeaponPixelUnit added below
                    // adjusts it from prizeAtlas with the value 70.
                    upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].armamentPicSpr.spriteName = chooseWeapon.picStr;

                    var eWPixelUnit = upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].armamentPicSpr.GetComponent<ExchangeWeaponPixelUnit>();
                    if (eWPixelUnit == null)
                    {
                        eWPixelUnit = upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].armamentPicSpr.gameObject.AddComponent<ExchangeWeaponPixelUnit>();
                    }
                    eWPixelUnit.change(UI_Main.instance.prizeAtlas, 70f);



                    // When this check returns true the slot is drawn as owned: the lock is hidden
                    // and the clip count is shown. Otherwise every clip widget is hidden and the
                    // lock shown.
                    if (DocFileData.checkThisWeaponIsLocked(chooseWeapon.arrayIndex))
                    {
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].lockObjGo, false);

                        // nowClip of -1 marks unlimited ammo. A count of at least capacityCount
                        // means one full load is available, and the label reads load/reserve with
                        // reserve = nowClip - capacityCount. Example: capacity 30 and nowClip 75
                        // give "30/45".
                        if (chooseWeapon.nowClip == -1 || chooseWeapon.nowClip >= chooseWeapon.capacityCount)
                        {
                            if (chooseWeapon.nowClip == -1)
                            {
                                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipNumLab.gameObject, false);
                                // Unlimited ammo shows only "capacity/" next to the unlimited
                                // picture, so the numeric label is hidden.
                                upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipUnlimitedNumLab.text = chooseWeapon.capacityCount + "/";
                            }
                            else
                            {
                                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipUnlimitedNumLab.gameObject, false);
                                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipUnlimitedPic, false);
                                upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipNumLab.text = chooseWeapon.capacityCount + "/" + (chooseWeapon.nowClip - chooseWeapon.capacityCount).ToString();
                            }

                            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].lackClipSignGo.gameObject, false);
                        }
                        else
                        {
                            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipUnlimitedNumLab.gameObject, false);
                            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipUnlimitedPic, false);
                            // Less than one load: the label shows what is left as "left/0" inside
                            // an NGUI colour tag, the lack-clip sign pulses, and this slot is
                            // recorded. When several slots are short, the last one drawn wins
                            // lackClipIndex.
                            upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipNumLab.text = "[FF3131]" + chooseWeapon.nowClip + "/" + 0 + "[-]";
                            upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].lackClipSignGo.GetComponent<TweenAlpha>().enabled = true;
                            isLackClip = true;
                            // addClipDialogClosed later points the lack-clip tutorial at this
                            // slot.
                            lackClipIndex = showedIndex;
                        }

                    }
                    else
                    {
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipUnlimitedNumLab.gameObject, false);
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipNumLab.gameObject, false);
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipUnlimitedPic, false);
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].lockObjGo, true);
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipNumLab.gameObject, false);
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].clipSignGo.gameObject, false);
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].lackClipSignGo.gameObject, false);
                    }
                    // Level comes from the saved save-file array, not from the property row.
                    upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].setLevel(DocFileData.weaponTypeLevel[chooseWeapon.arrayIndex]);

                    // For an owned weapon the can-upgrade marker is hidden unless some alternative
                    // for this slot could be upgraded now; planeLoad[i] uses the raw load
                    // position. That check also overwrites isUpgradeDetailPieceHaveAll.
                    if (checkThisArmamentHaveBuy(All_Powerful_Func.parseStrToInt(equipWeapons[i])))
                    {
                        if (!checkThisArmamentTypeCanUpgrade(WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeLoad[i]))
                        {
                            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].canUpgradedGo, false);
                        }
                    }
                    else
                    {
                        // For a weapon not yet bought, the upgrade marker is always hidden. The
                        // lock shows the gray variant when the player cannot afford it, and the
                        // light variant with a pulsing sign when they can.
                        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].canUpgradedGo, false);
                        if (!checkThisArmamentCanBuy(All_Powerful_Func.parseStrToInt(equipWeapons[i])))
                        {
                            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].lightLockGo, false);
                        }
                        else
                        {
                            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].grayLockGo, false);
                            upgradeChooseArmamentTypeUnit.armamentTypeUnit[showedIndex].lockSignGo.GetComponent<TweenScale>().enabled = true;
                        }
                    }


                    // Records the equipped weapon for this packed slot; equip and
                    // checkThisArmamentEquip rely on this mapping.
                    armamentTypeIndexArr[showedIndex] = All_Powerful_Func.parseStrToInt(equipWeapons[i]);

                    showedIndex++;
                }
            }


        }
        // Hides the units left over when the plane has fewer than five filled slots.
        for (int i = showedIndex; i < 5; i++)
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].gameObject, false);
        }
        #endregion
        // Lays out only the visible units; showedIndex is their count here.
        setArmamentTypeUnitPos(showedIndex);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void back()
    {
        // Each case closes only the top layer; states not listed do nothing besides the log call.
        switch (myState)
        {
            case STATE.choosePlane:
                NGUITools.SetActive(UI_Shop.instance.warplaneDesParent, false);
                // playAni(false) hides the plane-choice root before control passes to the screen
                // this one came from.
                playAni(false);
                if (fromState == FROM.main)
                {
                    showMain();
                }
                else if (fromState == FROM.store)
                {
                    showShop();
                }
                else
                {
                    // Coming from a mission returns to its description page in battle state.
                    UI_Main.instance.myState = UI_Main.STATE.battle;
                    UI_Task2.instance.show(UI_Task2.STATE.missionDestribe);
                }
                break;
            case STATE.addClipDialog:
                addClipDialogClosed();
                break;
            case STATE.seeDetail:
                // Returning from the weapon detail redraws the plane page first, then hides the
                // detail root and the 3D star models.
                showWarplane(choosePlaneIndex);
                NGUITools.SetActive(armamentDetailParentGo, false);
                upgradeAllUndisplay();
                break;
            case STATE.upgrade:
                // The upgrade dialog also closes this way after a confirmed upgrade, since
                // upgrade() calls back() while myState is still upgrade.
                upgradeToCancel();
                break;
            case STATE.howToGet:
                howToGetUnshowed();
                break;
            case STATE.upgradeDetailHowToGet:
                // Closing a how-to-get panel opened from the upgrade dialog only hides it and
                // returns to the upgrade state, leaving the dialog underneath.
                myState = STATE.upgrade;
                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, false);
                break;
            case STATE.addHealth:
                addHealthUnshowing();
                break;
            case STATE.addHealthHowToGet:
                myState = STATE.addHealth;
                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, false);
                break;
        }


        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    #endregion

    #region 战机数据显示
    public void showWarplaneDataDetail(bool isAddHealth)
    {
        // Deactivating and then reactivating shopParentGo puts the objects under it through a
        // disable and enable cycle before the stats are written.
        NGUITools.SetActiveSelf(UI_Shop.instance.shopParentGo, false);
        UI_Shop.instance.shopParentGo.SetActive(true);

        // Stored into the field Update checks. With true, the HP label is left as is so
        // updateHealth can count it up; with false any running count-up stops.
        this.isAddHealth = isAddHealth;
        NGUITools.SetActiveSelf(UI_Shop.instance.warplaneDesParentWidget, true);
        NGUITools.SetActive(UI_Shop.instance.warplaneDesParent.transform.parent.gameObject, true);

        // The stat panel uses fixed heights here.
        UI_Shop.instance.warplaneDestribeBackground.height = 158;
        UI_Shop.instance.warplaneDestribeBackground1.height = 150;

        UI_Shop.instance.warplaneSpeed.text = WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeSpeed + string.Empty;
        UI_Shop.instance.warplaneAutoAim.text = WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeAutoAim + string.Empty;
        if (!isAddHealth)
        {
            UI_Shop.instance.warplaneHp.text = WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeHealth + string.Empty;
        }
        UI_Shop.instance.warplaneFix.text = WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeFiexibility + string.Empty;
        UI_Shop.instance.warplaneName.text = WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeName + string.Empty;

        // Background bars get the full lengths that startShow computes from the screen scale; the
        // filled bars below are a fraction of them.
        UI_Shop.instance.hpBack.width = HP_LENGTH;
        UI_Shop.instance.topSpeedBack.width = TOP_SPEED_LENGTH;
        UI_Shop.instance.turnRateBack.width = TURN_RATE_LENGTH;
        UI_Shop.instance.autoAimBack.width = AUTO_AIM_LENGTH;

        // The HP bar fraction runs linearly from planeHealthMinRate at health level 0 to
        // planeHealthMaxRate at level 7. Example: level 3, min 0.3, max 0.9 and HP_LENGTH 80 give
        // (3/7*0.6+0.3)*80 = 44.57, cast to 44.
        UI_Shop.instance.hpUp.width = (int)((DocFileData.planeHealthLevel[WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeIndex] / 7.0f * (WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeHealthMaxRate - WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeHealthMinRate) + WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeHealthMinRate) * HP_LENGTH);
        // The other three bars use a fixed rate from the plane table, scaled by their own lengths.
        UI_Shop.instance.topSpeedUp.width = (int)(WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeSpeedRate * TOP_SPEED_LENGTH);
        UI_Shop.instance.turnRateUp.width = (int)(WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeFiexibilityRate * TURN_RATE_LENGTH);
        UI_Shop.instance.autoAimUp.width = (int)(WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeAutoAimRate * AUTO_AIM_LENGTH);

        var level = ArmamentPropertyCvsReader.instance.getWeaponProperty(WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeIndex + 1);
        // Level 7 is the highest health level, and addHealth's cost arrays are indexed by the
        // current level, so the button is hidden from there on.
        if (DocFileData.planeHealthLevel[WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeIndex] >= 7)
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.addHealthBtn, false);
        }

        // The health upgrade dialog is closed each time the stats are drawn.
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.addHealthParentGo, false);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion

    #region 武器选择相关

    public void showArmament()
    { 
       // Redraws the detail page for the slot and weapon stored by the last call, for example
       // after an equip, a refill or a state change.
       showArmament(detailChooseArmamentInPlaneLoadIndex, armamentTypeIndex, false);
    }

    public void showArmament(bool isFromDisplayWeapon)
    {
        showArmament(detailChooseArmamentInPlaneLoadIndex, armamentTypeIndex, isFromDisplayWeapon);
    }

    public void showArmament(int chooseIndex, int weaponIndex, bool isFromDisplayWeapon)
    {
        // Plays the swing sound with 0 while the detail page is open.
        SO_Audio.instance.setPlaneSwingAudio(0);

        myState = STATE.seeDetail;
        NGUITools.SetActive(armamentDetailParentGo, true);
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, false);

        // Stored first so the overloads, equip and the button handlers act on this slot and
        // weapon.
        detailChooseArmamentInPlaneLoadIndex = chooseIndex;
        armamentTypeIndex = weaponIndex;

        // Returns the alternatives for this packed slot, or null when the plane has fewer filled
        // slots.
        var armamentTypeList = getThisArmamentTypeStr(chooseIndex);
        // On the first opening the strip is filled a few frames later: every unit is switched on,
        // a blocking circle starts, and Update calls showArmamentType and cancels the circle.
        // Later openings fill it at once.
        if (isFirstTimeDisplayType)
        {
            displayWeaponTypeStart = true;
            for (int i = 0; i < WEAPON_TYPE_MAX_COUNT; i++)
            {
                NGUITools.SetActive(weaponChooseUnitArray[i].gameObject, true);
            }
            UI_NotAllowToClick.instance.circleStart();
        }
        else
        {
            showArmamentType(armamentTypeList, isFromDisplayWeapon);
        }


        var property = ArmamentPropertyCvsReader.instance.getWeaponProperty(weaponIndex);
        // This property object stays shared with the upgrade, refill, buy and how-to-get methods
        // until the next call.
        detailChooseArmamentProperty = property;

        if (DocFileData.checkThisWeaponIsLocked(property.arrayIndex))
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.weaponLockGray, false);
            NGUITools.SetActive(upgradeEnterInfoUnit.weaponLockGrayBackground, false);
            NGUITools.SetActive(upgradeEnterInfoUnit.weaponLockLight, false);
            // The owned-weapon branch starts here: the lock sprites are hidden and the picture's
            // scale tween is enabled.
            upgradeEnterInfoUnit.weaponPicSprite.GetComponent<TweenScale>().enabled = true;

            // The equip marker shows only when this weapon is the one equipped in the current
            // slot. After equip() set isEquiped, its scale tween restarts from the beginning;
            // otherwise the marker sits at scale 1.
            if (!checkThisArmamentEquip(weaponIndex))
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.weaponeEquip, false);
            }
            else
            {
                if (isEquiped)
                {
                    upgradeEnterInfoUnit.weaponeEquip.GetComponent<TweenScale>().enabled = true;
                    upgradeEnterInfoUnit.weaponeEquip.GetComponent<TweenScale>().ResetToBeginning();
                }
                else
                {
                    upgradeEnterInfoUnit.weaponeEquip.transform.localScale = new Vector3(1, 1, 1);
                }
                // Cleared so the equip tween plays once per equip, not on every later redraw.
                isEquiped = false;
            }

            NGUITools.SetActive(upgradeEnterInfoUnit.notHaveBuyParent, false);

            // Every sprite star is switched off. Stars are lit again only while UI_Main and
            // UI_OneItem are both in upgrade state, as 3D models when the star shader is
            // supported, otherwise as sprites.
            for (int i = 0; i < upgradeEnterInfoUnit.star.Length; i++)
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.star[i].starLightObj, false);
                if (UI_Main.instance.myState == UI_Main.STATE.upgrade && UI_OneItem.instance.state == UI_Main.STATE.upgrade)
                {
                    if (SO_MobileLayer.checkUpgradeStarHaveShader())
                        NGUITools.SetActive(upgradeStarInfoUnit.starModel[i], true);
                    else
                        NGUITools.SetActive(upgradeEnterInfoUnit.star[i].starLightObj, true);
                }
            }


            int level = property.level;
            // isUpgraded is set by upgrade() just before this redraw. Stars from level-1 up are
            // hidden so the newest one can appear later. Example: new level 4 keeps stars 0 to 2,
            // hides star 3, and sets upgradedLevel to 3 for upgradeAni.
            if (isUpgraded)
            {
                for (int i = level - 1; i < upgradeEnterInfoUnit.star.Length; i++)
                {
                    if (SO_MobileLayer.checkUpgradeStarHaveShader())
                        NGUITools.SetActive(upgradeStarInfoUnit.starModel[i], false);
                    else
                        NGUITools.SetActive(upgradeEnterInfoUnit.star[i].starLightObj, false);
                }
                upgradedLevel = level - 1;
                afterUpgradeAnimation();
            }
            else
            {
                // Without a fresh upgrade, stars from index level upward are hidden, leaving level
                // stars lit. The star row animation starts with that count only when models are in
                // use.
                for (int i = level; i < upgradeEnterInfoUnit.star.Length; i++)
                {
                    if (SO_MobileLayer.checkUpgradeStarHaveShader())
                        NGUITools.SetActive(upgradeStarInfoUnit.starModel[i], false);
                    else
                        NGUITools.SetActive(upgradeEnterInfoUnit.star[i].starLightObj, false);
                }
                if (SO_MobileLayer.checkUpgradeStarHaveShader())
                    upgradeStarInfoUnit.starModelMove.start(level);
            }

            // Level 7 is the top level, so the upgrade button is hidden, which keeps
            // upgradeShowingInvoke from indexing past the cost tables.
            if (level == 7)
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.upgradeButton, false);
            }

            // clip -1 means unlimited ammo, so no refill button or cost is shown; otherwise the
            // refill price is written.
            if (property.clip == -1)
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.addClipCostParent.gameObject, false);
                NGUITools.SetActive(upgradeEnterInfoUnit.addClipButton, false);
            }
            else
            {
                upgradeEnterInfoUnit.addClipCostCountLabel.text = string.Empty + property.clipCost;
            }
        }
        else
        {
            // Branch for a weapon not yet owned: the lock sprite shows the light variant if the
            // player can buy or get it now and the gray one if not. Star models, the equip marker
            // and the owned-only parent are hidden.
            if (checkThisArmamentCanBuy(weaponIndex))
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.weaponLockGray, false);
            }
            else
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.weaponLockLight, false);
            }

            if (SO_MobileLayer.checkUpgradeStarHaveShader())
            {
                for (int i = 0; i < upgradeStarInfoUnit.starModel.Length; i++)
                {
                    NGUITools.SetActive(upgradeStarInfoUnit.starModel[i], false);
                }
            }

            upgradeEnterInfoUnit.weaponPicSprite.GetComponent<TweenScale>().enabled = false;
            upgradeEnterInfoUnit.weaponPicSprite.transform.localScale = new Vector3(1, 1, 1);
            NGUITools.SetActive(upgradeEnterInfoUnit.weaponeEquip, false);
            NGUITools.SetActive(upgradeEnterInfoUnit.haveBuyParent, false);
            // Weapons obtained from pieces show five required pieces. Each shows held/needed, with
            // a colour tag for short or complete counts, and the lack marker is hidden when enough
            // are held. Example: holding 3 of 5 shows the short colour and keeps the lack marker.
            if (property.getWay == ArmamentPropertyCvsReader.GET_WAY_STATE.piece)
            {
                for (int i = 0; i < 5; i++)
                {
                    OneItemCvsReader.ItemProperty piece = OneItemCvsReader.instance.getItemProperty(property.combineIndex[i]);
                    if (DocFileData.pieceTypeCount[piece.arrayIndex] < property.combineCount)
                    {
                        upgradeEnterInfoUnit.pieceNumber[i].text = "[FF3131]" + DocFileData.pieceTypeCount[piece.arrayIndex] + "[-]/"
                            + property.combineCount;
                    }
                    else
                    {
                        NGUITools.SetActive(upgradeEnterInfoUnit.lackPiece[i].gameObject, false);
                        upgradeEnterInfoUnit.pieceNumber[i].text = "[FFFF00]" + DocFileData.pieceTypeCount[piece.arrayIndex] + "[-]/" +
                            property.combineCount;
                    }

                    upgradeEnterInfoUnit.pieceArray[i].spriteName = UI_Main.instance.getPrizeSpringName(piece.itemIndex, GlobalDefineData.Prize_TYPE.PIECE);
                    var pPixelUnitI = upgradeEnterInfoUnit.pieceArray[i].gameObject.GetComponent<ExchangePixelUnit>();
                    if (pPixelUnitI == null)
                    {
                        pPixelUnitI = upgradeEnterInfoUnit.pieceArray[i].gameObject.AddComponent<ExchangePixelUnit>();
                    }
                    // ExchangePixelUnit is attached once per sprite, then receives the piece's
                    // item index and a ref to its highlight slot in pieceArrayLight.
                    pPixelUnitI.change(UI_Main.instance.prizeAtlas, 30, 0.7f, ref pieceArrayLight[i], piece.itemIndex, GlobalDefineData.Prize_TYPE.PIECE);
                }
            }
            else
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.pieceParent.gameObject, false);
            }


            // A piece weapon shows only the get button, which pulses when all five counts are
            // enough. A bought weapon shows only the buy button with the price and the coin or
            // diamond icon that matches buyType.
            if (property.getWay == ArmamentPropertyCvsReader.GET_WAY_STATE.piece)
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.buyButton.transform.parent.gameObject, false);
                NGUITools.SetActive(upgradeEnterInfoUnit.weaponCostParent, false);

                if (checkThisArmamentCanBuy(weaponIndex))
                {
                    upgradeEnterInfoUnit.getButton.transform.parent.GetComponent<TweenScale>().enabled = true;
                }
                else
                {
                    upgradeEnterInfoUnit.getButton.transform.parent.GetComponent<TweenScale>().enabled = false;
                    upgradeEnterInfoUnit.getButton.transform.parent.localScale = new Vector3(1, 1, 1);
                }
            }
            else
            {
                NGUITools.SetActive(upgradeEnterInfoUnit.getButton.transform.parent.gameObject, false);

                if (checkThisArmamentCanBuy(weaponIndex))
                {
                    upgradeEnterInfoUnit.buyButton.transform.parent.GetComponent<TweenScale>().enabled = true;
                }
                else
                {
                    upgradeEnterInfoUnit.buyButton.transform.parent.GetComponent<TweenScale>().enabled = false;
                    upgradeEnterInfoUnit.buyButton.transform.parent.localScale = new Vector3(1, 1, 1);

                }

                if (property.buyType == GlobalDefineData.Prize_TYPE.COIN)
                {
                    upgradeEnterInfoUnit.weaponCostCount.text = string.Empty + property.buyCost;
                }
                else
                {
                    upgradeEnterInfoUnit.weaponCostCount.text = string.Empty + property.buyCost;
                }
                if (property.buyType == GlobalDefineData.Prize_TYPE.COIN)
                {
                    NGUITools.SetActive(upgradeEnterInfoUnit.weaponCostSpriteDiamond.gameObject, false);
                }
                else
                {
                    NGUITools.SetActive(upgradeEnterInfoUnit.weaponCostSpriteCoin.gameObject, false);
                }
            }

        }


        upgradeEnterInfoUnit.weaponTypeLabel.text = string.Empty + All_Powerful_Func.getWeaponTypeStr(property.type);

        // Both damage markers start hidden and the double marker is shown only in upgrade state;
        // the branches below can switch it off again.
        NGUITools.SetActive(upgradeEnterInfoUnit.damageStar, false);
        NGUITools.SetActive(upgradeEnterInfoUnit.damageDouble, false);
        if (UI_Main.instance.myState == UI_Main.STATE.upgrade && UI_OneItem.instance.state == UI_Main.STATE.upgrade)
        {
            if (SO_MobileLayer.checkUpgradeStarHaveShader())
            {
                NGUITools.SetActive(upgradeStarInfoUnit.damageDoubleModel, true);
            }
            else
                NGUITools.SetActive(upgradeEnterInfoUnit.damageDouble, true);
        }
        // With no fresh upgrade the label shows current damage. The double marker stays only at
        // level 7 with a special effect, which is the case upgradeDamageToEnd treats as doubled
        // damage.
        if (!isUpgraded)
        {
            if (property.level < 7
                || (property.level == 7 && property.specialEffect == -1))
            {
                upgradeEnterInfoUnit.weaponDamageLabel.text = string.Empty + property.damage;

                if (SO_MobileLayer.checkUpgradeStarHaveShader())
                {
                    NGUITools.SetActive(upgradeStarInfoUnit.damageDoubleModel, false);
                }
                else
                    NGUITools.SetActive(upgradeEnterInfoUnit.damageDouble, false);
            }
            else
            {
                upgradeEnterInfoUnit.weaponDamageLabel.text = string.Empty + property.damage;
            }
        }
        else
        {
            // After an upgrade the label first shows the previous level's damage so the count-up
            // starts from it. damageLevelUp[k] is the damage at level k+2 here, so new level 3
            // shows damageLevelUp[1], and new level 1 shows damageOrign.
            if (SO_MobileLayer.checkUpgradeStarHaveShader())
            {
                NGUITools.SetActive(upgradeStarInfoUnit.damageDoubleModel, false);
            }
            else
                NGUITools.SetActive(upgradeEnterInfoUnit.damageDouble, false);

            if (property.level == 1)
            {
                upgradeEnterInfoUnit.weaponDamageLabel.text = string.Empty + property.damageOrign;
            }
            else
            {
                upgradeEnterInfoUnit.weaponDamageLabel.text = string.Empty + property.damageLevelUp[property.level - 2];
            }
        }

        // Gatling and missile damage is labelled as damage per second.
        if (property.type == Armament.TYPE.gatling || property.type == Armament.TYPE.missile)
        {
            upgradeEnterInfoUnit.weaponDamageDestribeLabel.text = "DPS:";
        }
        else
        {
            upgradeEnterInfoUnit.weaponDamageDestribeLabel.text = "Damage:";
        }
        upgradeEnterInfoUnit.weaponDamageRangeLabel.text = string.Empty + property.explosionRange;


        // Reaching level 7 with no special effect gives unlimited ammo: the unlimited text is
        // written now, and upgradeDamageToEnd later shows the picture and fades it in.
        if (isUpgraded && property.level == 7 && property.specialEffect == -1)
        {
            upgradeEnterInfoUnit.weaponCapcityLabelUnlimitedLabel.text = property.capacityCount + "/";
            NGUITools.SetActive(upgradeEnterInfoUnit.weaponCapcityLabel.gameObject, false);
            NGUITools.SetActive(upgradeEnterInfoUnit.unLimitedPic, false);

        }
        else
        {
            if (property.clip != -1)
            {
                if (DocFileData.checkThisWeaponIsLocked(property.arrayIndex))
                {

                    // After addClip, nowClip already includes the new load, so the label first
                    // shows the pre-refill amount and startToAddClip counts up from there.
                    // Example: capacity 30 and nowClip 75 show "30/15" and count to 45; nowClip 50
                    // shows "20/0" in the short colour.
                    if (isAddedClip)
                    {
                        if (property.nowClip >= property.capacityCount * 2)
                        {
                            upgradeEnterInfoUnit.weaponCapcityLabel.text = property.capacityCount + "/" + (property.nowClip - property.capacityCount - property.capacityCount).ToString();
                        }
                        else
                        {
                            upgradeEnterInfoUnit.weaponCapcityLabel.text = "[FFFF00]" + (property.nowClip - property.capacityCount) + "/" + 0 + "[-]";
                        }
                        startToAddClip();

                    }
                    else
                    {
                        // Normal owned display: less than one load shows "left/0" in the short
                        // colour, otherwise load/reserve.
                        if (property.nowClip < property.capacityCount)
                        {
                            upgradeEnterInfoUnit.weaponCapcityLabel.text = "[FF3131]" + property.nowClip + "/" + 0 + "[-]";
                        }
                        else
                        {
                            upgradeEnterInfoUnit.weaponCapcityLabel.text = property.capacityCount + "/" + (property.nowClip - property.capacityCount).ToString();
                        }
                    }
                }
                else
                {
                    // An unowned weapon shows what buying would give: one load plus clip-1 spare
                    // loads. Example: capacity 30 and clip 4 show "30/90", and buyArmament stores
                    // 120.
                    upgradeEnterInfoUnit.weaponCapcityLabel.text = property.capacityCount + "/" + (property.capacityCount * (property.clip - 1)).ToString();
                }
                NGUITools.SetActive(upgradeEnterInfoUnit.weaponCapcityLabelUnlimitedLabel.gameObject, false);
                NGUITools.SetActive(upgradeEnterInfoUnit.unLimitedPic, false);
            }
            else
            {
                // Unlimited ammo shows "capacity/" only.
                NGUITools.SetActive(upgradeEnterInfoUnit.weaponCapcityLabel.gameObject, false);
                upgradeEnterInfoUnit.weaponCapcityLabelUnlimitedLabel.text = property.capacityCount + "/";
            }
        }
        // specialEffect -1 means the level 7 bonus is unlimited ammo, otherwise doubled damage;
        // the widget for the other bonus is hidden.
        if (property.specialEffect == -1)
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.specialEffectDamage, false);
        }
        else
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.specialEffectClip, false);
        }



        // Runs only when a tap set isLabelDesAnimation. Pending calls are cancelled, the four
        // labels reset to invisible, and four calls are scheduled at 0, 0.075, 0.15 and 0.225 s;
        // each call starts the next label by labelDestribeIndex.
        if (isLabelDesAnimation)
        {
            if (SO_MobileLayer.checkUIHaveAni())
            {
                CancelInvoke("labelDestribeAnimation");
                labelDestribeIndex = 0;
                for (int i = 0; i < 4; i++)
                {
                    upgradeEnterInfoUnit.labelDestribeTweenAlpha[i].GetComponent<UIWidget>().alpha = 0;
                    upgradeEnterInfoUnit.labelDestribeTweenAlpha[i].enabled = false;
                    upgradeEnterInfoUnit.labelDestribeTweenPos[i].enabled = false;
                }
                for (int i = 0; i < 4; i++)
                {
                    Invoke("labelDestribeAnimation", i * 0.075f);
                }

            }
            // Cleared even when animations are turned off, so a later redraw does not replay it.
            isLabelDesAnimation = false;
        }


        upgradeEnterInfoUnit.weaponNameLabel.text = property.weaponDes;
        upgradeEnterInfoUnit.weaponPicSprite.spriteName = property.picStr;

        var pixelUnit = upgradeEnterInfoUnit.weaponPicSprite.gameObject.GetComponent<ExchangeWeaponPixelUnit>();
        if (pixelUnit == null)
        {
            pixelUnit = upgradeEnterInfoUnit.weaponPicSprite.gameObject.AddComponent<ExchangeWeaponPixelUnit>();
        }
        pixelUnit.change(UI_Main.instance.prizeAtlas, 110f,1.6f);
        


        // Cleared last because the star, damage and capacity branches above all read it for this
        // one redraw.
        isUpgraded = false;

        upgradeEnterInfoUnit.TitleLabel.text = string.Empty;

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    #endregion

    #region 换枪

    public void chooseArmament(bool isNext)
    {
        // No range check: chooseArmamentTypeIndex must stay within weaponTypeList for the next
        // line.
        if (isNext)
        {
            chooseArmamentTypeIndex++;
        }
        else
        {
            chooseArmamentTypeIndex--;
        }
        showArmament(detailChooseArmamentInPlaneLoadIndex, All_Powerful_Func.parseStrToInt(weaponTypeList[chooseArmamentTypeIndex]), false);

        // Entry spacing in strip units, negative because the strip moves left to reveal later
        // entries. Example: with ngui_scale_vec.x 1280 it is -150.
        float weaponChooseDiffX = -150 * GunshipGameData.ngui_scale_vec.x / 1280;
        var localPosi = upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition;
        float weaponPositionX = localPosi.x + upgradeEnterInfoUnit.weaponChooseParent.transform.parent.localPosition.x;
        // Dividing the strip's total x by the spacing gives the first fully visible entry, and
        // three entries from there count as visible. Example: total x -300 gives entries 2 to 4.
        int canDisplayStartIndex = (int)(weaponPositionX / weaponChooseDiffX);
        int canDisplayEndIndex = canDisplayStartIndex + WEAPON_TYPE_MAX_COUNT - 7;
        if (chooseArmamentTypeIndex >= canDisplayStartIndex && chooseArmamentTypeIndex <= canDisplayEndIndex)
        {

        }
        else
        {
            float targetWeaponX = 0;
            if (chooseArmamentTypeIndex == 0)
            {
                // Outside that window the strip slides so the chosen entry sits 1.5 spacings in
                // from the left edge, or at the start for entry 0. Example: index 5 targets 3.5 *
                // -150 = -525, offset by the parent's x.
                targetWeaponX = chooseArmamentTypeIndex * weaponChooseDiffX;
            }
            else
            {
                targetWeaponX = (chooseArmamentTypeIndex - 1.5f) * weaponChooseDiffX;
            }

            isTargetWeaponDisplay = true;
            targetWeaponDisplayStartTime = Time.time;
            targetWeaponDisplayStartX = upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition.x;
            targetWeaponDisplayEndX = -upgradeEnterInfoUnit.weaponChooseParent.transform.parent.localPosition.x + targetWeaponX;
            // Short moves up to 380 units go at 450 per second and longer ones at 800. Example:
            // 525 units take 0.656 s, and clicks are blocked for the 0.156 s past the first half
            // second; Update performs the slide.
            if (Mathf.Abs(targetWeaponDisplayEndX - targetWeaponDisplayStartX) <= 380)
            {
                targetWeaponDisplayAllTime = Mathf.Abs(targetWeaponDisplayEndX - targetWeaponDisplayStartX) / 450f;
            }
            else
            {
                targetWeaponDisplayAllTime = Mathf.Abs(targetWeaponDisplayEndX - targetWeaponDisplayStartX) / 800f;
            }
            if (targetWeaponDisplayAllTime >= 0.5f)
            {
                UI_NotAllowToClick.instance.addNotAllow(targetWeaponDisplayAllTime - 0.5f);
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void chooseArmament(int index)
    {
        // A direct tap on a strip entry; the index is the tap sign minus 10.
        chooseArmamentTypeIndex = index;
        showArmament(detailChooseArmamentInPlaneLoadIndex, All_Powerful_Func.parseStrToInt(weaponTypeList[index]), false);
    }

    public void chooseArmamentInvoke()
    {
        // Entering from a slot always plays the label animation and scrolls the strip to the
        // equipped weapon, because true is passed to showArmament.
        isLabelDesAnimation = true;
        // Loads the detail prefab and its buttons if not loaded yet, which has to happen before
        // showArmament touches upgradeEnterInfoUnit.
        armamentUpgradeStartInit();
        showArmament(chooseWeaponInvokeIndex, armamentTypeIndexArr[chooseWeaponInvokeIndex], true);
        playAni(false);
        // During the first-upgrade tutorial, opening a slot moves the tutorial to its next step.
        if (isTeachUpgrading)
        {
            upgradeTeachToEnd();
        }
        // The lack-clip tutorial shows once, only after the add-clip dialog was closed
        // (isShowingLackClip) and if not shown before.
        if (isShowingLackClip && !haveShowedLackClip)
        {
            showLackClip();
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    #endregion

    #region 武器升级
    public void upgradeShowing()
    {
        // The star sprites are reset before the dialog opens.
        upgradeUpHaveShowed();
        // The confirmation prefab loads on first use behind a one-second loading circle;
        // afterwards it opens at once.
        if (upgradeComfirmInfoUnit == null)
        {
            UI_NotAllowToClick.instance.startLoadingCircle();
            Invoke("upgradeShowingInvoke", 1f);
        }
        else
        {
            upgradeShowingInvoke();
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void upgradeShowingInvoke()
    {
        // Instantiated once and kept. Piece buttons get signs 40 to 43, confirm 70 and the
        // background 71, which commonTapButton maps to the how-to-get panel, the purchase and
        // back().
        if (upgradeComfirmInfoUnit == null)
        {
            var assetComfirm = Resources.Load("ngui/logic/upgradeComfirm") as GameObject;
            assetComfirm = Instantiate(assetComfirm) as GameObject;
            upgradeComfirmInfoUnit = assetComfirm.GetComponent<UpgradeComfirmUnit>();
            All_Powerful_Func.setUILoadCommon(upgradeDetailParentGo.transform, assetComfirm);

            for (int i = 0; i < 4; i++)
            {
                initButton(upgradeComfirmInfoUnit.upgradeDetailPieceButton[i], ref nguiBattleButton, 40 + i, true);
            }
            initButton(upgradeComfirmInfoUnit.upgradeConfirmButton, ref nguiBattleButton, 70, false);
            initButton(upgradeComfirmInfoUnit.upgradeBackgroundButton, ref nguiBattleButton, 71, false);
        }

        // In the tutorial, the click step ends and the confirm step begins.
        if (isTeachUpgrading)
        {
            UI_Teach.instance.upgradeClickEnd();
            UI_Teach.instance.upgradeComfirmStart();
        }
        NGUITools.SetActive(upgradeDetailParentGo, true);

        upgradeComfirmInfoUnit.upgradeDetailTweenAlpha.play(true);
        upgradeComfirmInfoUnit.upgradeDetailBackgroundTweenAlpha.play(true);

        myState = STATE.upgrade;
        // levelUpCost[level] is the price of going from the current level to the next;
        // showArmament hides the upgrade button at 7, so level is below 7 here.
        int cost = detailChooseArmamentProperty.levelUpCost[detailChooseArmamentProperty.level];
        int level = detailChooseArmamentProperty.level;

        upgradeComfirmInfoUnit.upgradeWeaponTypeLabel.text = All_Powerful_Func.getWeaponTypeStr(detailChooseArmamentProperty.type);
        var label = upgradeComfirmInfoUnit.upgradeWeaponTypeLabel.gameObject.GetComponent<LabelCorrect>();
        // Ballistic missile type text is narrowed to 0.88 of the label's start width; other types
        // use the start width.
        if (detailChooseArmamentProperty.type == Armament.TYPE.ballisticMissile)
        {
            upgradeComfirmInfoUnit.upgradeWeaponTypeLabel.transform.localScale = new Vector3(label.startScaleX * 0.88f, upgradeComfirmInfoUnit.upgradeWeaponTypeLabel.transform.localScale.y, upgradeComfirmInfoUnit.upgradeWeaponTypeLabel.transform.localScale.z);

        }
        else
        {
            upgradeComfirmInfoUnit.upgradeWeaponTypeLabel.transform.localScale = new Vector3(label.startScaleX, upgradeComfirmInfoUnit.upgradeWeaponTypeLabel.transform.localScale.y, upgradeComfirmInfoUnit.upgradeWeaponTypeLabel.transform.localScale.z);
        }
        // Shows current damage plus the gain: damageLevelUp[level] is the damage after this
        // upgrade. Example: damage 100 and damageLevelUp[level] 130 show "100+30".
        upgradeComfirmInfoUnit.upgradeWeaponDamageLabel.text = detailChooseArmamentProperty.damage + "[FFFF00]+" + (detailChooseArmamentProperty.damageLevelUp[level] - detailChooseArmamentProperty.damage) + "[-]";
        if (detailChooseArmamentProperty.type == Armament.TYPE.gatling || detailChooseArmamentProperty.type == Armament.TYPE.missile)
        {
            upgradeComfirmInfoUnit.upgradeWeaponDamageDestribeLabel.text = "DPS:";
        }
        else
        {
            upgradeComfirmInfoUnit.upgradeWeaponDamageDestribeLabel.text = "Damage:";
        }
        upgradeComfirmInfoUnit.upgradeWeaponDamageRangeLabel.text = string.Empty + detailChooseArmamentProperty.explosionRange;
        // The capacity line follows the same rules as the detail page: short stock in the short
        // colour, otherwise load/reserve, or "capacity/" when unlimited.
        if (detailChooseArmamentProperty.clip != -1)
        {
            NGUITools.SetActive(upgradeComfirmInfoUnit.upgradeWeaponCapcityUnlimitLabel.gameObject, false);
            NGUITools.SetActive(upgradeComfirmInfoUnit.upgradeWeaponUmlimitPic.gameObject, false);
            if (detailChooseArmamentProperty.nowClip < detailChooseArmamentProperty.capacityCount)
            {
                upgradeComfirmInfoUnit.upgradeWeaponCapcityLabel.text = "[FF3131]" + detailChooseArmamentProperty.nowClip + "/" + 0 + "[-]";
            }
            else
            {
                upgradeComfirmInfoUnit.upgradeWeaponCapcityLabel.text = detailChooseArmamentProperty.capacityCount + "/" + (detailChooseArmamentProperty.nowClip - detailChooseArmamentProperty.capacityCount);
            }
        }
        else
        {
            NGUITools.SetActive(upgradeComfirmInfoUnit.upgradeWeaponCapcityLabel.gameObject, false);
            upgradeComfirmInfoUnit.upgradeWeaponCapcityUnlimitLabel.text = detailChooseArmamentProperty.capacityCount + "/";
        }

        // As on the detail page, only the widget for this weapon's level 7 bonus stays visible.
        if (detailChooseArmamentProperty.specialEffect == -1)
        {
            NGUITools.SetActive(upgradeComfirmInfoUnit.upgradeMaxLevelDamageDouble, false);
        }
        else
        {
            NGUITools.SetActive(upgradeComfirmInfoUnit.upgradeMaxLevelUnlimitClip, false);
        }


        upgradeComfirmInfoUnit.upgradeWeaponPic.spriteName = detailChooseArmamentProperty.picStr;
        var pixelUnit = upgradeComfirmInfoUnit.upgradeWeaponPic.gameObject.GetComponent<ExchangeWeaponPixelUnit>();
        if (pixelUnit == null)
        {
            pixelUnit = upgradeComfirmInfoUnit.upgradeWeaponPic.gameObject.AddComponent<ExchangeWeaponPixelUnit>();
        }
        pixelUnit.change(UI_Main.instance.prizeAtlas, 100f, 1.4f);

        // Set to true, then cleared if any of the four pieces is short. checkCanUpgardeConfirm
        // reads this value, so this setup must run after anything else that writes the flag.
        isUpgradeDetailPieceHaveAll = true;
        // A cost of zero pieces for this level shows the coin-only layout and leaves the flag
        // true.
        if (detailChooseArmamentProperty.levelUpCostPieceCount[detailChooseArmamentProperty.level] == 0)
        {
            upgradeComfirmInfoUnit.notHavePieceUpgradeCostCount.text = string.Empty + cost;
            NGUITools.SetActive(upgradeComfirmInfoUnit.havePieceParentObj, false);
        }
        else
        {
            NGUITools.SetActive(upgradeComfirmInfoUnit.notHavePieceParentObj, false);
            upgradeComfirmInfoUnit.upgradeCostCount.text = string.Empty + cost;
            for (int i = 0; i < 4; i++)
            {
                // All four pieces for this level need the same count,
                // levelUpCostPieceCount[level].
                OneItemCvsReader.ItemProperty piece = OneItemCvsReader.instance.getItemProperty(detailChooseArmamentProperty.levelUpCostPieceIndex[detailChooseArmamentProperty.level, i]);
                upgradeComfirmInfoUnit.upgradeDetailPieceArray[i].spriteName = UI_Main.instance.getPrizeSpringName(piece.itemIndex, GlobalDefineData.Prize_TYPE.PIECE);
                var pPixelUnitI = upgradeComfirmInfoUnit.upgradeDetailPieceArray[i].gameObject.GetComponent<ExchangePixelUnit>();
                if (pPixelUnitI == null)
                {
                    pPixelUnitI = upgradeComfirmInfoUnit.upgradeDetailPieceArray[i].gameObject.AddComponent<ExchangePixelUnit>();
                }
                pPixelUnitI.change(UI_Main.instance.prizeAtlas, 30, 0.7f, ref upgradeDetailPieceArrayLight[i], piece.itemIndex, GlobalDefineData.Prize_TYPE.PIECE);

                if (DocFileData.pieceTypeCount[piece.arrayIndex] < detailChooseArmamentProperty.levelUpCostPieceCount[detailChooseArmamentProperty.level])
                {
                    isUpgradeDetailPieceHaveAll = false;
                    upgradeComfirmInfoUnit.upgradeDetailPieceNumber[i].text = "[FF3131]" + DocFileData.pieceTypeCount[piece.arrayIndex]
                        + "[-]/" + detailChooseArmamentProperty.levelUpCostPieceCount[detailChooseArmamentProperty.level];
                }
                else
                {
                    NGUITools.SetActive(upgradeComfirmInfoUnit.upgradeLackPiece[i], false);
                    upgradeComfirmInfoUnit.upgradeDetailPieceNumber[i].text = "[FFFF00]" + DocFileData.pieceTypeCount[piece.arrayIndex]
                        + "[-]/" + detailChooseArmamentProperty.levelUpCostPieceCount[detailChooseArmamentProperty.level];
                }
            }

        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void upgradeToCancel()
    {

        // Fades the dialog out, blocks clicks for 0.4 s and redraws the detail page. It needs the
        // confirmation prefab loaded, so it is reached only after upgradeShowingInvoke.
        upgradeComfirmInfoUnit.upgradeDetailTweenAlpha.play(false);
        upgradeComfirmInfoUnit.upgradeDetailBackgroundTweenAlpha.play(false);
        UI_NotAllowToClick.instance.startNotAllow(0.4f);
        showArmament(false);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public bool checkCanUpgardeConfirm()
    {
        // Relies on the piece check done when the dialog opened. When coins suffice they are taken
        // at once and true is returned; the pieces are removed afterward by upgradeReducePiece.
        if (isUpgradeDetailPieceHaveAll)
        {
            if (DocFileData.coinCount >= detailChooseArmamentProperty.levelUpCost[detailChooseArmamentProperty.level])
            {
                UI_OneItem.instance.addCoin(-detailChooseArmamentProperty.levelUpCost[detailChooseArmamentProperty.level], DocFileData.coinCount);
                DocFileData.saveCoin(-detailChooseArmamentProperty.levelUpCost[detailChooseArmamentProperty.level]);
                return true;
            }
            else
            {
                UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.coin);
            }
        }
        else
        {
            // Short pieces show a tip and coins are not checked.
            UI_OneItem.instance.showEasyTipsItem("Sorry!Lack scraps!");
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
        return false;
    }

    public void upgradeReducePiece()
    {
        // Removes the four pieces at the current level. It must run before upgrade() raises the
        // level, because both index the cost tables by level.
        for (int i = 0; i < 4; i++)
        {
            var property = OneItemCvsReader.instance.getItemProperty(detailChooseArmamentProperty.levelUpCostPieceIndex[detailChooseArmamentProperty.level, i]);
            DocFileData.addPieceCount(property.arrayIndex, -detailChooseArmamentProperty.levelUpCostPieceCount[detailChooseArmamentProperty.level]);
        }
    }

    public void upgrade()
    {
        // Completing an upgrade ends the tutorial.
        if (isTeachUpgrading)
        {
            isTeachUpgrading = false;
            UI_Teach.instance.upgradeComfirmEnd();
        }

        SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.WEAPON_LEVEL_UP_COUNT);
        SO_DailyTask.instance.checkDailyTaskComplete(DailyTaskCvsReader.Task_TYPE.LEVEL_UP_WEAPON);

        // Raises the saved level, copies it into the shared property and lets setLevelData refresh
        // the stats that depend on level.
        DocFileData.weaponLevelUp(detailChooseArmamentProperty.arrayIndex);
        detailChooseArmamentProperty.level = DocFileData.weaponTypeLevel[detailChooseArmamentProperty.arrayIndex];

        ArmamentPropertyCvsReader.instance.setLevelData(detailChooseArmamentProperty);

        if (detailChooseArmamentProperty.level == 7)
        {
            SO_Accomplishment.instance.checkAccom(AccomplishmentCvsReader.ACCPLISHMENT_TYPE.WEAPON_LEVEL_UP_FULL);
        }

        DocFileData.upgradeWeapon();


        // Setting isUpgraded before back() matters: back() in upgrade state calls upgradeToCancel,
        // whose showArmament sees the flag and starts the star and damage animations.
        isUpgraded = true;
        back();
        // Reported with the new level, read after the level-up.
        PlatformCenter.upgradeWeapon(detailChooseArmamentProperty.weaponIndex, detailChooseArmamentProperty.level);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void upgradeUpHaveShowed()
    {
        // Hides the 3D stars and double-damage model, then lights level sprite stars and the
        // double marker for a level 7 weapon with a special effect. Example: level 4 lights sprite
        // stars 0 to 3.
        upgradeAllUndisplay();
        if (detailChooseArmamentProperty.level == 7 && detailChooseArmamentProperty.specialEffect != -1)
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.damageDouble, true);
        }
        for (int i = 0; i < detailChooseArmamentProperty.level; i++)
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.star[i].starLightObj, true);
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void startToAddClip()
    {
        // Clears the one-shot flag from addClip and starts a 0.5 s count driven by Update. The
        // count runs from the amount before refill, nowClip - capacityCount, to nowClip.
        isAddedClip = false;
        isUpdatedClip = true;
        addClipStartTimeValue = Time.time;
        addClipAllTimeValue = 0.5f;
        addClipStartNum = (detailChooseArmamentProperty.nowClip - detailChooseArmamentProperty.capacityCount);
        addClipEndNum = (detailChooseArmamentProperty.nowClip);
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void updateAddClip()
    {
        if (Time.time - addClipStartTimeValue <= addClipAllTimeValue)
        {
            // Linear interpolation truncated to int. Example: 45 to 75 at 0.25 s gives 60, drawn
            // as "30/30"; below capacityCount the short-colour form is used.
            int value =((int)((Time.time - addClipStartTimeValue) / addClipAllTimeValue * (addClipEndNum - addClipStartNum)) + addClipStartNum);
            if (value < detailChooseArmamentProperty.capacityCount)
            {
                upgradeEnterInfoUnit.weaponCapcityLabel.text = "[FF3131]" + value + "/" + 0 + "[-]";
            }
            else
            {
                upgradeEnterInfoUnit.weaponCapcityLabel.text = detailChooseArmamentProperty.capacityCount + "/" + (value - detailChooseArmamentProperty.capacityCount).ToString();
            }
        }
        else
        {
            // Once the time is used up the final value is written and the Update flag cleared.
            addClipEnd();
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void addClipEnd()
    {

        isUpdatedClip = false;

        if (detailChooseArmamentProperty.nowClip < detailChooseArmamentProperty.capacityCount)
        {
            upgradeEnterInfoUnit.weaponCapcityLabel.text = "[FF3131]" + detailChooseArmamentProperty.nowClip + "/" + 0 + "[-]";
        }
        else
        {
            upgradeEnterInfoUnit.weaponCapcityLabel.text = detailChooseArmamentProperty.capacityCount + "/" + (detailChooseArmamentProperty.nowClip - detailChooseArmamentProperty.capacityCount).ToString();
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void damamgeEndDouble()
    {
        // Runs 0.2 s after the damage count ends at level 7 with doubled damage, replacing the
        // label with twice the final value. Example: 140 becomes 280.
        upgradeEnterInfoUnit.weaponDamageLabel.text = string.Empty + (damageEndNum * 2);
    }

    public void labelDestribeAnimation()
    {
        // Starts label number labelDestribeIndex and moves on. showArmament resets the index to 0
        // before scheduling the four calls, so the index stays within the four tween arrays.
        upgradeEnterInfoUnit.labelDestribeTweenAlpha[labelDestribeIndex].enabled = true;
        upgradeEnterInfoUnit.labelDestribeTweenAlpha[labelDestribeIndex].ResetToBeginning();
        upgradeEnterInfoUnit.labelDestribeTweenPos[labelDestribeIndex].enabled = true;
        upgradeEnterInfoUnit.labelDestribeTweenPos[labelDestribeIndex].ResetToBeginning();

        labelDestribeIndex++;

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    #endregion

    #region 添加弹药
    public void addClip()
    {

        // Adds one load of capacityCount to the saved count and reads it back, so the property
        // matches the save. Coins were taken earlier by checkCanAddClip.
        DocFileData.setWeaponAddClip(detailChooseArmamentProperty.arrayIndex, detailChooseArmamentProperty.capacityCount);
        detailChooseArmamentProperty.nowClip = DocFileData.weaponTypeNowClip[detailChooseArmamentProperty.arrayIndex];

        // Makes the next showArmament show the pre-refill amount and start the count-up.
        isAddedClip = true;

        showArmament();

        PlatformCenter.addClip(detailChooseArmamentProperty.weaponIndex);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public bool checkCanAddClip()
    {
        // Charges the refill price immediately on success; on failure it opens the coin purchase
        // panel and returns false.
        if (DocFileData.coinCount >= detailChooseArmamentProperty.clipCost)
        {
            UI_OneItem.instance.addCoin(-detailChooseArmamentProperty.clipCost, DocFileData.coinCount);
            DocFileData.saveCoin(-detailChooseArmamentProperty.clipCost);
            return true;
        }
        else
        {
            UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.coin);
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
        return false;
    }

    public void addClipDialogShow()
    {
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.addClipParentGo, true);
        myState = STATE.addClipDialog;
    }
    public void addClipDialogClosed()
    {
        // Closing the dialog marks the warning as shown, so battle() no longer stops for it.
        // chooseArmamentInvoke then shows the lack-clip tutorial once, pointing at the slot
        // recorded as lackClipIndex.
        isShowingLackClip = true;
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.addClipParentGo, false);
        myState = STATE.choosePlane;

        UI_Teach.instance.lackClipTeachStart(upgradeChooseArmamentTypeUnit.armamentTypeUnit[lackClipIndex]);


        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void unShowedLackClip()
    {
        // Re-enables the refill button (case 64), which showLackClip disabled during the tutorial,
        // and redraws stars and the double-damage marker for the current level.
        isAllowed = true;
        for (int i = 0; i < upgradeEnterInfoUnit.star.Length; i++)
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.star[i].starLightObj, false);
        }
        for (int i = 0; i < detailChooseArmamentProperty.level; i++)
        {
            if (SO_MobileLayer.checkUpgradeStarHaveShader())
                NGUITools.SetActive(upgradeStarInfoUnit.starModel[i], true);
            else
                NGUITools.SetActive(upgradeEnterInfoUnit.star[i].starLightObj, true);
        }
        NGUITools.SetActive(upgradeEnterInfoUnit.damageDouble, false);
        if (detailChooseArmamentProperty.level == 7 && detailChooseArmamentProperty.specialEffect != -1)
        {
            if (SO_MobileLayer.checkUpgradeStarHaveShader())
                NGUITools.SetActive(upgradeStarInfoUnit.damageDoubleModel, true);
            else
                NGUITools.SetActive(upgradeEnterInfoUnit.damageDouble, true);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }


    #endregion

    #region 获取武器枪

    public void getArmamentReducePiece()
    {
        OneItemCvsReader.ItemProperty oneItem = null;
        for (int i = 0; i < 5; i++)
        {
            // For each of the five pieces, removes combineCount or, if fewer but more than zero
            // are held, all of them. Example: need 5, hold 7 leaves 2; hold 3 leaves 0. In case 69
            // this runs only after every count was found sufficient.
            oneItem = OneItemCvsReader.instance.getItemProperty(detailChooseArmamentProperty.combineIndex[i]);
            if ((DocFileData.pieceTypeCount[oneItem.arrayIndex] > 0) && DocFileData.pieceTypeCount[oneItem.arrayIndex] < detailChooseArmamentProperty.combineCount)
            {
                DocFileData.addPieceCount(oneItem.arrayIndex, -DocFileData.pieceTypeCount[oneItem.arrayIndex]);
            }
            else if (DocFileData.pieceTypeCount[oneItem.arrayIndex] >= detailChooseArmamentProperty.combineCount)
            {
                DocFileData.addPieceCount(oneItem.arrayIndex, -detailChooseArmamentProperty.combineCount);
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void autoLockArmament(int index)
    {
        // Grants a free weapon the player does not yet hold: the level is raised and ammo set to a
        // full stock, -1 for unlimited, otherwise capacityCount * clip.
        var property = ArmamentPropertyCvsReader.instance.getWeaponProperty(index);
        if (property.getWay == ArmamentPropertyCvsReader.GET_WAY_STATE.free && !DocFileData.checkThisWeaponIsLocked(property.arrayIndex))
        {
            DocFileData.weaponLevelUp(property.arrayIndex);
            property.level = DocFileData.weaponTypeLevel[property.arrayIndex];
            if (property.clip == -1)
            {
                property.nowClip = -1;
                DocFileData.setWeaponAddClip(property.arrayIndex, -1);
            }
            else
            {
                property.nowClip = property.capacityCount * property.clip;
                DocFileData.setWeaponAddClip(property.arrayIndex, property.capacityCount * property.clip);
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion

    #region 武器安装

    /// <summary>
    /// Writes the current weapon into slot detailChooseArmamentInPlaneLoadIndex of the saved load
    /// string, counted over its filled entries as showArmament packs them. Empty entries are kept
    /// so the other slots keep their positions: "3|7||12" with slot 2 set to 9 becomes "3|7||9".
    /// The join uses a literal '|', which must stay the same character as the
    /// VERTICAL_SPERTATE_CHAR used for the split.
    /// </summary>
    public void equip()
    {
        var equipWeapons = DocFileData.planeLoadWeaponStr[choosePlaneIndex].Split(GlobalDefineData.VERTICAL_SPERTATE_CHAR);
        // Updates the cached slot array first, so the showArmament below sees the new weapon as
        // equipped.
        armamentTypeIndexArr[detailChooseArmamentInPlaneLoadIndex] = armamentTypeIndex;
        int slotPos = -1;
        for (int i = 0, packed = 0; i < equipWeapons.Length && slotPos < 0; i++)
        {
            if (!equipWeapons[i].Equals(string.Empty))
            {
                if (packed == detailChooseArmamentInPlaneLoadIndex)
                {
                    slotPos = i;
                }
                packed++;
            }
        }
        equipWeapons[slotPos] = armamentTypeIndex + string.Empty;
        string equipWeaponDateStr = string.Empty;
        for (int i = 0; i < equipWeapons.Length - 1; i++)
        {
            equipWeaponDateStr += equipWeapons[i] + "|";
        }
        equipWeaponDateStr = equipWeaponDateStr + equipWeapons[equipWeapons.Length - 1];
        DocFileData.setWarplaneLoadWeaponUpgrade(choosePlaneIndex, equipWeaponDateStr);

        // Makes the following showArmament play the equip marker tween once.
        isEquiped = true;

        showArmament();

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    #endregion

    #region 购买武器枪
    public void buyArmament()
    {
        // Called after the price or pieces were taken. Raises the level from not owned and stores
        // a full stock: -1 when unlimited, otherwise capacityCount * clip, such as 30 * 4 = 120.
        DocFileData.weaponLevelUp(detailChooseArmamentProperty.arrayIndex);
        detailChooseArmamentProperty.level = DocFileData.weaponTypeLevel[detailChooseArmamentProperty.arrayIndex];
        if (detailChooseArmamentProperty.clip == -1)
        {
            DocFileData.setWeaponAddClip(detailChooseArmamentProperty.arrayIndex, -1);
        }
        else
        {
            DocFileData.setWeaponAddClip(detailChooseArmamentProperty.arrayIndex, detailChooseArmamentProperty.capacityCount * detailChooseArmamentProperty.clip);
        }
        detailChooseArmamentProperty.nowClip = DocFileData.weaponTypeNowClip[detailChooseArmamentProperty.arrayIndex];
        // Both branches equip, so a newly bought weapon always replaces the one in the current
        // slot.
        if (ArmamentPropertyCvsReader.instance.getWeaponProperty(armamentTypeIndexArr[detailChooseArmamentInPlaneLoadIndex]).level == -1)
        {
            equip();
        }
        else
        {
            equip();
        }
        DocFileData.upgradeWeapon();


        // Reported after the save and the equip.
        PlatformCenter.buyWeapon(detailChooseArmamentProperty.weaponIndex);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion

    #region 按钮监听
    public override void commonTapButton(UI_BaseButton obj)
    {
        // Signs below 61 are ranges set by initButton: 0-9 slot units, 10-19 strip entries, 20-29
        // detail piece sources, 30-39 how-to-get buttons, 40-49 upgrade dialog pieces, 50-60
        // health dialog pieces. The offset is subtracted. Example: 23 calls howToGetShowed(3).
        if (obj.sign < 61)
        {
            if (obj.sign >= 50)
            {
                upgradeAddHealthHowToGetShowing(obj.sign - 50);
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            }
            else if (obj.sign >= 40)
            {
                uppgradeDetalHowToGetShowing(obj.sign - 40);
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            }
            else if (obj.sign >= 30)
            {
                goTask(obj.sign - 30);
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            }
            else if (obj.sign >= 20)
            {
                howToGetShowed(obj.sign - 20);
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
            }
            else if (obj.sign >= 10)
            {

                // Strip taps replay the label animation for the newly chosen weapon.
                isLabelDesAnimation = true;
                chooseArmament(obj.sign - 10);
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_FIVE);
            }
            else
            {
                // The slot index is stored because the detail prefab may first need a one-second
                // load, after which chooseArmamentInvoke reads it.
                chooseWeaponInvokeIndex = obj.sign;
                SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                if (upgradeEnterInfoUnit == null)
                {
                    UI_NotAllowToClick.instance.startLoadingCircle();
                    Invoke("chooseArmamentInvoke", 1f);
                }
                else
                {
                    chooseArmamentInvoke();
                }

            }
        }
        else
        {
            switch (obj.sign)
            {
                case 61:
                    // Previous and next plane redraw the whole plane page for the index UI_Main
                    // returns.
                    choosePlaneIndex = UI_Main.instance.getBeforeIndex();
                    showWarplane(choosePlaneIndex);
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_FOUR);
                    return;
                case 62:
                    choosePlaneIndex = UI_Main.instance.getAfterIndex();
                    showWarplane(choosePlaneIndex);
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_FOUR);
                    return;
                case 63:
                    // The check already takes coins or diamonds for a bought weapon before
                    // buyArmament runs.
                    if (!checkCanBuyOrGetArmament())
                    {
                        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                        return;
                    }
                    buyArmament();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.PLANE_BUY);
                    return;
                case 64:
                    // Refill works only while isAllowed, which showLackClip clears and
                    // unShowedLackClip restores; a successful refill also marks the refill
                    // tutorial as done.
                    if (isAllowed)
                    {
                        if (checkCanAddClip())
                        {
                            addClip();
                            DocFileData.haveTeachAddClip();
                        }
                        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    }
                    return;
                case 65:
                    upgradeShowing();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 66:
                    equip();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.WEAPON_EQUIP);
                    return;
                case 67:
                    back();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case 68:
                    back();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                // Getting by pieces takes the same check, then removes the pieces, then runs the
                // same grant as buying.
                case 69:
                    if (!checkCanBuyOrGetArmament())
                    {
                        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                        return;
                    }
                    getArmamentReducePiece();
                    buyArmament();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.PLANE_BUY);
                    return;
                // The confirmation charges coins, removes the pieces at the old level and only
                // then upgrades.
                case 70:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    if (checkCanUpgardeConfirm())
                    {
                        upgradeReducePiece();
                        upgrade();
                    }
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 71:
                    back();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case 72:
                    battle();
                    return;
                case 73:
                    isLabelDesAnimation = true;
                    chooseArmament(true);
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_THREE);
                    return;
                case 74:
                    isLabelDesAnimation = true;
                    chooseArmament(false);
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_THREE);
                    return;
                case 75:
                    back();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case 76:
                    addHealthShowing();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                case 77:
                    addHealth();
                    return;
                case 78:
                    addHealthUnshowing();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_TWO);
                    return;
                case 79:
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    addClipDialogClosed();
                    return;
            }

        }
        // Reached only for signs below 61 or unlisted higher signs, since each handled case
        // returns first.
        GunshipGameLogShow.Instance.GameShowUpdate();
    }



    public override void commonPressButton(UI_BaseButton obj)
    {
        // Presses, drags and scrolls on the five slot buttons are passed to the slot list's scroll
        // view while that list is active, so the list can be scrolled from its buttons.
        if (obj.sign >= 0 && obj.sign < 10)
        {
            if (NGUITools.GetActive(upgradeChooseArmamentTypeUnit.armamentTypeParentGo))
            {
                if (upgradeChooseArmamentTypeUnit.scrollView != null)
                {
                    upgradeChooseArmamentTypeUnit.scrollView.Press(obj.isPress);
                }
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public override void commonDragButton(UI_BaseButton obj)
    {
        if (obj.sign >= 0 && obj.sign < 10)
        {
            if (NGUITools.GetActive(upgradeChooseArmamentTypeUnit.armamentTypeParentGo))
            {
                if (upgradeChooseArmamentTypeUnit.scrollView != null)
                {
                    upgradeChooseArmamentTypeUnit.scrollView.Drag();
                }
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public override void commonScrollButton(UI_BaseButton obj, float delta)
    {
        if (obj.sign >= 0 && obj.sign < 10)
        {
            if (NGUITools.GetActive(upgradeChooseArmamentTypeUnit.armamentTypeParentGo))
            {
                if (upgradeChooseArmamentTypeUnit.scrollView != null)
                {
                    upgradeChooseArmamentTypeUnit.scrollView.Scroll(delta);
                }
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion

    #region 内存管理
    public void postUI()
    {
        // Redraws the plane page or the weapon detail; other states are left as they are.
        switch (myState)
        {
            case STATE.choosePlane:
                showChooseWarplane();
                break;
            case STATE.seeDetail:
                showArmament();
                break;
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void playAni(bool isEnter)
    {
        // Only switches the plane-choice root on or off.
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.upgradeChooseWarplaneParentGo, isEnter);
    }

    public void unShowed()
    {
        // Hides the detail page, upgrade dialog, plane chooser and stat panel.
        NGUITools.SetActive(armamentDetailParentGo, false);
        NGUITools.SetActive(upgradeDetailParentGo, false);
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.chooseWarplaneParentGo, false);
        NGUITools.SetActive(UI_Shop.instance.warplaneDesParent, false);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void startShow()
    {
        NGUITools.SetActiveSelf(upgradeChooseArmamentTypeUnit.upgradeChooseWarplaneParentGo, true);

        // Scale is the NGUI width relative to 1280. The offsets are multiplied in place, so each
        // call scales the current values again.
        float scaleX = GunshipGameData.ngui_scale_vec.x / 1280f;
        org_upgrade *= scaleX;
        org_addClip *= scaleX;
        org_addClipCostParent *= scaleX;
        notHaveAddClip_equip *= scaleX;
        notHaveAddClip_upgrade *= scaleX;
        notHaveUpgrade_equip *= scaleX;
        notHaveUpgrade_addClip *= scaleX;
        notHaveUpgrade_addClipCostParent *= scaleX;
        addClip_label_diff *= scaleX;
        addClip_coin_diff *= scaleX;

        // Bar lengths are recomputed from constants each time, replacing the startup values that
        // came from the screen size. Example: ngui_scale_vec.x 1920 gives HP_LENGTH 120.
        HP_LENGTH = (int)(80f * GunshipGameData.ngui_scale_vec.x / 1280f);
        TOP_SPEED_LENGTH = (int)(70f * GunshipGameData.ngui_scale_vec.x / 1280f);
        TURN_RATE_LENGTH = (int)(65f * GunshipGameData.ngui_scale_vec.x / 1280f);
        AUTO_AIM_LENGTH = (int)(75f * GunshipGameData.ngui_scale_vec.x / 1280f);

        for (int i = 0; i < 5; i++)
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].gameObject, true);
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void startUnShowed()
    {
        // Hides all five slot units, as startShow shows them.
        for (int i = 0; i < 5; i++)
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].gameObject, false);
        }
    }



    #endregion

    #region set & check相关
    public void startInit()
    {
        // Runs once per component; later calls skip everything but the log line while the slot
        // prefab unit is set.
        if (upgradeChooseArmamentTypeUnit == null)
        {

            GameObject assetWeaponType = null;

            // The slot prefab is kept on ResourceUnloadScenc. The first load clones five slot
            // units from a template and destroys the template, and a later load only attaches the
            // kept object.
            if (ResourceUnloadScenc.instance.upgradeChooseArmamentType == null)
            {
                assetWeaponType = Resources.Load("ngui/logic/weaponType") as GameObject;
                assetWeaponType = Instantiate(assetWeaponType) as GameObject;
                ResourceUnloadScenc.instance.upgradeChooseArmamentType = assetWeaponType;

                upgradeChooseArmamentTypeUnit = assetWeaponType.GetComponent<UpgradeChooseArmamentTypeUnit>();
                All_Powerful_Func.setUILoadCommon(upgradeChooseArmamentTypeUnitParentGo.transform, assetWeaponType);
                NGUITools.SetActive(assetWeaponType, false);

                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnitBase.gameObject, true);
                for (int i = 0; i < 5; i++)
                {
                    upgradeChooseArmamentTypeUnit.armamentTypeUnit[i] = ((GameObject)Instantiate(upgradeChooseArmamentTypeUnit.armamentTypeUnitBase.gameObject)).GetComponent<ArmamentTypeUnit>();
                    upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].transform.parent = (upgradeChooseArmamentTypeUnit.armamentTypeUnitBase.transform.parent);
                    upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].transform.localPosition = upgradeChooseArmamentTypeUnit.armamentTypeUnitBase.transform.localPosition;
                    upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].transform.localScale = upgradeChooseArmamentTypeUnit.armamentTypeUnitBase.transform.localScale;
                    NGUITools.SetActive(upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].gameObject, false);
                }

                Destroy(upgradeChooseArmamentTypeUnit.armamentTypeUnitBase.gameObject);


            }
            else
            {
                assetWeaponType = ResourceUnloadScenc.instance.upgradeChooseArmamentType;
                upgradeChooseArmamentTypeUnit = assetWeaponType.GetComponent<UpgradeChooseArmamentTypeUnit>();
                All_Powerful_Func.setUILoadCommon(upgradeChooseArmamentTypeUnitParentGo.transform, assetWeaponType);
                NGUITools.SetActive(assetWeaponType, false);
            }

            // Buttons are registered on every run of this block: slot pictures 0-4, how-to-get
            // sources 30-35, close 75, battle 72, previous and next 61 and 62, health 76-78, both
            // add-clip buttons 79, health pieces 50-53.
            for (int i = 0; i < 5; i++)
            {
                initButton(upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].armamentPicSpr.gameObject, ref nguiBattleButton, 0 + i, true);
            }
            for (int i = 0; i < 6; i++)
            {
                initButton(upgradeChooseArmamentTypeUnit.getPieceBtnArr[i], ref nguiBattleButton, 30 + i, true);
            }
            initButton(upgradeChooseArmamentTypeUnit.closePieceBtn, ref nguiBattleButton, 75, true);

            initButton(upgradeChooseArmamentTypeUnit.battleBtn, ref nguiBattleButton, 72, false);
            initButton(upgradeChooseArmamentTypeUnit.beforeBtn, ref nguiBattleButton, 61, false);
            initButton(upgradeChooseArmamentTypeUnit.afterBtn, ref nguiBattleButton, 62, false);
            initButton(upgradeChooseArmamentTypeUnit.addHealthBtn, ref nguiBattleButton, 76, false);

            initButton(upgradeChooseArmamentTypeUnit.addHealthComfirmBtn, ref nguiBattleButton, 77, false);
            initButton(upgradeChooseArmamentTypeUnit.addHealthCancelBtn, ref nguiBattleButton, 78, false);

            initButton(upgradeChooseArmamentTypeUnit.addClipOkGo, ref nguiBattleButton, 79, false);
            initButton(upgradeChooseArmamentTypeUnit.addClipCloseGo, ref nguiBattleButton, 79, false);

            for (int i = 0; i < 4; i++)
            {
                initButton(upgradeChooseArmamentTypeUnit.addHealthPieceBtnArr[i], ref nguiBattleButton, 50 + i, false);
            }

            // The 3D star prefab is loaded only when the star shader is supported. Each star and
            // the double-damage model get this screen's camera, and the models start inactive
            // while their root stays active.
            if (upgradeStarInfoUnit == null && SO_MobileLayer.checkUpgradeStarHaveShader())
            {
                var upgradeStartUnitRes = Resources.Load("ngui/logic/modelUI") as GameObject;
                upgradeStartUnitRes = Instantiate(upgradeStartUnitRes) as GameObject;
                upgradeStarInfoUnit = upgradeStartUnitRes.GetComponent<UpgradeStartUnit>();
                upgradeStarInfoUnit.transform.parent = (upgradeStarParentGo.transform);
                for (int i = 0; i < upgradeStarInfoUnit.starModel.Length; i++)
                {
                    upgradeStarInfoUnit.starModel[i].GetComponent<ModelUIPosSetter>().myCamera = myCamera;
                }
                upgradeStarInfoUnit.damageDoubleModel.GetComponent<ModelUIPosSetter>().myCamera = myCamera;

                upgradeStartUnitRes.SetActiveRecursively(false);
                upgradeStartUnitRes.SetActive(true);
                upgradeStarInfoUnit.starModelMove.gameObject.active = true;
            }

        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void armamentUpgradeStartInit()
    {
        // Loads the detail prefab once. Piece sources get signs 20-24, the nine strip entries
        // 10-18, and the action buttons 63-66, 68, 69, 73 and 74.
        if (upgradeEnterInfoUnit == null)
        {
            var upgradeEnterInfoObj = Resources.Load("ngui/logic/upgradeEnter") as GameObject;

            upgradeEnterInfoObj = Instantiate(upgradeEnterInfoObj) as GameObject;
            upgradeEnterInfoUnit = upgradeEnterInfoObj.GetComponent<UpgradeEnterUnit>();
            All_Powerful_Func.setUILoadCommon(armamentDetailParentGo.transform, upgradeEnterInfoObj);

            for (int i = 0; i < 5; i++)
            {
                initButton(upgradeEnterInfoUnit.pieceButton[i], ref nguiBattleButton, 20 + i, true);
            }

            for (int i = 0; i < WEAPON_TYPE_MAX_COUNT; i++)
            {
                // Each strip entry is child i of the first child of weaponChooseParent and must
                // carry an ArmamentChooseUnit.
                weaponChooseUnitArray[i] = upgradeEnterInfoUnit.weaponChooseParent.transform.GetChild(0).GetChild(i).gameObject.GetComponent<ArmamentChooseUnit>();
                initButton(weaponChooseUnitArray[i].button, ref nguiBattleButton, 10 + i, false);
                NGUITools.SetActive(weaponChooseUnitArray[i].gameObject, false);
            }

            initButton(upgradeEnterInfoUnit.nextWeapon, ref nguiBattleButton, 73, false);
            initButton(upgradeEnterInfoUnit.beforeWeapon, ref nguiBattleButton, 74, false);
            initButton(upgradeEnterInfoUnit.buyButton, ref nguiBattleButton, 63, false);
            initButton(upgradeEnterInfoUnit.addClipButton, ref nguiBattleButton, 64, false);
            initButton(upgradeEnterInfoUnit.upgradeButton, ref nguiBattleButton, 65, false);
            initButton(upgradeEnterInfoUnit.equipButton, ref nguiBattleButton, 66, false);
            initButton(upgradeEnterInfoUnit.weaponDetailBack, ref nguiBattleButton, 68, false);
            initButton(upgradeEnterInfoUnit.getButton, ref nguiBattleButton, 69, false);

        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public bool checkCanBuyOrGetArmament()
    {
        // Pieces are only counted here; all five must reach combineCount, and case 69 removes
        // them. For coin or diamond weapons the price is taken on success.
        if (detailChooseArmamentProperty.getWay == ArmamentPropertyCvsReader.GET_WAY_STATE.piece)
        {

            int rightCount = 0;
            for (int i = 0; i < 5; i++)
            {
                OneItemCvsReader.ItemProperty oneItem = OneItemCvsReader.instance.getItemProperty(detailChooseArmamentProperty.combineIndex[i]);
                if ((DocFileData.pieceTypeCount[oneItem.arrayIndex] < detailChooseArmamentProperty.combineCount))
                {
                    rightCount = -1;
                }
            }
            if (rightCount == -1)
            {
                UI_OneItem.instance.showEasyTipsItem("Sorry!Lack scraps!");
            }
            else
            {
                return true;
            }
        }
        else
        {
            if (detailChooseArmamentProperty.buyType == GlobalDefineData.Prize_TYPE.COIN)
            {
                if (DocFileData.coinCount >= detailChooseArmamentProperty.buyCost)
                {
                    UI_OneItem.instance.addCoin(-detailChooseArmamentProperty.buyCost, DocFileData.coinCount);
                    DocFileData.saveCoin(-detailChooseArmamentProperty.buyCost);
                    return true;
                }
                else
                {
                    UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.coin);
                }
            }
            else
            {
                if (DocFileData.diamondCount >= detailChooseArmamentProperty.buyCost)
                {
                    UI_OneItem.instance.addDiamond(-detailChooseArmamentProperty.buyCost, DocFileData.diamondCount);
                    DocFileData.saveDiamond(-detailChooseArmamentProperty.buyCost);
                    return true;
                }
                else
                {
                    UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.diamond);
                }
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
        return false;
    }

    public bool checkThisArmamentHaveBuy(int weaponIndex)
    {
        // A level other than -1 means owned.
        if (ArmamentPropertyCvsReader.instance.getWeaponProperty(weaponIndex).level != -1)
        {
            GunshipGameLogShow.Instance.GameShowUpdate();
            return true;
        }
        else
            return false;
    }

    public bool checkThisArmamentCanBuy(int weaponIndex)
    {
        ArmamentPropertyCvsReader.ArmamentProperty property = ArmamentPropertyCvsReader.instance.getWeaponProperty(weaponIndex);
        // Unlike checkCanBuyOrGetArmament, this chooses the piece route by combineCount rather
        // than getWay, and it takes nothing. It answers whether the weapon is affordable now, for
        // lock sprites and notification dots.
        if (property.combineCount != -1)
        {
            int rightCount = 0;
            for (int i = 0; i < 5; i++)
            {
                OneItemCvsReader.ItemProperty oneItem = OneItemCvsReader.instance.getItemProperty(property.combineIndex[i]);
                if ((DocFileData.pieceTypeCount[oneItem.arrayIndex] < property.combineCount))
                {
                    rightCount = -1;
                }
            }
            if (rightCount == -1)
            {
                return false;
            }
            else
                return true;

        }

        else
        {
            if (property.buyType == GlobalDefineData.Prize_TYPE.COIN)
            {
                if (DocFileData.coinCount >= property.buyCost)
                {
                    return true;
                }
            }
            else
            {
                if (DocFileData.diamondCount >= property.buyCost)
                {
                    return true;
                }
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
        return false;
    }

    public bool checkThisArmamentEquip(int weaponIndex)
    {
        // Compares against the weapon equipped in the slot being viewed, not in every slot.
        return armamentTypeIndexArr[detailChooseArmamentInPlaneLoadIndex] == weaponIndex;
    }

    public bool checkThisArmamentTypeCanUpgrade(System.Collections.Generic.List<string> armamentTypeList)
    {
        // True as soon as one alternative can be upgraded; an empty list gives false.
        for (int i = 0; i < armamentTypeList.Count; i++)
        {
            if (checkThisArmamentCanUpgrade(All_Powerful_Func.parseStrToInt(armamentTypeList[i])))
            {
                return true;
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
        return false;
    }

    public bool checkThisArmamentCanUpgrade(int weaponIndex)
    {
        ArmamentPropertyCvsReader.ArmamentProperty property = ArmamentPropertyCvsReader.instance.getWeaponProperty(weaponIndex);
        // Only owned weapons below level 7 qualify. All four pieces must reach the level's count
        // and coins must cover the price. isUpgradeDetailPieceHaveAll is overwritten as a side
        // effect, so the dialogs that read it recompute it when they open.
        if (property.level >= 0 && property.level < 7)
        {
            isUpgradeDetailPieceHaveAll = true;
            for (int i = 0; i < 4; i++)
            {
                OneItemCvsReader.ItemProperty piece = OneItemCvsReader.instance.getItemProperty(property.levelUpCostPieceIndex[property.level, i]);

                if (DocFileData.pieceTypeCount[piece.arrayIndex] < property.levelUpCostPieceCount[property.level])
                {
                    isUpgradeDetailPieceHaveAll = false;
                }
            }
            if (isUpgradeDetailPieceHaveAll && DocFileData.coinCount >= property.levelUpCost[property.level])
            {
                return true;
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
        return false;
    }

    public void setArmamentTypeUnitPos(int sum)
    {
        var panel = upgradeChooseArmamentTypeUnit.scrollView.GetComponent<UIPanel>();
        float startX = 0;

        // Outside missions the battle button and its scroll-view variant are hidden; inside a
        // mission only the variant without a scroll view is hidden. The clip width is 1280 either
        // way.
        if (fromState != FROM.mission)
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.battleBtn, false);
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.scrollViewButtonBattleGo, false);
            panel.baseClipRegion = new Vector4(0, panel.baseClipRegion.y, 1280, panel.baseClipRegion.w);

            if (sum == 5)
            {
                startX = 0;
            }
            else if (sum == 4)
            {
                startX = 0;
            }
            else if (sum == 3)
            {
                startX = 0;
            }
            else if (sum == 2)
            {
                startX = 0;
            }
        }
        else
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.noScrollViewButtonBattleGo, false);
            panel.baseClipRegion = new Vector4(0, panel.baseClipRegion.y, 1280, panel.baseClipRegion.w);

            if (sum == 5)
            {
                startX = 0;
            }
            else if (sum == 4)
            {
                startX = 0;
            }
            else if (sum == 3)
            {
                startX = 0;
            }
            else if (sum == 2)
            {
                startX = 0;
            }
        }
        upgradeChooseArmamentTypeUnit.scrollView.transform.GetComponent<Panelcorrect>().reset();
        // The slot row's parent is offset by the negated x of its own parent, lining the row up
        // with the scroll view's origin.
        upgradeChooseArmamentTypeUnit.armamentTypeParentGo.transform.localPosition = new Vector3(
            -upgradeChooseArmamentTypeUnit.armamentTypeParentGo.transform.parent.transform.localPosition.x,
           upgradeChooseArmamentTypeUnit.armamentTypeParentGo.transform.localPosition.y, 0);


        float scaleX = GunshipGameData.ngui_scale_vec.x / 1280f;
        // Slots are placed weaponTypeDiff apart, scaled by screen width. Example: scale 1 puts
        // them at 0, 280, 560 and so on.
        for (int i = 0; i < sum; i++)
        {
            upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].transform.localPosition = new Vector3(i * weaponTypeDiff * scaleX + startX, upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].transform.localPosition.y, upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].transform.localPosition.z);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void setShowingArmamentTypeParentPos(int chooseIndex, int sumCount)
    {
        float scaleX = GunshipGameData.ngui_scale_vec.x / 1280f;
        // Scrolls the strip so the chosen entry is visible: indexes 0 to 2 need no offset, and
        // later ones shift by 150, 250, 400, 550, 700 or 810 scaled units. The parent's x is
        // subtracted in each case.
        if (chooseIndex <= 2)
        {
            upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = -new Vector3(upgradeEnterInfoUnit.weaponChooseParent.transform.parent.transform.localPosition.x, 0, 0);
        }
        else if (chooseIndex == 3)
        {
            upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = -new Vector3(upgradeEnterInfoUnit.weaponChooseParent.transform.parent.transform.localPosition.x + 150 * scaleX, 0, 0);
        }
        else if (chooseIndex == 4)
        {
            upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = -new Vector3(upgradeEnterInfoUnit.weaponChooseParent.transform.parent.transform.localPosition.x + 250 * scaleX, 0, 0);
        }
        else if (chooseIndex == 5)
        {
            upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = -new Vector3(upgradeEnterInfoUnit.weaponChooseParent.transform.parent.transform.localPosition.x + 400 * scaleX, 0, 0);
        }
        else if (chooseIndex == 6)
        {
            upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = -new Vector3(upgradeEnterInfoUnit.weaponChooseParent.transform.parent.transform.localPosition.x + 550 * scaleX, 0, 0);
        }
        else if (chooseIndex == 7)
        {
            upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = -new Vector3(upgradeEnterInfoUnit.weaponChooseParent.transform.parent.transform.localPosition.x + 700 * scaleX, 0, 0);
        }
        else if (chooseIndex == 8)
        {
            upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = -new Vector3(upgradeEnterInfoUnit.weaponChooseParent.transform.parent.transform.localPosition.x + 810 * scaleX, 0, 0);
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void setArmamentChooseUnit()
    {
        var armamentType = getThisArmamentTypeStr(detailChooseArmamentInPlaneLoadIndex);
        ArmamentPropertyCvsReader.ArmamentProperty weaponProperty = null;
        int length = armamentType.Count;
        // Only the entry at chooseArmamentTypeIndex keeps its highlight.
        for (int i = 0; i < length; i++)
        {
            NGUITools.SetActive(weaponChooseUnitArray[i].chooseObj, true);
            if (i != chooseArmamentTypeIndex)
            {
                NGUITools.SetActive(weaponChooseUnitArray[i].chooseObj, false);
            }
        }
        for (int j = 0; j < armamentType.Count; j++)
        {
            weaponProperty = ArmamentPropertyCvsReader.instance.getWeaponProperty(All_Powerful_Func.parseStrToInt(armamentType[j]));
            weaponChooseUnitArray[j].weaponTxt.text = weaponProperty.weaponDes;
            // The notification dot shows for owned weapons that can be upgraded now and for
            // unowned ones that can be bought or got now. The sign sprite marks equipped, owned
            // and unowned.
            NGUITools.SetActiveSelf(weaponChooseUnitArray[j].isNotifyObj, false);
            if (checkThisArmamentHaveBuy(All_Powerful_Func.parseStrToInt(armamentType[j])))
            {
                if (checkThisArmamentEquip(All_Powerful_Func.parseStrToInt(armamentType[j])))
                {
                    weaponChooseUnitArray[j].chooseSign.spriteName = "yeqian2";
                    NGUITools.SetActive(weaponChooseUnitArray[j].euqipObj, true);
                }
                else
                {
                    weaponChooseUnitArray[j].chooseSign.spriteName = "yeqian";
                    NGUITools.SetActive(weaponChooseUnitArray[j].euqipObj, false);
                }

                if (checkThisArmamentCanUpgrade(All_Powerful_Func.parseStrToInt(armamentType[j])))
                {
                    NGUITools.SetActiveSelf(weaponChooseUnitArray[j].isNotifyObj, true);
                }
            }
            else
            {
                if (checkThisArmamentCanBuy(All_Powerful_Func.parseStrToInt(armamentType[j])))
                {
                    NGUITools.SetActiveSelf(weaponChooseUnitArray[j].isNotifyObj, true);
                }

                weaponChooseUnitArray[j].chooseSign.spriteName = "yeqian3";
                NGUITools.SetActive(weaponChooseUnitArray[j].euqipObj, false);
            }
        }

        // Zero makes the next Update nudge the strip by 0.1 once; Update then sets the value back
        // above zero.
        moveAutoDiff = 0;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void setArmamentNextBefore(int chooseIndex, int sum)
    {
        // Hides the previous arrow at the first entry and the next arrow at the last.
        if (chooseIndex == 0)
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.beforeWeaponParent, false);
        }
        if (chooseIndex == sum - 1)
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.nextWeaponParent, false);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public System.Collections.Generic.List<string> getThisArmamentTypeStr(int index)
    {
        var weaponTypeStrList = WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeLoad;
        int i = 0;
        // Maps a packed slot index to the plane's alternative list, skipping empty lists. Example:
        // list sizes 2, 0, 3 map index 1 to planeLoad[2]. A higher index returns null.
        for (int j = 0; j < weaponTypeStrList.Count; j++)
        {
            if (weaponTypeStrList[j].Count > 0)
            {
                if (index == i)
                {
                    return weaponTypeStrList[j];
                }
                else
                {
                    i++;
                }
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
        return null;
    }

    #region 武器选择界面显示

    public void showArmamentType(System.Collections.Generic.List<string> listStr, bool isFromDisplayWeapon)
    {
        weaponTypeList = listStr;
        ArmamentPropertyCvsReader.ArmamentProperty weaponProperty = null;
        int equipCount = -1;
        int length = listStr.Count;
        // The equipped weapon is looked for among owned entries only; equipCount stays -1 if none
        // matches.
        for (int i = 0; i < listStr.Count; i++)
        {
            weaponProperty = ArmamentPropertyCvsReader.instance.getWeaponProperty(All_Powerful_Func.parseStrToInt(listStr[i]));
            if (weaponProperty.level != -1)
            {
                if (weaponProperty.weaponIndex == armamentTypeIndexArr[detailChooseArmamentInPlaneLoadIndex])
                {
                    equipCount = i;
                }
            }
        }
        // Shows one strip entry per alternative and hides the rest.
        for (int i = 0; i < length; i++)
        {
            NGUITools.SetActive(weaponChooseUnitArray[i].gameObject, true);
        }
        for (int i = length; i < WEAPON_TYPE_MAX_COUNT; i++)
        {
            NGUITools.SetActive(weaponChooseUnitArray[i].gameObject, false);
        }
        for (int i = 0; i < WEAPON_TYPE_MAX_COUNT; i++)
        {
            if (i == equipCount)
            {
                NGUITools.SetActive(weaponChooseUnitArray[i].chooseObj, true);
            }
            else
            {
                NGUITools.SetActive(weaponChooseUnitArray[i].chooseObj, false);
            }
        }


        // When opened from a slot, the selection jumps to the equipped weapon, ignoring ownership
        // this time, and the strip scrolls there.
        if (isFromDisplayWeapon)
        {
            for (int i = 0; i < listStr.Count; i++)
            {
                if (ArmamentPropertyCvsReader.instance.getWeaponProperty(All_Powerful_Func.parseStrToInt(listStr[i])).weaponIndex == armamentTypeIndexArr[detailChooseArmamentInPlaneLoadIndex])
                {
                    equipCount = i;
                }
            }
            chooseArmamentTypeIndex = equipCount;

            setShowingArmamentTypeParentPos(chooseArmamentTypeIndex, length);
        }

        // Labels, highlights and arrows are drawn from the final selection.
        setArmamentChooseUnit();
        setArmamentNextBefore(chooseArmamentTypeIndex, length);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    #endregion

    #endregion

    #region 武器枪解锁按钮相关
    public void goTask(int index)
    {
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, false);
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.chooseWarplaneParentGo, false);
        NGUITools.SetActive(UI_Shop.instance.warplaneDesParent, false);
        NGUITools.SetActive(upgradeDetailParentGo, false);
        NGUITools.SetActive(armamentDetailParentGo, false);

        // The code picks the destination. 1 to 100 is a common level: its 0-based number and page
        // of seven, so 17 gives level 16 on page 2. From 101 it is a boss with type (code-101)/8
        // and difficulty (code-101)%8, so 118 gives 2 and 1. Zero or less goes to a prize screen.
        if (howToGetLevel[index] > 0)
        {
            if (howToGetLevel[index] < 101)
            {
                GunshipGameData.howToGetCommonLevel = howToGetLevel[index] - 1;
                GunshipGameData.howToGetIndex = howToGetIndex;
                UI_Main.instance.myState = UI_Main.STATE.battle;
                UI_Task2.instance.chooseLevelPageIndex = (howToGetLevel[index] - 1) / 7;
                UI_Task2.instance.show(UI_Task2.STATE.chooseCommonLevel);

            }
            else
            {
                // Boss targets need more than 7 passed levels; otherwise the main boss screen
                // opens without a target. The boss UI loads behind a one-second circle if needed.
                if (DocFileData.levelPass > 7)
                {
                    isFromHowToGet = true;
                    bossTypeIndex = (howToGetLevel[index] - 101) / 8;
                    bossDiffIndex = (howToGetLevel[index] - 101) % 8;
                    if (BossOfEnemyUI.instance.bossUnit == null)
                    {
                        UI_NotAllowToClick.instance.startLoadingCircle();
                        Invoke("howToGetBossInvoke", 1f);
                    }
                    else
                    {
                        howToGetBossInvoke();
                    }
                }
                else
                {
                    UI_Main.instance.show();
                    UI_Main.instance.boss();
                }
            }
        }
        else
        {
            howToGetButtonIndex = index;
            isFromHowToGet = true;
            // The prize screen opens after a one-second loading circle when UI_Prize is absent or
            // any of its three parent objects is set; otherwise it opens at once.
            if (UI_Prize.instance == null || (UI_Prize.instance != null && UI_Prize.instance.accomplishmentParentObj != null)
                || (UI_Prize.instance != null && UI_Prize.instance.dailyTaskParentObj != null)
                || (UI_Prize.instance != null && UI_Prize.instance.siteParentObj != null))
            {
                UI_NotAllowToClick.instance.startLoadingCircle();
                Invoke("howToGetPrizeInvoke", 1f);
            }
            else
            {
                howToGetPrizeInvoke();
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void howToGetShowed(int index)
    {
        // index 0 to 4 comes from the detail page's piece sources.
        myState = STATE.howToGet;

        upgradeUpHaveShowed();
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, true);
        OneItemCvsReader.ItemProperty piece = OneItemCvsReader.instance.getItemProperty(detailChooseArmamentProperty.combineIndex[index]);
        // Remembered so goTask can pass the item to the level screen.
        howToGetIndex = detailChooseArmamentProperty.combineIndex[index];
        // Moves the button group to the negated y of its parent, lining it up with the parent's
        // origin.
        upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform.localPosition = new Vector3(upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform.localPosition.x, -upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform.parent.localPosition.y, upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform.localPosition.z);
        // Up to six sources per piece; code 0 hides a button. Positive codes show boss or level
        // text, negative ones a howToGetStr entry at -code-1. Each code is kept in howToGetLevel
        // for goTask.
        for (int i = 0; i < 6; i++)
        {
            if (piece.paraArray[i] != 0)
            {
                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.getPieceBtnArr[i], true);
                if (piece.paraArray[i] > 0)
                {
                    if (piece.paraArray[i] >= 101)
                    {
                        int bossType = (piece.paraArray[i] - 101) / 8;
                        int bossDiff = (piece.paraArray[i] - 101) % 8;
                        upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = "BOSS " + bossType + "-" + bossDiff;
                    }
                    else
                    {
                        upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = "LEVEL " + piece.paraArray[i];
                    }
                }
                else
                {
                    upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = howToGetStr[Mathf.Abs(piece.paraArray[i]) - 1];
                }
                howToGetLevel[i] = piece.paraArray[i];

            }
            else
            {
                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.getPieceBtnArr[i], false);
            }
        }
        // Blocks clicks for 0.5 s while the panel appears.
        UI_NotAllowToClick.instance.startNotAllow(0.5f);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void howToGetUnshowed()
    {
        myState = STATE.seeDetail;
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, false);


        // Closing the panel redraws the detail page.
        showArmament(false);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion

    #region 战机升级相关
    public void upgradeAni()
    {
        // Lights the star at upgradedLevel, the 0-based index of the newly gained star, as a model
        // with its animation or as a sprite.
        if (SO_MobileLayer.checkUpgradeStarHaveShader())
        {
            NGUITools.SetActive(upgradeStarInfoUnit.starModel[upgradedLevel], true);
            upgradeStarInfoUnit.starModel[upgradedLevel].animation.Play("upgradeStarGet");
        }
        else
            NGUITools.SetActive(upgradeEnterInfoUnit.star[upgradedLevel].starLightObj, true);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void afterUpgradeAnimation()
    {
        // After an upgrade: at 0.25 s the new star and the damage count setup, at 0.6 s the sound,
        // at 0.75 s the star row move. Clicks are blocked 1.5 s. The count runs from 1.0 s to 1.8
        // s.
        Invoke("upgradeAni", 0.25f);
        Invoke("upgradeLevlUpAudio", 0.6f);
        Invoke("upgradeDamageToStart", 0.25f);
        Invoke("upgradeStarMoveToStart", 0.75f);
        UI_NotAllowToClick.instance.addNotAllow(1.5f);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void upgradeStarMoveToStart()
    {
        if (SO_MobileLayer.checkUpgradeStarHaveShader())
            upgradeStarInfoUnit.starModelMove.start(upgradedLevel + 1);
    }

    public void upgradeLevlUpAudio()
    {
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.WEAPON_LEVEL_UP);
    }

    public void upgradeDamageToStart()
    {
        isDamgeAdded = true;
        NGUITools.SetActive(upgradeEnterInfoUnit.damageStar, true);
        upgradeEnterInfoUnit.damageStar.GetComponent<TweenAlpha>().enabled = true;
        upgradeEnterInfoUnit.damageStar.GetComponent<TweenAlpha>().ResetToBeginning();
        // Sets the count range for Update. Index 0 counts from damageOrign; otherwise from the
        // previous level. Example: upgradedLevel 2 counts damageLevelUp[1] to damageLevelUp[2].
        if (upgradedLevel <= 0)
        {
            damageStartNum = detailChooseArmamentProperty.damageOrign;
            damageEndNum = detailChooseArmamentProperty.damageLevelUp[upgradedLevel];
        }
        else
        {
            damageStartNum = detailChooseArmamentProperty.damageLevelUp[upgradedLevel - 1];
            damageEndNum = detailChooseArmamentProperty.damageLevelUp[upgradedLevel];
        }

        // The start time lies 0.75 s in the future; updateUpgradeDamage waits until then.
        startDamageAddTimeValue = Time.time + 0.75f;
        damageAddAllTimeValue = 0.8f;


        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void updateUpgradeDamage()
    {
        if (Time.time > startDamageAddTimeValue)
        {
            if (Time.time - startDamageAddTimeValue <= damageAddAllTimeValue)
            {
                // Linear and truncated. Example: 100 to 140 at 0.4 s of 0.8 s gives 120.
                upgradeEnterInfoUnit.weaponDamageLabel.text = ((int)((Time.time - startDamageAddTimeValue) / damageAddAllTimeValue * (damageEndNum - damageStartNum)) + damageStartNum).ToString();
            }
            else
            {
                upgradeDamageToEnd();
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void upgradeDamageToEnd()
    {
        isDamgeAdded = false;
        upgradeEnterInfoUnit.weaponDamageLabel.text = damageEndNum.ToString();
        // At level 7 the bonus appears: doubled damage shows its marker and, 0.2 s later, twice
        // the value. Unlimited ammo shows the unlimited text and fades in its picture.
        if (detailChooseArmamentProperty.level == 7 && detailChooseArmamentProperty.specialEffect != -1)
        {
            if (SO_MobileLayer.checkUpgradeStarHaveShader()) NGUITools.SetActive(upgradeStarInfoUnit.damageDoubleModel, true);
            else
                NGUITools.SetActive(upgradeEnterInfoUnit.damageDouble, true);
            if (SO_MobileLayer.checkUpgradeStarHaveShader())
                upgradeStarInfoUnit.damageDoubleTwice.playAnimation();
            Invoke("damamgeEndDouble", 0.2f);
        }
        else if (detailChooseArmamentProperty.level == 7 && detailChooseArmamentProperty.specialEffect == -1)
        {
            NGUITools.SetActive(upgradeEnterInfoUnit.weaponCapcityLabelUnlimitedLabel.gameObject, true);
            NGUITools.SetActive(upgradeEnterInfoUnit.unLimitedPic, true);
            NGUITools.SetActive(upgradeEnterInfoUnit.weaponCapcityLabel.gameObject, false);
            upgradeEnterInfoUnit.unLimitedPic.GetComponent<TweenAlpha>().enabled = true;
            upgradeEnterInfoUnit.unLimitedPic.GetComponent<TweenAlpha>().ResetToBeginning();
            upgradeEnterInfoUnit.weaponCapcityLabelUnlimitedLabel.text = detailChooseArmamentProperty.capacityCount + "/";
        }


        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    #region 武器升级出现界面
    public void uppgradeDetalHowToGetShowing(int index)
    {
        // Same as howToGetShowed, but the piece is the one at index for the current upgrade level.
        // back() in this state only hides the panel and returns to the upgrade dialog.
        myState = STATE.upgradeDetailHowToGet;
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, true);
        OneItemCvsReader.ItemProperty itemProperty = OneItemCvsReader.instance.getItemProperty(detailChooseArmamentProperty.levelUpCostPieceIndex[detailChooseArmamentProperty.level, index]);
        howToGetIndex = detailChooseArmamentProperty.levelUpCostPieceIndex[detailChooseArmamentProperty.level, index];
        upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform.localPosition = new Vector3(upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform.localPosition.x, -upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform.parent.localPosition.y, upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform.localPosition.z);
        for (int i = 0; i < 6; i++)
        {
            if (itemProperty.paraArray[i] != 0)
            {
                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.getPieceBtnArr[i], true);
                if (itemProperty.paraArray[i] > 0)
                {
                    if (itemProperty.paraArray[i] >= 101)
                    {
                        int bossType = (itemProperty.paraArray[i] - 101) / 8;
                        int bossDiff = (itemProperty.paraArray[i] - 101) % 8;
                        upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = "BOSS " + bossType + "-" + bossDiff;
                    }
                    else
                    {
                        upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = "LEVEL " + itemProperty.paraArray[i];
                    }
                }
                else
                {
                    upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = howToGetStr[Mathf.Abs(itemProperty.paraArray[i]) - 1];
                }
                howToGetLevel[i] = itemProperty.paraArray[i];

            }
            else
            {
                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.getPieceBtnArr[i], false);
            }
        }
        UI_NotAllowToClick.instance.startNotAllow(0.5f);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void upgradeAddHealthHowToGetShowing(int index)
    {
        myState = STATE.addHealthHowToGet;
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.howToGetParentGo, true);
        // Plane health upgrades use the armament table row at planeIndex + 1 for their costs and
        // pieces.
        var healthProperty = ArmamentPropertyCvsReader.instance.getWeaponProperty(WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeIndex + 1);
        OneItemCvsReader.ItemProperty itemProperty = OneItemCvsReader.instance.getItemProperty(healthProperty.levelUpCostPieceIndex[healthProperty.level, index]);
        howToGetIndex = healthProperty.levelUpCostPieceIndex[healthProperty.level, index];
        var buttonParent = upgradeChooseArmamentTypeUnit.howToGetButtonParentGo.transform;
        buttonParent.localPosition = new Vector3(buttonParent.localPosition.x, -buttonParent.parent.localPosition.y, buttonParent.localPosition.z);
        for (int i = 0; i < 6; i++)
        {
            int para = itemProperty.paraArray[i];
            if (para == 0)
            {
                NGUITools.SetActive(upgradeChooseArmamentTypeUnit.getPieceBtnArr[i], false);
                continue;
            }

            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.getPieceBtnArr[i], true);
            // Same decoding: 101 and up is a boss, 1 to 100 a level, negative a howToGetStr entry
            // at -para-1.
            if (para >= 101)
            {
                upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = "BOSS " + (para - 101) / 8 + "-" + (para - 101) % 8;
            }
            else if (para > 0)
            {
                upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = "LEVEL " + para;
            }
            else
            {
                upgradeChooseArmamentTypeUnit.howToGetLabArr[i].text = howToGetStr[-para - 1];
            }
            howToGetLevel[i] = para;
        }
        UI_NotAllowToClick.instance.startNotAllow(0.5f);

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    #endregion 
    #region 武器升级

    public void upgradeAllUndisplay()
    {
        // Only the 3D star models are hidden, and only when the shader is supported; sprite stars
        // are left.
        if (SO_MobileLayer.checkUpgradeStarHaveShader())
        {
            NGUITools.SetActive(upgradeStarInfoUnit.damageDoubleModel, false);
            for (int i = 0; i < upgradeStarInfoUnit.starModel.Length; i++)
            {
                NGUITools.SetActive(upgradeStarInfoUnit.starModel[i], false);
            }
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    #endregion

    #region 战机升级教学
    public void upgradeTeachToEnd()
    {
        UI_Teach.instance.upgradeChooseArmamentEnd();
        UI_Teach.instance.upgradeClickStart();
    }
    public void checkUpgradeTeachUI()
    {
        // The health tutorial takes priority; otherwise, if no weapon was ever upgraded, the
        // upgrade tutorial points at slot 0 and shifts the slots.
        if (GunshipGameData.isUpgradeHealth)
        {
            UI_Teach.instance.addHealthStart();
        }
        else
        {
            if (!DocFileData.checkHaveUpgradeWeaponOnce())
            {
                UI_Teach.instance.upgradeChooseArmamentStart(upgradeChooseArmamentTypeUnit.armamentTypeUnit[0]);
                isTeachUpgrading = true;
                updateArmamentTypePos();
            }
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void updateArmamentTypePos()
    {
        // Only when all five slots show, every slot moves right by weaponTypeDiff, unscaled;
        // showChooseWarplane must have set showedIndex before.
        if (showedIndex == 5)
        {
            for (int i = 0; i < showedIndex; i++)
            {
                upgradeChooseArmamentTypeUnit.armamentTypeUnit[i].transform.localPosition += new Vector3(weaponTypeDiff, 0, 0);
            }
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }
    #endregion

    #region 患血相关
    public void addHealth()
    {
        // Coins are taken by the check. The four pieces are then removed at the current level,
        // before the level rises.
        if (checkCanAddHealth())
        {
            var plane = WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex];
            var property = ArmamentPropertyCvsReader.instance.getWeaponProperty(plane.planeIndex + 1);
            for (int i = 0; i < 4; i++)
            {
                var piece = OneItemCvsReader.instance.getItemProperty(property.levelUpCostPieceIndex[property.level, i]);
                DocFileData.addPieceCount(piece.arrayIndex, -property.levelUpCostPieceCount[property.level]);
            }
            // The old health is captured before setWarplaneHealth refreshes planeHealth, so the
            // count-up has both ends.
            startHealth = plane.planeHealth;
            DocFileData.addWarplaneHealthLevel(plane.planeIndex);
            WarplaneLoadCvsReader.instance.setWarplaneHealth(plane);
            // The row's level follows the saved health level, and its damage field then holds
            // health at that level, damageLevelUp[level-1].
            property.level = DocFileData.planeHealthLevel[plane.planeIndex];
            property.damage = property.damageLevelUp[property.level - 1];

            addHealthUnshowing();
            // Passing true leaves the HP label at the old value for updateHealthStart to count up.
            showWarplaneDataDetail(true);
            updateHealthStart();
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.WEAPON_LEVEL_UP);
            DocFileData.haveTeachAddHealth();
        }
        else
        {
            SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public bool checkCanAddHealth()
    {
        // Uses the flag from addHealthShowing; the price is the row's levelUpCost at its level.
        if (isUpgradeDetailPieceHaveAll)
        {
            var property = ArmamentPropertyCvsReader.instance.getWeaponProperty(WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeIndex + 1);
            int cost = property.levelUpCost[property.level];
            if (DocFileData.coinCount >= cost)
            {
                UI_OneItem.instance.addCoin(-cost, DocFileData.coinCount);
                DocFileData.saveCoin(-cost);
                return true;
            }
            UI_OneItem.instance.showPurchase(UI_OneItem.PURCHASE_STATE.coin);
        }
        else
        {
            UI_OneItem.instance.showEasyTipsItem("Sorry! Lack scraps!");
        }
        return false;
    }

    public void addHealthShowing()
    {
        if (GunshipGameData.isUpgradeHealth)
        {
            UI_Teach.instance.addHealthEnd();
        }

        // Costs come from the health row at row level L: damage is current health,
        // damageLevelUp[L] is the next value. Example: 500 and 560 show "500+60".
        myState = STATE.addHealth;
        NGUITools.SetActive(upgradeChooseArmamentTypeUnit.addHealthParentGo, true);
        upgradeChooseArmamentTypeUnit.addHealthParentAlpha.play(true);
        upgradeChooseArmamentTypeUnit.addHealthBackgroundAlpha.play(true);
        upgradeChooseArmamentTypeUnit.addHealthParentAlpha.GetComponent<TweenScale>().enabled = false;
        upgradeChooseArmamentTypeUnit.addHealthParentAlpha.transform.localScale = new Vector3(1, 1, 1);
        var property = ArmamentPropertyCvsReader.instance.getWeaponProperty(WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeIndex + 1);
        int level = property.level;
        int cost = property.levelUpCost[level];

        upgradeChooseArmamentTypeUnit.planePicSpr.spriteName = "plane" + choosePlaneIndex;
        var pixelUnit = upgradeChooseArmamentTypeUnit.planePicSpr.gameObject.GetComponent<ExchangeWeaponPixelUnit>();
        if (pixelUnit == null)
        {
            pixelUnit = upgradeChooseArmamentTypeUnit.planePicSpr.gameObject.AddComponent<ExchangeWeaponPixelUnit>();
        }
        pixelUnit.change(UI_Main.instance.prizeAtlas, 120f,1f);
        upgradeChooseArmamentTypeUnit.healthLab.text = property.damage + "[FFFF00]+" + (property.damageLevelUp[level] - property.damage) + "[-]";

        // Recomputed here for checkCanAddHealth. Zero pieces leaves it true and shows the
        // coin-only layout.
        isUpgradeDetailPieceHaveAll = true;
        if (property.levelUpCostPieceCount[level] == 0)
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.addHealhHavePieceGo, false);
            upgradeChooseArmamentTypeUnit.addHealthNotHavePieceLab.text = cost + string.Empty;
        }
        else
        {
            NGUITools.SetActive(upgradeChooseArmamentTypeUnit.addHealthNotHavePieceGo, false);
            upgradeChooseArmamentTypeUnit.addHealthCostLab.text = cost + string.Empty;
            for (int i = 0; i < 4; i++)
            {
                OneItemCvsReader.ItemProperty piece = OneItemCvsReader.instance.getItemProperty(property.levelUpCostPieceIndex[level, i]);
                upgradeChooseArmamentTypeUnit.addHealthPieceSprArray[i].spriteName = UI_Main.instance.getPrizeSpringName(piece.itemIndex, GlobalDefineData.Prize_TYPE.PIECE);
                var pPixelUnitI = upgradeChooseArmamentTypeUnit.addHealthPieceSprArray[i].gameObject.GetComponent<ExchangePixelUnit>();
                if (pPixelUnitI == null)
                {
                    pPixelUnitI = upgradeChooseArmamentTypeUnit.addHealthPieceSprArray[i].gameObject.AddComponent<ExchangePixelUnit>();
                }
                pPixelUnitI.change(UI_Main.instance.prizeAtlas, 30, 0.7f, ref addHealthPieceArrayLight[i], piece.itemIndex, GlobalDefineData.Prize_TYPE.PIECE);

                if (DocFileData.pieceTypeCount[piece.arrayIndex] < property.levelUpCostPieceCount[level])
                {
                    isUpgradeDetailPieceHaveAll = false;

                    upgradeChooseArmamentTypeUnit.addHealthPieceLabArr[i].text = "[FF3131]" + DocFileData.pieceTypeCount[piece.arrayIndex] + "[-]/"
                        + property.levelUpCostPieceCount[level];
                }
                else
                {
                    NGUITools.SetActive(upgradeChooseArmamentTypeUnit.pieceLackTipGoArr[i], false);
                    upgradeChooseArmamentTypeUnit.addHealthPieceLabArr[i].text = "[64BC71]" + DocFileData.pieceTypeCount[piece.arrayIndex] + "[-]/"
                        + property.levelUpCostPieceCount[level];
                }
            }

        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void addHealthUnshowing()
    {
        myState = STATE.choosePlane;
        // Fades the dialog out and blocks clicks 0.3 s.
        upgradeChooseArmamentTypeUnit.addHealthParentAlpha.play(false);
        upgradeChooseArmamentTypeUnit.addHealthBackgroundAlpha.play(false);
        UI_NotAllowToClick.instance.startNotAllow(0.3f);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void updateHealthStart()
    {
        isNumberChangeAudioPlay = false;
        isAddHealth = true;
        // The target is the refreshed planeHealth. Update counts for 0.3 s after a 0.3 s delay,
        // and clicks are blocked 0.6 s.
        endHealth = WarplaneLoadCvsReader.instance.planeDesList[choosePlaneIndex].planeHealth;
        updateHealthTime = 0.3f;
        startHealthTime = Time.time;

        UI_NotAllowToClick.instance.addNotAllow(0.6f);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void updateHealth()
    {
        // On the first frame after the delay the label scale is saved, its tween started and the
        // sound played once. Example: 500 to 600 at 0.45 s gives 550.
        if ((Time.time) - startHealthTime > 0.3f)
        {
            if (Time.time - startHealthTime - 0.3f <= updateHealthTime)
            {
                if (!isNumberChangeAudioPlay)
                {
                    healthLabelScale = UI_Shop.instance.warplaneHp.transform.localScale.x;
                    UI_Shop.instance.warplaneHp.GetComponent<TweenScale>().enabled = true;
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.NUMBER_CHANGE);
                    isNumberChangeAudioPlay = true;
                }
                float value = (Time.time - startHealthTime - 0.3f) / updateHealthTime;
                UI_Shop.instance.warplaneHp.text = "[FFFF00]" + (int)((endHealth - startHealth) * value + startHealth) + "[-]";
            }
            else
            {
                // At the end the final value is written, the sound stopped and the saved scale
                // restored.
                isAddHealth = false;
                UI_Shop.instance.warplaneHp.text = endHealth.ToString();
                SO_Audio.instance.stop(SO_Audio.AUDIO_TYPE.NUMBER_CHANGE);
                UI_Shop.instance.warplaneHp.transform.localScale = new Vector3(healthLabelScale, healthLabelScale, healthLabelScale);
                UI_Shop.instance.warplaneHp.GetComponent<TweenScale>().enabled = false;
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    #endregion


    #region 升级教学

    public void battle()
    {

        // On first entry the battle tutorial ends and the battle loads without the ammo check.
        if (!DocFileData.checkHavePassBattleUI())
        {
            UI_Teach.instance.startBattleEnd();
            DocFileData.passBattleUI();
        }
        else
        {


            // A slot short on ammo stops the battle once, through the add-clip dialog, while
            // levelPass is 7 or less, and later only until the refill tutorial is done.
            if (isLackClip && !isShowingLackClip)
            {
                if (DocFileData.levelPass <= 7)
                {
                    addClipDialogShow();
                    SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                    return;
                }
                else
                {
                    if (!DocFileData.checkHaveTeachAddClip())
                    {
                        addClipDialogShow();
                        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.BUTTON_ONE);
                        return;
                    }
                }
            }
        }
        // Shows the loading UI and starts the scene load; 0.5 s later battleLoad calls
        // AppLoadWithMessage.load with 2.
        SO_Audio.instance.play(SO_Audio.AUDIO_TYPE.WEAPON_LEVEL_UP);
        UI_Started.instance.load();
        ResourceUnloadScenc.instance.loadScene();
        isBattle = true;

        Invoke("battleLoad", 0.5f);

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void battleLoad()
    {
        AppLoadWithMessage.load(2);
    }

    public void showLackClip()
    {
        // Disables the refill button until unShowedLackClip, marks the tutorial as shown so it
        // runs once, and records it as done.
        isAllowed = false;
        haveShowedLackClip = true;

        upgradeUpHaveShowed();
        UI_Teach.instance.lackClipTeachEnd();

        UI_Teach.instance.showClipTeachStart();
        DocFileData.haveTeachAddClip();

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion

    #endregion

    #region 公共方法
    /// <summary>
    /// The index is goTask's howToGetButtonIndex. The prize screen is chosen by the negative code,
    /// with the same mapping as howToGetStr, and the prize UI is loaded and initialized on first
    /// use.
    /// </summary>
    public void howToGetPrizeInvoke()
    {
        // UI_Main switches to award state before the prize screen opens.
        UI_Main.instance.myState = UI_Main.STATE.award;
        if (UI_Prize.instance == null)
        {
            GameObject asset_awardui = Resources.Load("NGUI/Logic/AwardUI") as GameObject;
            asset_awardui = Instantiate(asset_awardui) as GameObject;

            All_Powerful_Func.setUILoadCommon(UI_Main.instance.prizeParentObj, asset_awardui);

            asset_awardui.GetComponent<UI_Prize>().Awake();
            UI_Prize.instance.startInit();
        }
        // -1 opens sign-in, -2 achievements, -3 daily missions and -4 slot; only the last three
        // also set myOldState. Other codes keep the previous state.
        if (howToGetLevel[howToGetButtonIndex] == -1)
        {
            UI_Prize.instance.myState = UI_Prize.PrizeState.sign;

        }
        else if (howToGetLevel[howToGetButtonIndex] == -3)
        {
            UI_Prize.instance.myState = UI_Prize.PrizeState.dailyMission;
            UI_Prize.instance.myOldState = UI_Prize.PrizeState.dailyMission;
        }
        else if (howToGetLevel[howToGetButtonIndex] == -2)
        {
            UI_Prize.instance.myState = UI_Prize.PrizeState.achievement;
            UI_Prize.instance.myOldState = UI_Prize.PrizeState.achievement;
        }
        else if (howToGetLevel[howToGetButtonIndex] == -4)
        {
            UI_Prize.instance.myState = UI_Prize.PrizeState.slot;
            UI_Prize.instance.myOldState = UI_Prize.PrizeState.slot;
        }
        UI_Prize.instance.show();

        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void howToGetBossInvoke()
    {
        // Both branches open the boss screen with the stored target. When bossChanLeftTimes is not
        // -1 the boss type is also chosen.
        if (DocFileData.bossChanLeftTimes[bossTypeIndex] == -1)
        {
            UI_Main.instance.show();
            GunshipGameData.howToGetBossType = bossTypeIndex;
            GunshipGameData.howToGetBossDiff = bossDiffIndex;
            UI_Main.instance.boss();
        }
        else
        {
            UI_Main.instance.show();
            GunshipGameData.howToGetBossType = bossTypeIndex;
            GunshipGameData.howToGetBossDiff = bossDiffIndex;
            UI_Main.instance.boss();
            BossOfEnemyUI.instance.chooseBossType(GunshipGameData.howToGetBossType);
        }

        GunshipGameLogShow.Instance.FuncShowLogic();
    }
    #endregion 

    #region Update
    // Update is called once per frame
    void Update()
    {
        // Runs once after setArmamentChooseUnit sets it to zero, nudging the strip 0.1 to the
        // right. The initial value 1 keeps this from touching the detail prefab before it is
        // loaded.
        if (moveAutoDiff == 0)
        {
            moveAutoDiff = 0.1f;
            Transform tran = upgradeEnterInfoUnit.weaponChooseParent.transform;
            tran.localPosition += new Vector3(moveAutoDiff, 0, 0);
        }

        if (isDamgeAdded)
        {
            updateUpgradeDamage();
        }

        if (isUpdatedClip)
        {
            updateAddClip();
        }

        // On the first detail opening the strip fills on the third frame (counter 0, 1, then 2).
        // The counter is never reset, so this happens once per component.
        if (displayWeaponTypeStart && isFirstTimeDisplayType)
        {
            if (displayWeaponTypeStartCount >= 2)
            {
                if (isFirstTimeDisplayType)
                {
                    isFirstTimeDisplayType = false;
                    var armamentTypeList = getThisArmamentTypeStr(detailChooseArmamentInPlaneLoadIndex);
                    showArmamentType(armamentTypeList, true);
                    UI_NotAllowToClick.instance.circleCancel();
                }
            }
            displayWeaponTypeStartCount++;
        }

        if (isTargetWeaponDisplay)
        {
            // Linear slide from start to end x over the time chooseArmament chose, then snapped to
            // the end.
            if (Time.time - targetWeaponDisplayStartTime <= targetWeaponDisplayAllTime)
            {
                upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = new Vector3((targetWeaponDisplayEndX - targetWeaponDisplayStartX) * (Time.time - targetWeaponDisplayStartTime) / targetWeaponDisplayAllTime + targetWeaponDisplayStartX, upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition.y, upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition.z);
            }
            else
            {
                isTargetWeaponDisplay = false;
                upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition = new Vector3(targetWeaponDisplayEndX, upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition.y, upgradeEnterInfoUnit.weaponChooseParent.transform.localPosition.z);
            }
        }

        if (isAddHealth)
        {
            updateHealth();
        }

        GunshipGameLogShow.Instance.GameShowUpdate();
    }



    #endregion

    #region 成员变量

    /// <summary>
    /// FormerlySerializedAs lets serialized scene or prefab data stored under the quoted names load
    /// into these fields.
    /// </summary>
    [FormerlySerializedAs("upgradeChooseWeaponTypeUnit")]
    public UpgradeChooseArmamentTypeUnit upgradeChooseArmamentTypeUnit;
    [FormerlySerializedAs("upgradeChooseWeaponTypeUnitParent")]
    public GameObject upgradeChooseArmamentTypeUnitParentGo;
    [FormerlySerializedAs("isWeaponLock")]
    public bool isArmamentLock;
    [FormerlySerializedAs("detailChooseWeaponInPlaneLoadIndex")]
    public int detailChooseArmamentInPlaneLoadIndex;
    [FormerlySerializedAs("weaponTypeIndex")]
    public int armamentTypeIndex;
    [FormerlySerializedAs("chooseWeaponTypeIndex")]
    public int chooseArmamentTypeIndex;
    [FormerlySerializedAs("detailChooseWeaponProperty")]
    public ArmamentPropertyCvsReader.ArmamentProperty detailChooseArmamentProperty;
    [FormerlySerializedAs("upgradeEnterUnit")]
    public UpgradeEnterUnit upgradeEnterInfoUnit;
    [FormerlySerializedAs("weaponDetailParentObj")]
    public GameObject armamentDetailParentGo;
    [FormerlySerializedAs("isEquip")]
    public bool isEquiped;
    [FormerlySerializedAs("isAddClip")]
    public bool isAddedClip;
    [FormerlySerializedAs("isUpdateClip")]
    public bool isUpdatedClip;
    [FormerlySerializedAs("addClipStartTime")]
    public float addClipStartTimeValue;
    [FormerlySerializedAs("addClipAllTime")]
    public float addClipAllTimeValue;
    [FormerlySerializedAs("addClipStartCount")]
    public int addClipStartNum;
    [FormerlySerializedAs("addClipEndCount")]
    public int addClipEndNum;
    [FormerlySerializedAs("upgradeStarParent")]
    public GameObject upgradeStarParentGo;
    public Camera myCamera;
    [FormerlySerializedAs("upgradeStarUnit")]
    public UpgradeStartUnit upgradeStarInfoUnit;
    [FormerlySerializedAs("displayIndex")]
    public int showedIndex;
    [FormerlySerializedAs("isUpgrade")]
    public bool isUpgraded;
    [FormerlySerializedAs("upgradeLevel")]
    public int upgradedLevel;
    [FormerlySerializedAs("damageStartCount")]
    public int damageStartNum;
    [FormerlySerializedAs("damageEndCount")]
    public int damageEndNum;
    [FormerlySerializedAs("isDamgeAdd")]
    public bool isDamgeAdded;
    [FormerlySerializedAs("startDamageAddTime")]
    public float startDamageAddTimeValue;
    [FormerlySerializedAs("damageAddAllTime")]
    public float damageAddAllTimeValue;
    /// <summary>
    /// Item index of the piece whose sources are shown; goTask passes it on to level selection.
    /// </summary>
    public int howToGetIndex;
    public bool isFromHowToGet;
    public int bossTypeIndex;
    public int bossDiffIndex;
    [FormerlySerializedAs("isUpgradeDetailDisplay")]
    public bool isUpgradeDetailShowed;
    [FormerlySerializedAs("upgradeDetailParentObj")]
    public GameObject upgradeDetailParentGo;
    [FormerlySerializedAs("upgradeComfirmUnit")]
    public UpgradeComfirmUnit upgradeComfirmInfoUnit;
    [FormerlySerializedAs("isTeachUpgrade")]
    public bool isTeachUpgrading;
    /// <summary>
    /// Ammo warning flags: isLackClip from the plane page, isShowingLackClip after the dialog
    /// closes, haveShowedLackClip after the tutorial.
    /// </summary>
    public bool isLackClip;
    [FormerlySerializedAs("isDisplayLackClip")]
    public bool isShowingLackClip;
    [FormerlySerializedAs("haveDisplayLackClip")]
    public bool haveShowedLackClip;
    public int lackClipIndex;
    /// <summary>
    /// Set through showWarplaneDataDetail and updateHealthStart; while true, Update runs the health
    /// count-up.
    /// </summary>
    public bool isAddHealth;
    public float startHealth;
    public float endHealth;
    public float updateHealthTime;
    public float startHealthTime;
    public bool isNumberChangeAudioPlay;
    public float healthLabelScale;
    public bool isBattle;
    /// <summary>
    /// Index into WarplaneLoadCvsReader.planeDesList and the model arrays.
    /// </summary>
    private int choosePlaneIndex;
    private int chooseWeaponInvokeIndex;
    /// <summary>
    /// Start flag and frame counter for the delayed first strip fill in Update.
    /// </summary>
    private bool displayWeaponTypeStart;
    private int displayWeaponTypeStartCount;
    private int howToGetButtonIndex;
    /// <summary>
    /// Set by Awake to the first component awakened.
    /// </summary>
    public static UI_Upgrade instance;
    private bool isAddHealthDisplay;
    private bool isLabelDesAnimation;
    private bool isTargetWeaponDisplay;
    private bool isUpgradeDetailPieceHaveAll;
    private int labelDestribeIndex;
    private UI_BaseButton nguiAddClipOk;
    private UI_BaseButton nguiBattleButton;
    private float org_equip;
    private float targetWeaponDisplayAllTime;
    private float targetWeaponDisplayEndX;
    private float targetWeaponDisplayStartTime;
    private float targetWeaponDisplayStartX;
    [FormerlySerializedAs("isAllow")]
    public bool isAllowed = true;
    private float addClip_coin_diff = -36f;
    private float addClip_label_diff = 15f;
    private UISprite[] addHealthPieceArrayLight = new UISprite[4];
    /// <summary>
    /// Startup bar lengths use the screen width at a height of 720, relative to 1280; startShow
    /// replaces them. Example: 1920x1080 gives 1280 and a length of 100.
    /// </summary>
    private int AUTO_AIM_LENGTH = (int)(100f * (Screen.width / (Screen.height / 720f) / 1280f));
    /// <summary>
    /// Codes for the six how-to-get buttons; goTask and howToGetPrizeInvoke read them.
    /// </summary>
    private int[] howToGetLevel = new int[6];
    /// <summary>
    /// Texts for negative codes at index -code-1; -1 gives the first.
    /// </summary>
    private string[] howToGetStr = { "SignIn", "Achievement", "Dily", "Slot" };
    private int HP_LENGTH = (int)(110f * (Screen.width / (Screen.height / 720f) / 1280f));
    /// <summary>
    /// True until the first delayed strip fill in Update finishes.
    /// </summary>
    private bool isFirstTimeDisplayType = true;
    /// <summary>
    /// Kept above zero until setArmamentChooseUnit sets it to zero.
    /// </summary>
    private float moveAutoDiff = 1f;
    /// <summary>
    /// Button offsets in 1280-wide units, scaled by startShow.
    /// </summary>
    private float notHaveAddClip_equip = -128f;
    private float notHaveAddClip_upgrade = 126f;
    private float notHaveUpgrade_addClip = -79f;
    private float notHaveUpgrade_addClipCostParent = -182f;
    private float notHaveUpgrade_equip = 168f;
    private float org_addClip = -148f;
    private float org_addClipCostParent = -268f;
    private float org_upgrade = 211f;
    private UISprite[] pieceArrayLight = new UISprite[5];
    private int TOP_SPEED_LENGTH = (int)(90f * (Screen.width / (Screen.height / 720f) / 1280f));
    private int TURN_RATE_LENGTH = (int)(95f * (Screen.width / (Screen.height / 720f) / 1280f));
    private UISprite[] upgradeDetailPieceArrayLight = new UISprite[4];
    /// <summary>
    /// Slot spacing in 1280-wide units; setArmamentTypeUnitPos scales it.
    /// </summary>
    private float weaponTypeDiff = 280f;

    #endregion

}
