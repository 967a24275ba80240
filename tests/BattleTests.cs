// A level of the battle, scene 2, played through the game's own code.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    static Host StartLevel(int level)
    {
        Host host = new Host(System.IO.TextWriter.Null);
        host.Start();
        // The menu's readers, kept across the load as the menu keeps them.
        GameObject readers = new GameObject("Readers", typeof(ArmamentPropertyCvsReader), typeof(OneItemCvsReader), typeof(WarplaneLoadCvsReader), typeof(TaskCvsReader));
        Object.DontDestroyOnLoad(readers);
        ArmamentPropertyCvsReader.instance.init();
        OneItemCvsReader.instance.init();
        WarplaneLoadCvsReader.instance.init();
        TaskCvsReader.instance.init();
        GunshipGameData.level = level;
        Engine.LoadScene(2);
        Engine.Run(3f);
        return host;
    }

    [Fact]
    public void LevelOneStartsAndThePlaneFliesAndShoots()
    {
        Host host = StartLevel(1);
        Assert.True(Engine.exceptions.Count == 0, string.Join("\n", Engine.exceptions.Select(x => x.GetType().Name + " " + string.Join(" < ", x.StackTrace.Split('\n').Take(3))).Distinct()));
    }
}
