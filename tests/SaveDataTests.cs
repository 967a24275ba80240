// The save data (DocFileData) across runs of the start, and a table reader's rule, each test on a
// fresh save folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SaveDataTests
{
    static Dictionary<FieldInfo, object> firstRun;

    /// <summary>The game's statics as a run of the game starts, before any test plays (a list or
    /// table then empty is emptied again; the few filled ones are left alone).</summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void RememberFirstRun()
    {
        firstRun = new Dictionary<FieldInfo, object>();
        foreach (Type type in typeof(DocFileData).Assembly.GetTypes())
            if (!type.ContainsGenericParameters)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !(f.GetValue(null) is System.Collections.ICollection c && c.Count > 0)) firstRun[f] = f.GetValue(null);
    }

    /// <summary>A new run of the game: every static of the game (the save data in memory, the
    /// battle's flags, the tables read once a run, the singletons) starts over.</summary>
    internal static void NewRun()
    {
        foreach (KeyValuePair<FieldInfo, object> field in firstRun)
        {
            if (field.Value is System.Collections.IList list && !list.IsFixedSize) list.Clear();
            else if (field.Value is System.Collections.IDictionary table) table.Clear();
            else if (!field.Key.IsInitOnly) field.Key.SetValue(null, field.Value);
        }
    }

    /// <summary>Points GAME_DATA_DIR at a new empty folder and loads the save data from it; the chances start over.</summary>
    internal static void FreshSave()
    {
        NewRun();
        // The same chances in every run of a test.
        UnityEngine.Random.InitState(1);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
        DocFileData.init();
    }

    [Fact]
    public void WhatARunEarnedIsThereWhenTheStartRunsAgain()
    {
        Player p = Player.Menu();
        p.SignIn();
        int coins = DocFileData.coinCount;
        Assert.True(coins > 0);

        p.Restart();
        p.Play("wait 1", "tap UI_Started/startParentGo/startButton", "wait 2");
        Assert.Equal(coins, DocFileData.coinCount);
        Assert.Equal(coins + "", UI_OneItem.instance.coinLab.text);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheEnemyTypesTakeTheBossesFromTheirOwnTable()
    {
        Engine.Reset();
        FreshSave();
        GameObject readers = new GameObject("readers");
        readers.AddComponent<BossOfEnemyCvsReader>().init();
        AI_StyleCvsReader style = readers.AddComponent<AI_StyleCvsReader>();
        style.init();
        // Table/Type_adjust's rows, then Table/boss's appended; an unknown type flies as a person.
        Assert.Equal("tank3", style.getModelName("50"));
        Assert.Equal("person0", style.getModelName("9999"));
    }
}
