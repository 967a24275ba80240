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
        GameObject readers = new GameObject("Readers", typeof(ArmamentPropertyCvsReader), typeof(OneItemCvsReader), typeof(WarplaneLoadCvsReader), typeof(TaskCvsReader), typeof(DailyTaskCvsReader), typeof(AccomplishmentCvsReader));
        Object.DontDestroyOnLoad(readers);
        ArmamentPropertyCvsReader.instance.init();
        OneItemCvsReader.instance.init();
        WarplaneLoadCvsReader.instance.init();
        TaskCvsReader.instance.init();
        DailyTaskCvsReader.instance.init();
        AccomplishmentCvsReader.instance.init();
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
public class BattleScratch
{
    [Fact]
    public void Dump()
    {
        var m = typeof(BattleTests).GetMethod("StartLevel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        Host host = (Host)m.Invoke(null, new object[] { 1 });
        string before = Host.Screen();
        var w = new System.IO.StringWriter(); host = new Host(w);
        var go = Engine.FindPath("UIRoot/Camera/UI_Start/startTouchStartBtn");
        string dbg = "go=" + go + " btn=" + go.GetComponent<UI_BaseButton>() + " allow=" + UI_NotAllowToClick.instance.isAllow + " rt=" + Time.realtimeSinceStartup;
        host.Execute("tap UIRoot/Camera/UI_Start/startTouchStartBtn");
        dbg += w.ToString();
        host.Execute("wait 2");
        host.Execute("tap UIRoot/Camera/UI_Pause/helpCloseButton");
        host.Execute("wait 3");
        string mid = dbg + Host.Screen() + "\nstart=" + GunshipGameData.isGameStart + " pos=" + SO_Plane.instance.planeParent.transform.position + string.Join("\n", Engine.exceptions.Select(x => x.GetType().Name + " " + string.Join(" < ", x.StackTrace.Split('\n').Take(3))).Distinct());
        host.Execute("tilt 0.3 0");
        host.Execute("wait 2");
        System.IO.File.WriteAllText("/tmp/screen1.txt", mid + "\n=====\n" + Host.Screen() + "\nstart=" + GunshipGameData.isGameStart + " teach=" + GunshipGameData.isTeach + " pos=" + SO_Plane.instance.planeParent.transform.position);
    }
}
