// The readers and the purchase path that wait for Armament, SO_Task and UI_OneItem to compile.
using UnityEngine;
using Xunit;

public class ArmamentTablesTests
{
    [Fact]
    public void ArmamentPlaneAndTaskReadersFillTheirRowsFromTheirTables()
    {
        Engine.Reset();
        SaveDataTests.FreshSave();
        GameObject go = new GameObject("readers");
        ArmamentPropertyCvsReader armament = go.AddComponent<ArmamentPropertyCvsReader>();
        WarplaneLoadCvsReader planes = go.AddComponent<WarplaneLoadCvsReader>();
        TaskCvsReader tasks = go.AddComponent<TaskCvsReader>();
        armament.init(); planes.init(); tasks.init();

        Assert.Equal(44, armament.armamentList.Count);
        Assert.Equal(Armament.TYPE.targetMissile, armament.getWeaponProperty(404).type);
        Assert.Equal(-1, armament.getWeaponProperty(101).level);
        Assert.Equal(8, planes.planeDesList.Count);
        Assert.True(planes.planeDesList[0].isHavePlane);
        Assert.Equal("404", planes.planeDesList[2].planeLoad[3][0]);
        Assert.Equal(armament.getWeaponProperty(1).damageOrign, planes.planeDesList[0].planeHealth);
        Assert.Equal(66, tasks.levelList.Count);
        Assert.Equal(SO_Task.TASK_TYPE.DIE_ALL_NUMBER, tasks.levelList[0].task[0].taskType);
    }

    [Fact]
    public void ABillingRequestLeavesTheCoinsAsTheyWere()
    {
        Engine.Reset();
        SaveDataTests.FreshSave();
        DocFileData.saveCoin(100);
        Afford afford = new GameObject("Afford").AddComponent<Afford>();
        afford.init();
        afford.affordStart(0, null);
        Engine.Run(1f);
        DocFileData.init();
        Assert.Equal(100, DocFileData.coinCount);
    }
}
