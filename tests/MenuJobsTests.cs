// The main menu's other jobs, scene 1, played from the start on a fresh save: the start screen's
// settings, the plane choice, the shop's and hangar's refusals, the level map, the prizes, the
// boss screen and the tutorial.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class MenuJobsTests
{
    const string Shop = "UI_Shop/shopParentGo/";

    [Fact]
    public void TheStartScreensSettingsCloseBackToTheStartScreen()
    {
        Player p = Player.Started();
        // The settings are opened from the start screen, so exitButton must leave the menu state
        // at start with the start screen still shown; the start button is then tapped to prove
        // that screen still works after the settings closed.
        p.Play("wait 1", "tap UI_Started/startParentGo/settingButton", "wait 1", "tap " + Setting + "gravityBtnArr1", "tap " + Setting + "exitButton", "wait 1");
        Assert.Equal(1, DocFileData.planeBanlanceLevel);
        Assert.Equal(UI_Main.STATE.start, UI_Main.instance.myState);
        Assert.True(UI_Started.instance.startParentGo.activeInHierarchy);
        p.Play("tap UI_Started/startParentGo/startButton", "wait 2");
        Assert.True(UI_Main.instance.mainParentObj.activeInHierarchy);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheMainMenuChoosesAmongTheOwnedPlanes()
    {
        // The earned action runs after the fresh save and is saved before the Host starts, so the
        // game starts owning planes 0 and 2 with plane 0 chosen, which is why beforeButton is
        // hidden.
        Player p = Player.Menu(() => { DocFileData.warplaneBuy[2] = 1; });
        Assert.False(UI_Main.instance.beforeButton.activeInHierarchy);
        p.Play("tap UI_Main/mainParentObj/afterButton", "wait 1");
        // Plane 1 is not owned: the choice goes on to plane 2, the last owned.
        Assert.Equal(2, DocFileData.choosePlaneIndex);
        Assert.True(UI_Main.instance.warplaneObj1[2].activeSelf);
        Assert.False(UI_Main.instance.warplaneObj1[0].activeSelf);
        // Plane 2 is the last owned plane, so afterButton hides; beforeButton then goes back to
        // plane 0, past the unowned plane 1 again.
        Assert.False(UI_Main.instance.afterButton.activeInHierarchy);
        p.Play("tap UI_Main/mainParentObj/beforeButton", "wait 1");
        Assert.Equal(0, DocFileData.choosePlaneIndex);
        // init reads the save again, so an index still at 0 shows the last choice was written back
        // to the save.
        DocFileData.init();
        Assert.Equal(0, DocFileData.choosePlaneIndex);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheShopRefusesAPlaneTooDearAndALockedOne()
    {
        // Level 5 passed: plane 1 (10000 coins) is open, plane 2 (level 10) still locked.
        Player p = Player.Menu(() => { DocFileData.levelPass = 6; DocFileData.coinCount = 9000; });
        // With levelPass at 6 and 9000 coins, both taps on buybtn are refused, each in its own
        // way.
        p.Play("tap UI_Main/mainParentObj/mainButton1", "wait 1.5",
            "tap " + Shop + "warplaneScrollViewObj/warplaneParentObj/plane1/backgroundGo", "wait 1", "tap " + Shop + "buybtn", "wait 1");
        Assert.False(DocFileData.checkThisWarplaneBuy(1));
        // Short of coins: the coin store opens.
        Assert.True(UI_OneItem.instance.purchaseItemParentGo.activeInHierarchy);

        // The coin store opened by the first refusal is not closed first; the locked plane's tap
        // still reaches the shop, and the coins stay at 9000 after both refusals.
        p.Play("tap " + Shop + "warplaneScrollViewObj/warplaneParentObj/plane2/backgroundGo", "wait 1", "tap " + Shop + "buybtn", "wait 1");
        Assert.False(DocFileData.checkThisWarplaneBuy(2));
        Assert.True(UI_Shop.instance.warplaneLockReason.gameObject.activeInHierarchy);
        Assert.Equal(9000, DocFileData.coinCount);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheHangarBuysAmmoUntilTheCoinsRunShort()
    {
        // The 150 coins cover one 100-coin refill, leaving 50, so the second refill falls short.
        Player p = Player.Menu(() => DocFileData.coinCount = 150);
        p.ToUpgrade();
        p.Play("tap " + Slots + "chooseWarplaneParentGo/scrollView/armamentTypeParentGo/slot(Clone)#1/armamentPicSpr", "wait 2");
        // Missile 1 (save index 17): a refill of its capacity for 100 coins.
        int clip = DocFileData.weaponTypeNowClip[17];
        int capacity = UI_Upgrade.instance.detailChooseArmamentProperty.capacityCount;
        // Tap finds the button's path from the screen's field, wherever the panel has put it.
        p.Tap(UI_Upgrade.instance.upgradeEnterInfoUnit.addClipButton);
        Assert.Equal(50, DocFileData.coinCount);
        Assert.Equal(clip + capacity, DocFileData.weaponTypeNowClip[17]);
        Assert.False(UI_OneItem.instance.purchaseItemParentGo.activeInHierarchy);

        // With 50 coins left, this tap changes neither coins nor clip, and it opens the coin store
        // instead.
        p.Tap(UI_Upgrade.instance.upgradeEnterInfoUnit.addClipButton);
        Assert.Equal(50, DocFileData.coinCount);
        Assert.Equal(clip + capacity, DocFileData.weaponTypeNowClip[17]);
        Assert.True(UI_OneItem.instance.purchaseItemParentGo.activeInHierarchy);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheLevelMapKeepsLockedLevelsShut()
    {
        Player p = Player.Menu();
        p.Play("tap UI_Main/mainParentObj/mainButton3", "wait 1.5");
        // Refused returns the tip the game shows, then waits for it to go, so NotNull means the
        // tap was answered with a tip; the map stays on level choice after both refusals.
        Assert.NotNull(p.Refused("tap " + Map + "5/mapSprite"));
        Assert.NotNull(p.Refused("tap " + Map + "boss2/mapSprite"));
        Assert.Equal(UI_Task2.STATE.chooseCommonLevel, UI_Task2.instance.myState);
        // Level 1 is open on a fresh save: its tap moves to the mission description and sets the
        // level to play.
        p.Play("tap " + Map + "1/mapSprite", "wait 1");
        Assert.Equal(UI_Task2.STATE.missionDestribe, UI_Task2.instance.myState);
        Assert.Equal(1, GunshipGameData.level);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ADoneDailyTaskAndAnAchievementArePaidOnce()
    {
        // "Chapters completed: 1" reached.
        Player p = Player.Menu(() => DocFileData.accomplishmentProgressData[0] = 1);
        // "Complete 3 missions" done today.
        DocFileData.dailyTaskProgress[1] = 3;
        // Tab 2 is the daily missions; row 1 is the task whose progress was set to 3 just before.
        p.Play("tap UI_Main/mainParentObj/mainButton0", "wait 1.5", "tap " + Prize + "prizeStyleArray2", "wait 1.5",
            "tap " + Prize + "scrollView/dailyMission(Clone)/row1/receive", "wait 2");
        // Coins go to 1000 here and to 2000 after the achievement, one payment per prize.
        Assert.Equal(1000, DocFileData.coinCount);
        Assert.Equal(1, DocFileData.dailyTaskReceive[1]);
        // The receive button is gone once paid, so the same task cannot be taken again.
        Assert.Null(Engine.FindPath(Prize + "scrollView/dailyMission(Clone)/row1/receive"));

        p.Play("tap " + Prize + "prizeStyleArray3", "wait 1.5", "tap " + Prize + "scrollView/achievement(Clone)/row0/receive", "wait 2");
        Assert.Equal(2000, DocFileData.coinCount);
        Assert.Equal(1, DocFileData.accomplishmentStage[0]);
        // The next stage, two chapters, is not reached yet.
        Assert.Null(Engine.FindPath(Prize + "scrollView/achievement(Clone)/row0/receive"));
        // Reading the save again keeps the 2000, so both payments were written back to the save.
        DocFileData.init();
        Assert.Equal(2000, DocFileData.coinCount);
        Assert.Empty(Engine.exceptions);
    }

    /// <summary>What the player holds, each store counted once.</summary>
    static int Held() => DocFileData.coinCount + DocFileData.diamondCount + DocFileData.enemyCount
        + DocFileData.resumeHealthCount + DocFileData.resumeWeaponCount + DocFileData.pieceTypeCount.Sum();

    [Fact]
    public void TheSlotMachineSpinsOnceADayAndPaysWhereItStops()
    {
        Player p = Player.Menu(() => DocFileData.enemyCount = 0);
        // Held sums every store, so the test needs no knowledge of which prize the slot stops on.
        int held = Held();
        p.Play("tap UI_Main/mainParentObj/mainButton0", "wait 3", "tap " + Prize + "prizeStyleArray4", "wait 1.5");
        Assert.Equal(1, DocFileData.isSlotHaveTime);
        // The eight-second wait lets the spin finish and pay before the checks.
        p.Play("tap " + Prize + "siteParentObj/Slot(Clone)/startButton", "wait 8");
        Assert.Equal(0, DocFileData.isSlotHaveTime);
        Assert.True(Held() > held);

        held = Held();
        // The refused second spin leaves every store as it was.
        Assert.NotNull(p.Refused("tap " + Prize + "siteParentObj/Slot(Clone)/startButton"));
        Assert.Equal(held, Held());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheBossScreenOpensBossesByStarsDifficultiesByTheMapAndPlaysWhileChancesLast()
    {
        // Chapter 1 done with 36 stars (boss 2 needs 34, boss 3 54), the first boss tile passed,
        // and today's three chances at boss 1 already played.
        Player p = Player.Menu(() =>
        {
            DocFileData.levelPass = 8;
            DocFileData.teachPassBattleUI = 1;
            DocFileData.BosslevelPass_xt = 2;
            // Twelve levels at 0b111, three stars each, give 12 × 3 = 36 stars: past boss 2's 34,
            // short of boss 3's 54.
            for (int i = 0; i < 12; i++) DocFileData.levelStar[i] = 0b111;
            // serverDay holds today's UTC day count since the Unix epoch (seconds over 86400), the
            // same day the test runs in.
            DocFileData.serverDay = (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400);
            // Boss 1 has no chances left; bosses 2 and 3 keep three each.
            DocFileData.bossChanLeftTimes = new[] { 0, 3, 3 };
        });
        const string Boss = "BossOfEnemyUI/bossParentGo/boss(Clone)/";
        // The daily task "Defeat a boss" leads to the boss screen.
        p.Play("tap UI_Main/mainParentObj/mainButton0", "wait 1.5", "tap " + Prize + "prizeStyleArray2", "wait 1.5",
            "tap " + Prize + "scrollView/dailyMission(Clone)/row2/takeOnce", "wait 1.5");
        // The label shows 36 of 54 stars, so boss 3 carries a lock and boss 2 has none.
        Assert.Contains("bossTypeLabel2: [FFFF00]36[-]/54", Host.Screen());
        Assert.True(Engine.FindPath(Boss + "bossTypeParent/bossTypeLock2") != null);
        Assert.Null(Engine.FindPath(Boss + "bossTypeParent/bossTypeLock1"));

        // Boss 3 is refused before any difficulty panel appears.
        Assert.NotNull(p.Refused("tap " + Boss + "bossTypeParent/bossType2"));
        Assert.Null(Engine.FindPath(Boss + "bossDiffParent"));
        p.Play("tap " + Boss + "bossTypeParent/bossType0", "wait 1");
        // Boss 1 opens, but its first difficulty is refused with no chances left, and the screen
        // stays in the boss state.
        Assert.NotNull(p.Refused("tap " + Boss + "bossDiffParent/bossDiff0"));
        Assert.Equal(UI_Main.STATE.boss, UI_Main.instance.myState);

        // The top bar's back button leaves boss 1's difficulties for the boss list.
        p.Play("tap " + Items + "backParentGo/backBtn", "wait 1",
            "tap " + Boss + "bossTypeParent/bossType1", "wait 1");
        // Boss 2's second difficulty opens with its map tile, not passed yet.
        Assert.NotNull(p.Refused("tap " + Boss + "bossDiffParent/bossDiff1"));
        // Boss 2's first difficulty still has chances, so it opens its mission description with
        // level 109 set.
        p.Play("tap " + Boss + "bossDiffParent/bossDiff0", "wait 1.5");
        Assert.Equal(109, GunshipGameData.level);
        Assert.Equal(UI_Task2.STATE.missionDestribe, UI_Task2.instance.myState);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheMenuTutorialPointsTheWayToTheFirstBattle()
    {
        // On a fresh save the teach label walks the player from BATTLE through level 1's mission
        // to the battle button, one hint per tap.
        Player p = Player.Menu();
        UILabel hint = UI_Teach.instance.teachLabel;
        Assert.Equal("Tap BATTLE to choose a mission.", hint.text);
        p.Play("tap UI_Main/mainParentObj/mainButton3", "wait 1.5");
        Assert.Equal("Tap level 1 to see its mission.", hint.text);
        p.Play("tap " + Map + "1/mapSprite", "wait 1");
        Assert.Equal("Tap here to get ready for the mission.", hint.text);
        p.Play("tap UI_Task2/taskParent/mission(Clone)/taskDescribeParentObj/taskDescribeNextButton", "wait 1.5");
        Assert.Equal("Tap here to start the battle.", hint.text);
        // The teach panel is still shown at the last hint, before the battle starts.
        Assert.True(UI_Teach.instance.teachParentGo.activeInHierarchy);
        Assert.Empty(Engine.exceptions);
    }
}
