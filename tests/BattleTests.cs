// A level of the battle, scene 2, played through the game's own code on a fresh save.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    /// <summary>The menu's readers kept across the load as the menu keeps them, then level's battle loaded.</summary>
    internal static Host StartLevel(int level, bool passedLevelOne)
    {
        SaveDataTests.FreshSave();
        Host host = new Host(System.IO.TextWriter.Null);
        host.Start();
        DocFileData.isPassLevelOne = passedLevelOne ? 1 : 0;
        GameObject readers = new GameObject("Readers", typeof(ArmamentPropertyCvsReader), typeof(OneItemCvsReader), typeof(WarplaneLoadCvsReader),
            typeof(TaskCvsReader), typeof(DailyTaskCvsReader), typeof(AccomplishmentCvsReader));
        Object.DontDestroyOnLoad(readers);
        ArmamentPropertyCvsReader.instance.init();
        OneItemCvsReader.instance.init();
        WarplaneLoadCvsReader.instance.init();
        TaskCvsReader.instance.init();
        DailyTaskCvsReader.instance.init();
        AccomplishmentCvsReader.instance.init();
        GunshipGameData.level = level;
        Engine.LoadScene(2);
        Engine.Run(2f);
        // The device held as a player holds it: level flight (SO_Operate.TITL_UP_DOWN_MIDDLE).
        host.Execute("tilt 0 -0.5");
        host.Execute("tap UIRoot/Camera/UI_Start/startParentGo/startTouchStartBtn");
        return host;
    }

    [Fact]
    public void LevelOneStartsThePlaneTurnsWithTiltAndShoots()
    {
        // The first level 1 is the tutorial: its help panel pauses play until it is closed.
        Host host = StartLevel(1, false);
        host.Execute("wait 2");
        host.Execute("tap UIRoot/Camera/UI_Pause/pauseParentObj/helpObj/helpCloseButton");
        host.Execute("wait 1");
        Assert.True(GunshipGameData.isGameStart);
        Assert.Equal(3, Object.FindObjectsOfType<Base_AI>().Length);

        Quaternion before = SO_Plane.instance.planeParent.transform.rotation;
        host.Execute("tilt 0.3 0");
        host.Execute("wait 1");
        Assert.True(Quaternion.Angle(before, SO_Plane.instance.planeParent.transform.rotation) > 10f);

        host.Execute("tilt 0 0");
        Vector3 at = SO_Plane.instance.planeParent.transform.position;
        host.Execute("drag SO_Controler/uiPlaneMove/moveButton 0 30 1");
        Assert.True(Vector3.Distance(at, SO_Plane.instance.planeParent.transform.position) > 5f);

        SO_Weapon gun = SO_Weapon.instance.soWeaponList[0];
        int clip = gun.nowCapcity;
        host.Execute("tap UIRoot/Camera/UI_WeaponShoot/weaponShootParentGo1");
        host.Execute("tap UIRoot/Camera/UI_WeaponShoot/weaponShootParentGo0");
        Assert.True(gun.nowCapcity < clip);
        Assert.Contains(Object.FindObjectsOfType<Armament>(), a => a is Dejectile);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheCannonAloneKillsALockedUnit()
    {
        Host host = StartLevel(1, true);
        host.Execute("wait 1");
        host.Execute("drag SO_Controler/uiPlaneMove/moveButton 0 30 5");
        // Turns until a unit is locked, then holds the cannon while it stays locked.
        for (int i = 0; i < 60 && Object.FindObjectsOfType<Base_AI>().All(a => !a.isDied); i++)
        {
            Base_AI enemy = Object.FindObjectsOfType<Base_AI>().OrderBy(a => Mathf.Abs(a.cameraView.x - 0.5f)).First();
            host.Execute(SO_Aim.instance.isIn ? "tilt 0 -0.5" : enemy.cameraView.x > 0.5f ? "tilt 0.2 -0.5" : "tilt -0.2 -0.5");
            host.Execute(SO_Aim.instance.isIn ? "drag UIRoot/Camera/UI_WeaponShoot/weaponShootParentGo0 0 0 1" : "wait 0.2");
        }
        Assert.Contains(Object.FindObjectsOfType<Base_AI>(), a => a.isDied);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void EnemyFireHurtsThePlaneWithinTheSquadsRange()
    {
        Host host = StartLevel(1, true);
        host.Execute("wait 1");
        host.Execute("drag SO_Controler/uiPlaneMove/moveButton 0 30 5");
        for (int i = 0; i < 90 && WarplaneMine.instance.nowHealth == WarplaneMine.instance.allHealth; i++)
            host.Execute("wait 1");
        Assert.True(WarplaneMine.instance.nowHealth < WarplaneMine.instance.allHealth);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ThePlaneShotDownFailsTheLevelAndARetryStartsWithTheLevelsSquadOnly()
    {
        Host host = StartLevel(1, true);
        host.Execute("wait 1");
        Assert.True(GunshipGameData.isGameStart);
        for (int i = 0; i < 20 && !GunshipGameData.isGameEnd; i++)
        {
            SO_Plane.instance.reduceHealth(Armament.TYPE.bullet, 500f, Vector3.forward);
            host.Execute("wait 0.5");
        }
        host.Execute("wait 3");
        Assert.True(GunshipGameData.isGameEnd);
        // The death panel: a paid revive or the loss.
        Assert.Equal(UI_End.STATE.Plane_Die, UI_End.instance.myState);
        Assert.True(UI_End.instance.warplaneDiedParentObj.activeInHierarchy);
        host.Execute("tap UIRoot/Camera/UI_End/warplaneDiedParentObj/exitBtn");
        host.Execute("wait 3");
        host.Execute("tap UIRoot/Camera/UI_End/failParentObj/failRetry");
        host.Execute("wait 3");
        Assert.Equal(3, Object.FindObjectsOfType<Base_AI>().Length);
        Assert.Empty(Engine.exceptions);
    }

    /// <summary>Flies at the squad, turns onto the enemy nearest the aim and holds the missiles until none is left.</summary>
    static void FightLevelOne(Host host)
    {
        host.Execute("drag SO_Controler/uiPlaneMove/moveButton 0 30 5");
        for (int i = 0; i < 60; i++)
        {
            Base_AI enemy = Object.FindObjectsOfType<Base_AI>().Where(a => !a.isDied).OrderBy(a => Mathf.Abs(a.cameraView.x - 0.5f)).FirstOrDefault();
            if (enemy == null) break;
            float x = enemy.cameraView.x - 0.5f;
            host.Execute(Mathf.Abs(x) < 0.1f ? "tilt 0 -0.5" : (x > 0 ? "tilt 0.2 -0.5" : "tilt -0.2 -0.5"));
            host.Execute(Mathf.Abs(x) < 0.1f ? "drag UIRoot/Camera/UI_WeaponShoot/weaponShootParentGo" + (i % 2 == 0 ? 1 : 3) + " 0 0 1" : "wait 0.2");
        }
        host.Execute("wait 4");
    }

    [Fact]
    public void LevelOneIsWonByShootingTheSquadDownAndTheEndScreenPaysTheCoins()
    {
        Host host = StartLevel(1, false);
        host.Execute("wait 2");
        host.Execute("tap UIRoot/Camera/UI_Pause/pauseParentObj/helpObj/helpCloseButton");
        FightLevelOne(host);
        Assert.Equal(1, GunshipGameData.gameCompleteTask);
        Assert.Equal(UI_End.STATE.Mission_Success, UI_End.instance.myState);
        Assert.True(UI_End.instance.successParentGo.activeInHierarchy);
        Assert.True(DocFileData.coinCount > 0);
        Assert.Equal(DocFileData.coinCount + "", UI_End.instance.successedAllPrizeCount.text);
        Assert.Equal(1, DocFileData.isPassLevelOne);
        DocFileData.init();
        Assert.True(DocFileData.coinCount > 0);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void RetryOnTheEndScreenReplaysTheLevelInTheScene()
    {
        Host host = StartLevel(1, false);
        host.Execute("wait 2");
        host.Execute("tap UIRoot/Camera/UI_Pause/pauseParentObj/helpObj/helpCloseButton");
        FightLevelOne(host);
        host.Execute("tap UIRoot/Camera/UI_End/successParentGo/successRetryGo");
        Assert.False(GunshipGameData.isGameEnd);
        Assert.False(UI_End.instance.successParentGo.activeInHierarchy);
        Assert.Equal(3, Object.FindObjectsOfType<Base_AI>().Count(a => !a.isDied));
        Assert.Equal(SO_Scene.instance.startGo.transform.position, SO_Plane.instance.planeParent.transform.position);
        host.Execute("wait 3");
        host.Execute("tap UIRoot/Camera/UI_Start/startParentGo/startTouchStartBtn");
        host.Execute("wait 2");
        host.Execute("tap UIRoot/Camera/UI_Pause/pauseParentObj/helpObj/helpCloseButton");
        Assert.True(GunshipGameData.isGameStart);
        Assert.Equal(0, GunshipGameData.gameCompleteTask);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void NextOnTheEndScreenGoesBackToTheMenusLevelMap()
    {
        Host host = StartLevel(1, false);
        host.Execute("wait 2");
        host.Execute("tap UIRoot/Camera/UI_Pause/pauseParentObj/helpObj/helpCloseButton");
        FightLevelOne(host);
        int coins = DocFileData.coinCount;
        host.Execute("tap UIRoot/Camera/UI_End/successParentGo/successNextGo");
        host.Execute("wait 2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Empty(Object.FindObjectsOfType<SO_Controler>());
        Assert.Equal("LEVEL", UI_OneItem.instance.describeStateLabel.text);
        Assert.Equal(coins, DocFileData.coinCount);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PauseFreezesTheBattleAndResumeGoesOn()
    {
        Host host = StartLevel(1, true);
        host.Execute("wait 4");
        host.Execute("tap UIRoot/Camera/UI_Play/playParentGo/pauseBtn");
        Assert.True(GunshipGameData.isGamePause);
        Assert.False(UI_Play.instance.playParentGo.activeInHierarchy);
        Vector3[] at = Object.FindObjectsOfType<Base_AI>().Select(a => a.transform.position).ToArray();
        host.Execute("wait 2");
        Assert.Equal(at, Object.FindObjectsOfType<Base_AI>().Select(a => a.transform.position).ToArray());
        host.Execute("tap UIRoot/Camera/UI_Pause/pauseParentObj/resumeButton");
        host.Execute("wait 2");
        Assert.False(GunshipGameData.isGamePause);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(UI_Play.instance.playParentGo.activeInHierarchy);
        Assert.NotEqual(at, Object.FindObjectsOfType<Base_AI>().Select(a => a.transform.position).ToArray());
        Assert.Empty(Engine.exceptions);
    }
}
