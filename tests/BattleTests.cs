// A level of the battle, scene 2, played through the game's own code on a fresh save.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts scene 2 through Player.StartLevel and drives it with Player.Play's text
/// commands ("wait", "tilt", "drag", "tap"). Each test ends by asserting that Engine.exceptions is
/// empty.
/// </summary>
public class BattleTests
{
    [Fact]
    public void LevelOneStartsThePlaneTurnsWithTiltAndShoots()
    {
        // The first level 1, the tutorial, past its help.
        Player p = Player.StartLevel(1, false);
        p.Play("wait 0.5");
        Assert.True(GunshipGameData.isGameStart);
        // Three Base_AI units at the start of level 1. The retry tests below check this same
        // count.
        Assert.Equal(3, Object.FindObjectsOfType<Base_AI>().Length);

        // Quaternion.Angle takes the absolute value of the dot product, so this check does not
        // depend on the sign of either rotation.
        Quaternion before = SO_Plane.instance.planeParent.transform.rotation;
        p.Play("tilt 0.3 0", "wait 1");
        Assert.True(Quaternion.Angle(before, SO_Plane.instance.planeParent.transform.rotation) > 10f);

        // Tilt is reset before the pad drag, so the move of over 5 units that follows is measured
        // with no tilt held.
        p.Play("tilt 0 0");
        Vector3 at = SO_Plane.instance.planeParent.transform.position;
        p.Play("drag " + Player.Pad + " 0 30 1");
        Assert.True(Vector3.Distance(at, SO_Plane.instance.planeParent.transform.position) > 5f);

        SO_Weapon gun = SO_Weapon.instance.soWeaponList[0];
        int clip = gun.nowCapcity;
        // Button 1 is tapped before button 0, and only gun 0's clip is checked. The Armament check
        // then needs at least one live Dejectile in the scene.
        p.Play("tap " + Player.Weapons + "1", "tap " + Player.Weapons + "0");
        Assert.True(gun.nowCapcity < clip);
        Assert.Contains(Object.FindObjectsOfType<Armament>(), a => a is Dejectile);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheCannonAloneKillsALockedUnit()
    {
        Player p = Player.StartLevel(1, true);
        p.Play("drag " + Player.Pad + " 0 30 5");
        // Turns until a unit is locked, then holds the cannon while it stays locked.
        for (int i = 0; i < 60 && Object.FindObjectsOfType<Base_AI>().All(a => !a.isDied); i++)
        {
            // Picks the unit whose cameraView.x is closest to 0.5. For example, units at 0.7 and
            // 0.45 give the one at 0.45 (distance 0.05 against 0.2).
            Base_AI enemy = Object.FindObjectsOfType<Base_AI>().OrderBy(a => Mathf.Abs(a.cameraView.x - 0.5f)).First();
            // When SO_Aim is not in, the sideways tilt follows the picked unit's side: 0.45 gives
            // "tilt -0.2 -0.5" and 0.7 gives "tilt 0.2 -0.5". When it is in, only the -0.5 part is
            // held.
            p.Play(SO_Aim.instance.isIn ? "tilt 0 -0.5" : enemy.cameraView.x > 0.5f ? "tilt 0.2 -0.5" : "tilt -0.2 -0.5");
            // Weapon 0 is dragged only while SO_Aim.isIn holds. Other rounds just wait 0.2 s, so
            // no other weapon takes part in the kill.
            p.Play(SO_Aim.instance.isIn ? "drag " + Player.Weapons + "0 0 0 1" : "wait 0.2");
        }
        Assert.Contains(Object.FindObjectsOfType<Base_AI>(), a => a.isDied);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void EnemyFireHurtsThePlaneWithinTheSquadsRange()
    {
        Player p = Player.StartLevel(1, true);
        p.Play("drag " + Player.Pad + " 0 30 5");
        // Polls for up to 90 one-second waits and ends at the first drop of nowHealth below
        // allHealth.
        for (int i = 0; i < 90 && WarplaneMine.instance.nowHealth == WarplaneMine.instance.allHealth; i++)
            p.Play("wait 1");
        Assert.True(WarplaneMine.instance.nowHealth < WarplaneMine.instance.allHealth);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ThePlaneShotDownFailsTheLevelAndARetryStartsWithTheLevelsSquadOnly()
    {
        Player p = Player.StartLevel(1, true);
        Assert.True(GunshipGameData.isGameStart);
        p.ShotDown();
        Assert.True(GunshipGameData.isGameEnd);
        // The death panel: a paid revive or the loss.
        Assert.Equal(UI_End.STATE.Plane_Die, UI_End.instance.myState);
        Assert.True(UI_End.instance.warplaneDiedParentObj.activeInHierarchy);
        p.Play("tap UIRoot/Camera/UI_End/warplaneDiedParentObj/exitBtn", "wait 3");
        // Without the energy a retry costs, it offers energy and the fail panel stays to choose again.
        int energy = DocFileData.enemyCount;
        // Only the energy is zeroed, and the item panel is closed by its close button. The fail
        // panel must then still be showing.
        DocFileData.enemyCount = 0;
        p.Play("tap UIRoot/Camera/UI_End/failParentObj/failRetry", "wait 1",
            "tap UI_OneItem/enemyItemParentGo/enemyParentAlphaAdaptor/enemyItemCloseBtn", "wait 1");
        Assert.True(UI_End.instance.failParentObj.activeInHierarchy);
        // Restoring the saved energy lets the second retry go through. The retry must bring back
        // exactly the three starting units, with none left over from the failed run.
        DocFileData.enemyCount = energy;
        p.Play("tap UIRoot/Camera/UI_End/failParentObj/failRetry", "wait 3");
        Assert.Equal(3, Object.FindObjectsOfType<Base_AI>().Length);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void LevelOneIsWonByShootingTheSquadDownAndTheEndScreenPaysTheCoins()
    {
        Player p = Player.StartLevel(1, false);
        p.Fight();
        Assert.Equal(1, GunshipGameData.gameCompleteTask);
        Assert.Equal(UI_End.STATE.Mission_Success, UI_End.instance.myState);
        Assert.True(UI_End.instance.successParentGo.activeInHierarchy);
        Assert.True(DocFileData.coinCount > 0);
        // The label must match coinCount turned into a string, so it has no separators or prefix.
        Assert.Equal(DocFileData.coinCount + "", UI_End.instance.successedAllPrizeCount.text);
        Assert.Equal(1, DocFileData.isPassLevelOne);
        // The coin check is repeated after DocFileData.init(), so the test fails if the pay does
        // not survive that call.
        DocFileData.init();
        Assert.True(DocFileData.coinCount > 0);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void RetryOnTheEndScreenReplaysTheLevelInTheScene()
    {
        Player p = Player.StartLevel(1, false);
        p.Fight();
        p.Play("tap UIRoot/Camera/UI_End/successParentGo/successRetryGo");
        Assert.False(GunshipGameData.isGameEnd);
        Assert.False(UI_End.instance.successParentGo.activeInHierarchy);
        Assert.Equal(3, Object.FindObjectsOfType<Base_AI>().Count(a => !a.isDied));
        // Uses Vector3 ==, which treats positions within 1e-5 of each other as equal, so the plane
        // must be back at startGo's position.
        Assert.Equal(SO_Scene.instance.startGo.transform.position, SO_Plane.instance.planeParent.transform.position);
        p.Play("wait 3");
        p.TakeOff();
        Assert.True(GunshipGameData.isGameStart);
        // After the retry and TakeOff, gameCompleteTask is back to 0 from the 1 the won fight
        // left.
        Assert.Equal(0, GunshipGameData.gameCompleteTask);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void NextOnTheEndScreenGoesBackToTheMenusLevelMap()
    {
        Player p = Player.StartLevel(1, false);
        p.Fight();
        int coins = DocFileData.coinCount;
        p.Play("tap UIRoot/Camera/UI_End/successParentGo/successNextGo", "wait 2");
        Assert.Equal(1, Application.loadedLevel);
        // After the load of scene 1, no SO_Controler may remain. The coin count must be the same
        // as it was on the end screen.
        Assert.Empty(Object.FindObjectsOfType<SO_Controler>());
        Assert.Equal("LEVEL", UI_OneItem.instance.describeStateLabel.text);
        Assert.Equal(coins, DocFileData.coinCount);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PauseFreezesTheBattleAndResumeGoesOn()
    {
        Player p = Player.StartLevel(1, true);
        p.Play("wait 2", "tap UIRoot/Camera/UI_Play/playParentGo/pauseBtn");
        Assert.True(GunshipGameData.isGamePause);
        Assert.False(UI_Play.instance.playParentGo.activeInHierarchy);
        Vector3[] at = Object.FindObjectsOfType<Base_AI>().Select(a => a.transform.position).ToArray();
        p.Play("wait 2");
        // xUnit compares these arrays element by element with Vector3.Equals, which compares exact
        // floats. Any drift at all during the pause fails this check.
        Assert.Equal(at, Object.FindObjectsOfType<Base_AI>().Select(a => a.transform.position).ToArray());
        p.Play("tap UIRoot/Camera/UI_Pause/pauseParentObj/resumeButton", "wait 2");
        Assert.False(GunshipGameData.isGamePause);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(UI_Play.instance.playParentGo.activeInHierarchy);
        // Uses the same exact comparison, so this passes if any unit moved at all after resume,
        // even by less than Vector3.kEpsilon.
        Assert.NotEqual(at, Object.FindObjectsOfType<Base_AI>().Select(a => a.transform.position).ToArray());
        Assert.Empty(Engine.exceptions);
    }
}
