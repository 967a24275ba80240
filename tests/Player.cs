// A player at the start: a fresh save, the start's Host, typed lines, the paths they tap.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Player
{
    public readonly StringWriter output = new StringWriter();
    public Host host;

    /// <summary>The menu on a fresh save (with what the player has earned), past the start screen.</summary>
    public static Player Menu(Action earned = null)
    {
        SaveDataTests.FreshSave();
        if (earned != null) { earned(); DocFileData.save(); }
        Player p = new Player();
        p.host = new Host(p.output);
        p.host.Start();
        p.Play("wait 1", "tap UI_Started/startParentGo/startButton", "wait 2");
        // Until a first battle, the main menu opens on its tip.
        if (UI_Main.instance.tipsNewWarlane.activeInHierarchy) p.Play("tap UI_Main/mainParentObj/tipsNewWarlane/tipsToCloseButton", "wait 1");
        return p;
    }

    /// <summary>Battle, mission 1, on to its weapon screen.</summary>
    public void ToUpgrade()
    {
        Play("tap UI_Main/mainParentObj/mainButton3", "wait 1.5",
            "tap UI_Task2/taskParent/mission(Clone)/taskChooseParentObj/chooseLevelParentObj/1/mapSprite", "wait 1",
            "tap UI_Task2/taskParent/mission(Clone)/taskDescribeParentObj/taskDescribeNextButton", "wait 1.5");
    }

    /// <summary>Mission 1's battle loaded from the weapon screen, on its start screen.</summary>
    public void ToBattle()
    {
        ToUpgrade();
        Play("tap UI_Upgrade/upgradeChooseArmamentTypeUnitParentGo/weaponType(Clone)/battleBtn", "wait 3");
    }

    /// <summary>Level 1 played past its start screen, its first-time help closed.</summary>
    public static Player Fly(Action earned = null)
    {
        Player p = Menu(earned);
        p.ToBattle();
        // The device held as a player holds it: level flight.
        p.Play("tilt 0 -0.5", "tap UIRoot/Camera/UI_Start/startParentGo/startTouchStartBtn", "wait 2");
        if (UI_Pause.instance.helpObj.activeInHierarchy)
            p.Play("tap UIRoot/Camera/UI_Pause/pauseParentObj/helpObj/helpCloseButton", "wait 0.5");
        return p;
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
    public void Tap(Component c) { Tap(c.gameObject); }

    public void Tap(GameObject go) { Play("tap " + Engine.PathOf(go.transform), "wait 1"); }
}
