// The save data (DocFileData) and the table readers, through the game's own code, each test on a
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

    /// <summary>GunshipGameData's statics as a run of the game starts, before any test plays.</summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void RememberFirstRun()
    {
        firstRun = new Dictionary<FieldInfo, object>();
        foreach (FieldInfo f in typeof(GunshipGameData).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            if (!f.IsLiteral && !f.IsInitOnly) firstRun[f] = f.GetValue(null);
    }

    /// <summary>Points GAME_DATA_DIR at a new empty folder and loads the save data from it.</summary>
    public static void FreshSave()
    {
        // A new run of the game: the battle's flags (where to go back to, game state) start over.
        foreach (KeyValuePair<FieldInfo, object> field in firstRun) field.Key.SetValue(null, field.Value);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
        DocFileData.init();
    }

    [Fact]
    public void CoinsSavedAreLoadedAgainByInit()
    {
        FreshSave();
        Assert.Equal(0, DocFileData.coinCount);
        Assert.True(DocFileData.checkThisWarplaneBuy(0));
        DocFileData.saveCoin(250);
        DocFileData.coinCount = 7;
        DocFileData.init();
        Assert.Equal(250, DocFileData.coinCount);
    }

    [Fact]
    public void StarMaskCountsItsBitsAndBossLevelsNeedAChance()
    {
        FreshSave();
        DocFileData.setLevelStar(4, 0);
        DocFileData.setLevelStar(4, 2);
        DocFileData.init();
        Assert.Equal(0b101, DocFileData.levelStar[4]);
        Assert.Equal(2, DocFileData.getLevelStarCount(4));
        Assert.Equal(2, DocFileData.getAllStarCount());

        Assert.False(DocFileData.checkIsBossLevel(42));
        Assert.True(DocFileData.checkIsBossLevel(101));
        Assert.False(DocFileData.checkThisBossLevelCanPlay(109));
        DocFileData.resetBoss(PlatformCenter.getNowPhoneDay());
        for (int i = 0; i < DocFileData.BOSS_CHANCE_COUNT; i++)
        {
            Assert.True(DocFileData.checkThisBossLevelCanPlay(109));
            DocFileData.setBossData(112);
        }
        Assert.False(DocFileData.checkThisBossLevelCanPlay(109));
        Assert.True(DocFileData.checkThisBossLevelCanPlay(101));
    }

    [Fact]
    public void ReadersFillTheirRowsFromTheirTables()
    {
        Engine.Reset();
        FreshSave();
        GameObject go = new GameObject("readers");
        OneItemCvsReader items = go.AddComponent<OneItemCvsReader>();
        DailyTaskCvsReader daily = go.AddComponent<DailyTaskCvsReader>();
        MonthClockCvsReader month = go.AddComponent<MonthClockCvsReader>();
        SO_SlotCvsReader slot = go.AddComponent<SO_SlotCvsReader>();
        BossOfEnemyCvsReader boss = go.AddComponent<BossOfEnemyCvsReader>();
        AI_StyleCvsReader style = go.AddComponent<AI_StyleCvsReader>();
        GroupCvsReader group = go.AddComponent<GroupCvsReader>();
        AI_ContainerCreatorCvsReader creator = go.AddComponent<AI_ContainerCreatorCvsReader>();
        items.init(); daily.init(); month.init(); slot.init(); boss.init(); style.init();
        GunshipGameData.level = 1;
        group.init();
        creator.init();

        Assert.Equal(19, items.itemList.Count);
        Assert.Equal(OneItemCvsReader.ItemType.PIECE, items.getItemProperty(8).myItemType);
        Assert.Equal(OneItemCvsReader.ItemType.DIAMOND, items.getItemProperty((int)GlobalDefineData.Prize_TYPE.DIAMOND).myItemType);
        Assert.Equal(DailyTaskCvsReader.Task_TYPE.LEVEL_UP_WEAPON, daily.dailyTaskList[3].type);
        Assert.Equal(31, month.signList.Count);
        Assert.Equal(8, slot.slotList.Count);
        // The first commit's readers read their tables once a run, into a static list for the
        // enemy types (bosses appended): the first boss's model comes from Table/boss.
        Assert.Equal("tank3", style.getModelName("50"));
        Assert.Equal("tank0|tank0|person0", group.getGrounpAIMessage());
        Assert.Equal("0:3|1:0|2:0|3:0", group.getGrounpTypeMessage());
        Assert.Equal(2, creator.AiCreateList.tankListCount[0]);
    }
}
