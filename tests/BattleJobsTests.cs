// The battle's other jobs, scene 2, played from the start as a player reaches them: the loading
// and start screens, the HUD's refills, the pause panel's help and exit, the tutorial's hints, and
// the end screen's paid revive, stars, mission line, clock and reward video.
using UnityEngine;
using Xunit;

public class BattleJobsTests
{
    const string Play = "UIRoot/Camera/UI_Play/playParentGo/";
    const string Pause = "UIRoot/Camera/UI_Pause/pauseParentObj/";

    /// <summary>Level 1 flown past its first time (no tutorial), with what the player has earned.</summary>
    static Player Flown(System.Action earned = null)
    {
        return Player.Fly(() => { DocFileData.isPassLevelOne = 1; earned?.Invoke(); });
    }

    [Fact]
    public void TheBattleLoadsOntoItsStartScreenAndTheFirstLevelOpensOnItsHelp()
    {
        Player p = Player.Menu();
        p.ToUpgrade();
        p.Play("tap " + Player.Slots + "battleBtn");
        Assert.True(UI_Started.instance.loadingParentGo.activeInHierarchy);
        p.Play("wait 3");
        Assert.Equal(2, Application.loadedLevel);
        // The loading bar ran full; the start screen offers the balance choice (levels 1-3).
        Assert.True(UI_Start.instance.nowProgress >= 100);
        Assert.False(UI_Start.instance.backgroundGo.activeInHierarchy);
        Assert.True(UI_Start.instance.gravitySettingGo.activeInHierarchy);
        Assert.False(GunshipGameData.isGameStart);

        p.Play("tap UIRoot/Camera/UI_Start/startParentGo/startTouchStartBtn", "wait 2");
        Assert.False(UI_Start.instance.startParentGo.activeInHierarchy);
        // The first level 1 holds play on its help until it is closed.
        Assert.True(UI_Pause.instance.helpObj.activeInHierarchy);
        Assert.False(GunshipGameData.isGameStart);
        p.Tap(UI_Pause.instance.helpCloseButton);
        Assert.True(GunshipGameData.isGameStart);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheHUDsRefillsReloadTheWeaponsAndAreBoughtWithDiamonds()
    {
        Player p = Flown(() => { DocFileData.resumeWeaponCount = 1; DocFileData.diamondCount = 5; });
        SO_Weapon missile = SO_Weapon.instance.soWeaponList[1];
        int ammo = missile.allCapcity;
        p.Play("tap " + Play + "resumeWeaponBtn", "wait 1.5");
        Assert.Equal(0, DocFileData.resumeWeaponCount);
        // A refill adds a clip to the missiles' store.
        Assert.Equal(ammo + missile.weaponProperty.capacityCount, missile.allCapcity);
        // Full health: the health refill is kept.
        p.Play("tap " + Play + "resumeHealthBtn", "wait 1.5");
        Assert.Equal(3, DocFileData.resumeHealthCount);

        // None left: the refills' store opens over the paused battle, 5 diamonds a refill.
        p.Play("tap " + Play + "resumeWeaponBtn", "wait 0.5");
        Assert.True(UI_OneItem.instance.purchaseParentObj.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);
        p.Tap(UI_OneItem.instance.buyWeaponBtn);
        Assert.Equal(0, DocFileData.diamondCount);
        Assert.Equal(1, DocFileData.resumeWeaponCount);
        p.Tap(UI_OneItem.instance.buyWeaponBtn);
        Assert.Equal(1, DocFileData.resumeWeaponCount);
        p.Tap(UI_OneItem.instance.purchaseClostBtn);
        Assert.False(UI_OneItem.instance.purchaseParentObj.activeInHierarchy);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PauseShowsTheHelpAndExitGoesBackToTheLevelMapForTwoEnergy()
    {
        Player p = Flown();
        int energy = DocFileData.enemyCount;
        p.Play("tap " + Play + "pauseBtn", "wait 1", "tap " + Pause + "helpButton", "wait 1");
        Assert.True(UI_Pause.instance.helpObj.activeInHierarchy);
        p.Tap(UI_Pause.instance.helpCloseButton);
        Assert.False(UI_Pause.instance.helpObj.activeInHierarchy);
        Assert.True(GunshipGameData.isGamePause);
        p.Play("tap " + Pause + "exitButton", "wait 3");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(energy - GlobalDefineData.MIN_ENERGY_COUNT, DocFileData.enemyCount);
        Assert.Equal(UI_Task2.STATE.chooseCommonLevel, UI_Task2.instance.myState);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheTutorialsHintGoesByItselfAndHoldsThePauseWhileShown()
    {
        Player p = Player.Fly();
        Assert.True(SO_Teach.instance.teachParentGo.activeInHierarchy);
        p.Play("tap " + Play + "pauseBtn", "wait 0.5");
        Assert.False(GunshipGameData.isGamePause);
        p.Play("wait 3");
        Assert.False(SO_Teach.instance.teachParentGo.activeInHierarchy);
        p.Play("tap " + Play + "pauseBtn", "wait 0.5");
        Assert.True(GunshipGameData.isGamePause);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheDeathPanelsReviveIsPaidInDiamondsAndPlayGoesOn()
    {
        Player p = Flown(() => DocFileData.diamondCount = 15);
        p.ShotDown();
        Assert.True(UI_End.instance.warplaneDiedParentObj.activeInHierarchy);
        // The first revive costs 10 diamonds.
        p.Play("tap UIRoot/Camera/UI_End/warplaneDiedParentObj/buyBtn", "wait 2");
        Assert.Equal(5, DocFileData.diamondCount);
        Assert.Equal(WarplaneMine.instance.allHealth, WarplaneMine.instance.nowHealth);
        Assert.False(GunshipGameData.isGameEnd);
        Assert.False(UI_End.instance.warplaneDiedParentObj.activeInHierarchy);
        Assert.True(UI_Play.instance.playParentGo.activeInHierarchy);
        Assert.True(SO_Plane.instance.planeParent.activeInHierarchy);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheWonLevelsEndScreenShowsItsStarsAndTheRewardVideoDoublesThePay()
    {
        Player p = Flown();
        Assert.Contains(":0/3", UI_Task.instance.taskDesLabelArr[0].text);
        p.Fight();
        Assert.Contains(":3/3", UI_Task.instance.taskDesLabelArr[0].text);
        Assert.NotEqual("00:00", UI_Play.instance.calulatingTimeLabel.text);
        Assert.Equal(UI_End.STATE.Mission_Success, UI_End.instance.myState);
        // Level 1 done, with no revive, every enemy down: three stars, shown.
        Assert.Equal(0b111, DocFileData.levelStar[0]);
        Assert.All(UI_End.instance.starArr, s => Assert.True(s.activeInHierarchy));
        int pay = DocFileData.coinCount;
        p.Play("tap UIRoot/Camera/UI_End/successParentGo/VideoForDoubleCoinGo", "wait 2");
        Assert.Equal(2 * pay, DocFileData.coinCount);
        Assert.False(UI_End.instance.VideoForDoubleCoinGo.activeInHierarchy);
        Assert.Empty(Engine.exceptions);
    }
}
