// A player at the start: a fresh save, the start's Host, typed lines, the paths they tap.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Player
{
    public const string Items = "UI_OneItem/allItemParentGo/itemParentGo/baseItemParentGo/";
    public const string Prize = "UI_Main/prizeParentObj/AwardUI(Clone)/";
    public const string Setting = "UI_Started/upestUIParent/settingAllParentGo/setting(Clone)/";
    public const string Map = "UI_Task2/taskParent/mission(Clone)/taskChooseParentObj/chooseLevelParentObj/";
    public const string Slots = "UI_Upgrade/upgradeChooseArmamentTypeUnitParentGo/weaponType(Clone)/";
    public const string Pad = "UIRoot/Camera/UI_Play/playParentGo/UI_PlaneMove/moveButton";
    public const string Weapons = "UIRoot/Camera/UI_Play/playParentGo/UI_WeaponShoot/weaponShootParentGo";

    public readonly StringWriter output = new StringWriter();
    public Host host;

    /// <summary>The start on a fresh save (with what the player has earned), on its start screen.</summary>
    public static Player Started(Action earned = null)
    {
        SaveDataTests.FreshSave();
        if (earned != null) { earned(); DocFileData.save(); }
        Player p = new Player();
        p.host = new Host(p.output);
        p.host.Start();
        return p;
    }

    /// <summary>The start run again on the same save: the game's statics start over as a new run's.</summary>
    public void Restart()
    {
        SaveDataTests.NewRun();
        host = new Host(output);
        host.Start();
    }

    /// <summary>The menu on a fresh save (with what the player has earned), past the start screen.</summary>
    public static Player Menu(Action earned = null)
    {
        Player p = Started(earned);
        p.Play("wait 1", "tap UI_Started/startParentGo/startButton", "wait 2");
        p.CloseTip();
        return p;
    }

    /// <summary>Until a first battle, the main menu opens on its new-plane tip: closes it.</summary>
    void CloseTip()
    {
        if (UI_Main.instance.tipsNewWarlane.activeInHierarchy) Play("tap UI_Main/mainParentObj/tipsNewWarlane/tipsToCloseButton", "wait 1");
    }

    /// <summary>The top bar's back button, to the main menu, past its tip.</summary>
    public void Back()
    {
        Play("tap " + Items + "backParentGo/backBtn", "wait 2");
        CloseTip();
    }

    /// <summary>The prize button, the sign-in tab, today's prize taken.</summary>
    public void SignIn()
    {
        Play("tap UI_Main/mainParentObj/mainButton0", "wait 3", "tap " + Prize + "prizeStyleArray1", "wait 1",
            "tap " + Prize + "scrollView/dailySignParentObj/dailySignReciveUnit(Clone)", "wait 2");
    }

    /// <summary>Battle, mission 1, on to its weapon screen.</summary>
    public void ToUpgrade()
    {
        Play("tap UI_Main/mainParentObj/mainButton3", "wait 1.5",
            "tap " + Map + "1/mapSprite", "wait 1",
            "tap UI_Task2/taskParent/mission(Clone)/taskDescribeParentObj/taskDescribeNextButton", "wait 1.5");
    }

    /// <summary>Mission 1's battle loaded from the weapon screen, on its start screen.</summary>
    public void ToBattle()
    {
        ToUpgrade();
        Play("tap " + Slots + "battleBtn", "wait 3");
    }

    /// <summary>Level 1 played past its start screen, its first-time help closed.</summary>
    public static Player Fly(Action earned = null)
    {
        Player p = Menu(earned);
        p.ToBattle();
        p.TakeOff();
        return p;
    }

    /// <summary>The level's battle loaded straight from the start screen, as the menu loads it (its
    /// readers kept across the load), and played past its start screen and first-time help.</summary>
    public static Player StartLevel(int level, bool passedLevelOne)
    {
        Player p = Started(() => DocFileData.isPassLevelOne = passedLevelOne ? 1 : 0);
        GameObject readers = new GameObject("Readers", typeof(ArmamentPropertyCvsReader), typeof(OneItemCvsReader), typeof(WarplaneLoadCvsReader),
            typeof(TaskCvsReader), typeof(DailyTaskCvsReader), typeof(AccomplishmentCvsReader));
        UnityEngine.Object.DontDestroyOnLoad(readers);
        ArmamentPropertyCvsReader.instance.init();
        OneItemCvsReader.instance.init();
        WarplaneLoadCvsReader.instance.init();
        TaskCvsReader.instance.init();
        DailyTaskCvsReader.instance.init();
        AccomplishmentCvsReader.instance.init();
        GunshipGameData.level = level;
        Engine.LoadScene(2);
        p.Play("wait 2");
        p.TakeOff();
        return p;
    }

    /// <summary>The battle's start screen tapped with the device held as a player holds it (level
    /// flight, SO_Operate.TITL_UP_DOWN_MIDDLE), and the first-time help closed if it shows.</summary>
    public void TakeOff()
    {
        Play("tilt 0 -0.5", "tap UIRoot/Camera/UI_Start/startParentGo/startTouchStartBtn", "wait 2");
        if (UI_Pause.instance.helpObj.activeInHierarchy)
            Play(TapLine(UI_Pause.instance.helpCloseButton), "wait 0.5");
    }

    /// <summary>The plane brought down as enemy fire brings it, onto the end screen's death panel.</summary>
    public void ShotDown()
    {
        for (int i = 0; i < 20 && !GunshipGameData.isGameEnd; i++)
        {
            SO_Plane.instance.reduceHealth(Armament.TYPE.bullet, 500f, Vector3.forward);
            Play("wait 0.5");
        }
        Play("wait 3");
    }

    /// <summary>Flies at the squad, turns onto the enemy nearest the aim and holds the missiles until none is left.</summary>
    public void Fight()
    {
        Play("drag " + Pad + " 0 30 5");
        for (int i = 0; i < 60; i++)
        {
            Base_AI enemy = UnityEngine.Object.FindObjectsOfType<Base_AI>().Where(a => !a.isDied).OrderBy(a => Mathf.Abs(a.cameraView.x - 0.5f)).FirstOrDefault();
            if (enemy == null) break;
            float x = enemy.cameraView.x - 0.5f;
            Play(Mathf.Abs(x) < 0.1f ? "tilt 0 -0.5" : (x > 0 ? "tilt 0.2 -0.5" : "tilt -0.2 -0.5"));
            Play(Mathf.Abs(x) < 0.1f ? "drag " + Weapons + "1 0 0 1" : "wait 0.2");
        }
        Play("wait 4");
    }

    /// <summary>Types the lines; each tapped object was there to tap.</summary>
    public void Play(params string[] lines)
    {
        foreach (string line in lines) host.Execute(line);
        Assert.DoesNotContain("no active object", output.ToString());
    }

    /// <summary>Taps what the game refuses: the tip it shows then (null if none), once the tip has gone.</summary>
    public string Refused(string tap)
    {
        Play(tap);
        string tip = UI_OneItem.instance.easyTipsParentItemGo.activeInHierarchy ? UI_OneItem.instance.easyTipDesLab.text : null;
        Play("wait 2");
        return tip;
    }

    /// <summary>Taps the object a screen's field holds, wherever its panel puts it.</summary>
    public void Tap(GameObject go) { Play(TapLine(go), "wait 1"); }

    public static string TapLine(GameObject go) { return "tap " + Engine.PathOf(go.transform); }
}
