// The start as the phone: its keys, the app's quitting, and the platform's clock on the game's time.
using System.IO;
using UnityEngine;
using Xunit;

public class PhoneTests
{
    [Fact]
    public void EnergyComesBackOverTheGamesTime()
    {
        // The game's time is run on by wait lines: energy stands at 58 after 589 seconds and at 59
        // by 609, so one unit comes back between them.
        Player p = Player.Menu(() => DocFileData.saveEnemy(-2, false));
        p.Play("wait 589");
        Assert.Equal(58, DocFileData.enemyCount);
        p.Play("wait 20");
        Assert.Equal(59, DocFileData.enemyCount);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OnlyThePhonesKeysArePressedAndTheBackKeyOnTheStartScreenEndsTheGame()
    {
        // A Host of its own writes to an output the test reads, for the phone's message about a
        // key it lacks.
        SaveDataTests.FreshSave();
        StringWriter output = new StringWriter();
        Host host = new Host(output);
        host.Start();
        Assert.True(host.Execute("wait 1"));
        Assert.True(host.Execute("key End"));
        Assert.Contains("the phone has no key End", output.ToString());
        // Escape on the start screen ends the game, which Execute reports as false.
        Assert.False(host.Execute("key Escape"));
        Assert.Empty(Engine.exceptions);
    }
}
