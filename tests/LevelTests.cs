// Levels past the first, played through the game's own code as the start plays them.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>Level 8 (the second page: a ship, planes, a building and the level's own stage
    /// objects, its ship shot down) and a boss of the boss screen's third band.</summary>
    [Theory]
    [InlineData(8)]
    [InlineData(122)]
    public void ALaterLevelAndABossLevelStartAndSpawnTheirSquads(int level)
    {
        Player p = Player.StartLevel(level, true);
        p.Play("wait 6");
        Assert.True(GunshipGameData.isGameStart);
        Assert.True(UI_Play.instance.playParentGo.activeInHierarchy);
        Assert.Equal(GroupCvsReader.instance.grounpList.Count, Hostile_AI.instance.grounpAIList.Count);
        Assert.All(Hostile_AI.instance.grounpAIList, g => Assert.True(g.isBlush));
        Assert.Equal(GroupCvsReader.instance.grounpList.Sum(g => g.memberList.Count),
            Object.FindObjectsOfType<Base_AI>().Count(a => a.gameObject.activeInHierarchy && !a.isDied));
        if (level == 8)
        {
            Assert.Equal(2, SO_Scene.instance.stageAIList.Count);
            // The ship launches its plane, which is then left far out of range: its wait keeps
            // it flying.
            Ship_AI ship = Object.FindObjectsOfType<Ship_AI>().Single();
            ship.grounp_AI.dispathWarplane(1);
            Group_AI launched = Hostile_AI.instance.grounpAIList.Last();
            launched.coreAI.transform.position = SO_Plane.instance.planeSelf.transform.position + new Vector3(0, 0, 2000);
            Vector3 left = launched.coreAI.transform.position;
            p.Play("wait 3");
            Assert.Equal(Base_AI.DISTANCE_STATE.wait, launched.coreAI.distanceState);
            Assert.NotEqual(left, launched.coreAI.transform.position);
            // Between its attack and prepare ranges it keeps chasing too.
            Group_AI.GROUNP_FIGHT fight = launched.myGroupFight;
            launched.coreAI.transform.position = launched.coreAI.shotAimObj.transform.position
                + new Vector3(0, 0, (fight.attackDistance + fight.prepareDistance) / 2);
            left = launched.coreAI.transform.position;
            p.Play("wait 1");
            Assert.Equal(Base_AI.DISTANCE_STATE.prepare, launched.coreAI.distanceState);
            Assert.NotEqual(left, launched.coreAI.transform.position);
            // The ship hit as the player's shells hit it: it sinks and its kill counts.
            ship.explosion(ship.allHealth, true);
            p.Play("wait 8");
            Assert.Contains(":1/3", UI_Task.instance.taskDesLabelArr[0].text);
        }
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ATimedLevelFailsWhenItsClockRunsOut()
    {
        // Level 4 gives 60 seconds to reach its two places; the plane stays where it starts.
        Player p = Player.StartLevel(4, true);
        p.Play("wait 58");
        Assert.Equal(0, GunshipGameData.gameCompleteTask);
        p.Play("wait 8");
        Assert.Equal(-1, GunshipGameData.gameCompleteTask);
        Assert.True(UI_End.instance.failParentObj.activeInHierarchy);
        Assert.Empty(Engine.exceptions);
    }
}
