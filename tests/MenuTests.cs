// The main menu's jobs, scene 1, played as a player types them, each on a fresh save.
using UnityEngine;
using Xunit;
using static Player;

public class MenuTests
{
    const string Weapon = "UI_Upgrade/armamentDetailParentGo/upgradeEnter(Clone)/";

    [Fact]
    public void TheStartScreenOpensTheMainMenu()
    {
        Player p = Player.Menu();
        Assert.True(UI_Main.instance.mainParentObj.activeInHierarchy);
        Assert.Null(Engine.FindPath("UI_Started/startParentGo"));
        Assert.Contains("button UI_Main/mainParentObj/mainButton3", Host.Screen());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheShopBuysAPlane()
    {
        Player p = Player.Menu(() => { DocFileData.levelPass = 10; DocFileData.coinCount = 20000; });
        // The shop button's badge: a plane can be bought.
        Assert.True(UI_Main.instance.shopCanBuyWarplaneObj.activeInHierarchy);
        p.Play("tap UI_Main/mainParentObj/mainButton1", "wait 1.5",
            "tap UI_Shop/shopParentGo/warplaneScrollViewObj/warplaneParentObj/plane2/backgroundGo", "wait 1",
            "tap UI_Shop/shopParentGo/buybtn", "wait 1");
        Assert.True(DocFileData.checkThisWarplaneBuy(2));
        Assert.Equal(0, DocFileData.coinCount);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void UpgradesRaiseAWeaponEquipAnotherAndAddHealth()
    {
        // Missile 2 (weapon 202, save index 18) won earlier, coins and scraps enough for an upgrade and a health level.
        Player p = Player.Menu(() => { DocFileData.coinCount = 100000; DocFileData.weaponTypeLevel[18] = 0; for (int i = 0; i < DocFileData.PIECE_TYPE_COUNT; i++) DocFileData.pieceTypeCount[i] = 50; });
        p.ToUpgrade();
        p.Play("tap " + Slots + "chooseWarplaneParentGo/scrollView/armamentTypeParentGo/slot(Clone)#1/armamentPicSpr", "wait 2",
            "tap " + Weapon + "haveBuyParent/upgradeButton", "wait 2",
            "tap UI_Upgrade/upgradeDetailParentGo/upgradeComfirm(Clone)/upgradeConfirmButton", "wait 3");
        Assert.Equal(1, DocFileData.weaponTypeLevel[17]);
        Assert.Equal(99500, DocFileData.coinCount);

        p.Play("tap " + Weapon + "weaponChooseParent/list/w1/button", "wait 1", "tap " + Weapon + "haveBuyParent/equipButton", "wait 1");
        Assert.Equal("202", DocFileData.planeLoadWeaponStr[0].Split('|')[1]);

        int health = DocFileData.planeHealthLevel[0];
        p.Play("tap " + Weapon + "weaponDetailBack", "wait 1", "tap " + Slots + "addHealthBtn", "wait 1.5",
            "tap " + Slots + "addHealthParentGo/a/addHealthComfirmBtn", "wait 2");
        Assert.Equal(health + 1, DocFileData.planeHealthLevel[0]);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void EquipOnAPlaneWithAnEmptySlotWritesTheChosenSlot()
    {
        // Plane 3 chosen with the load the shop gives it (its third weapon slot is empty), and
        // Guided missile 2 (weapon 405, save index 34) won earlier.
        Player p = Player.Menu(() => { DocFileData.warplaneBuy[2] = 1; DocFileData.choosePlaneIndex = 2; DocFileData.planeLoadWeaponStr[2] = "101|201||404||"; DocFileData.weaponTypeLevel[33] = 0; DocFileData.weaponTypeLevel[34] = 0; });
        p.ToUpgrade();
        p.Play("tap " + Slots + "chooseWarplaneParentGo/scrollView/armamentTypeParentGo/slot(Clone)#2/armamentPicSpr", "wait 2",
            "tap " + Weapon + "weaponChooseParent/list/w1/button", "wait 1", "tap " + Weapon + "haveBuyParent/equipButton", "wait 1");
        Assert.Equal("101|201||405||", DocFileData.planeLoadWeaponStr[2]);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void MissionOneBattleButtonLoadsTheBattle()
    {
        Player p = Player.Menu();
        p.ToUpgrade();
        p.Play("tap " + Slots + "battleBtn", "wait 3");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, GunshipGameData.level);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheDailySignInGivesItsPrizeOnceADay()
    {
        Player p = Player.Menu();
        // The prize button's badge: today's sign-in waits.
        Assert.True(UI_Main.instance.prizeCanReceiveObj.activeInHierarchy);
        // The prize button opens the daily tasks (their page loads behind a loading circle); the
        // second tab is the sign-in.
        p.SignIn();
        // Day 1 of Table/MonthClock: 500 coins.
        Assert.Equal(1, DocFileData.monthSignCount);
        Assert.Equal(500, DocFileData.coinCount);

        // The same day, back and in again (past the new-plane tip): no day left to take.
        p.Back();
        p.Play("tap UI_Main/mainParentObj/mainButton0", "wait 1.5", "tap " + Prize + "prizeStyleArray1", "wait 1");
        Assert.DoesNotContain("dailySignReciveUnit(Clone)", Host.Screen());
        Assert.Contains("Come back tomorrow", Host.Screen());
        Assert.Equal(1, DocFileData.monthSignCount);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheAchievementsButtonOpensAchievements()
    {
        Player p = Player.Menu();
        // The prizes first (daily tasks), back, past the new-plane tip, then the achievements.
        p.Play("tap UI_Main/mainParentObj/mainButton0", "wait 3");
        p.Back();
        p.Play("tap UI_Main/mainParentObj/mainButton2", "wait 1.5");
        Assert.Equal(UI_Prize.PrizeState.achievement, UI_Prize.instance.myState);
        Assert.Contains("label " + Prize + "scrollView/achievement(Clone)/row0/description", Host.Screen());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ThePlaneViewTurnsAroundThePlaneAndCoasts()
    {
        Player p = Player.Menu();
        Transform camera = SO_CameraUI.instance.transform;
        Vector3 plane = UI_Main.instance.warplane1[DocFileData.choosePlaneIndex].transform.position;
        float distance = Vector3.Distance(camera.position, plane);
        Vector3 before = camera.position;
        p.Play("drag UI_Main/rotatePlaneButton 60 0");
        Vector3 released = camera.position;
        Assert.NotEqual(before, released);
        p.Play("wait 0.3");
        Vector3 coasted = camera.position;
        Assert.NotEqual(released, coasted);
        Assert.True(distance > 1f);
        Assert.Equal(distance, Vector3.Distance(coasted, plane), 3);
        // It slows down and stops.
        p.Play("wait 4");
        Vector3 stopped = camera.position;
        p.Play("wait 1");
        Assert.Equal(stopped, camera.position);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheHangarOffersNothingForAWeaponNotOwned()
    {
        // Missile 2 (weapon 202, save index 18) is not owned; the missile slot holds Missile 1.
        Player p = Player.Menu(() => DocFileData.coinCount = 100000);
        p.ToUpgrade();
        p.Play("tap " + Slots + "chooseWarplaneParentGo/scrollView/armamentTypeParentGo/slot(Clone)#1/armamentPicSpr", "wait 2");
        Assert.Contains("button " + Weapon + "haveBuyParent/equipButton", Host.Screen());
        p.Play("tap " + Weapon + "weaponChooseParent/list/w1/button", "wait 1");
        // Its equip, upgrade and ammo are gone with haveBuyParent; the buy went when the owned
        // Missile 1 was shown (showArmament only hides the two parents).
        Assert.DoesNotContain(Weapon + "haveBuyParent", Host.Screen());
        Assert.DoesNotContain(Weapon + "notHaveBuyParent", Host.Screen());
        p.host.Execute("tap " + Weapon + "haveBuyParent/equipButton");
        Assert.Equal("201", DocFileData.planeLoadWeaponStr[0].Split('|')[1]);
        Assert.Equal(-1, DocFileData.weaponTypeLevel[18]);
        Assert.Equal(100000, DocFileData.coinCount);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void BattleOpensTheLevelMapAfterAnotherScreen()
    {
        Player p = Player.Menu();
        // Back on the main menu the new-plane tip shows again until the first battle; it is closed first.
        p.Play("tap UI_Main/mainParentObj/mainButton1", "wait 1.5");
        p.Back();
        p.Play("tap UI_Main/mainParentObj/mainButton3", "wait 1.5");
        Assert.Contains("button " + Map + "1/mapSprite", Host.Screen());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void EnergyIsBoughtWithDiamondsAndACoinPackStaysUnpaid()
    {
        Player p = Player.Menu(() => DocFileData.diamondCount = 50);
        p.Play("tap " + Items + "EnemyObj/enemyAddBtn", "wait 1", "tap UI_OneItem/enemyItemParentGo/enemyParentAlphaAdaptor/enemyItemOkBtn", "wait 1");
        Assert.Equal(0, DocFileData.diamondCount);
        Assert.Equal(120, DocFileData.enemyCount);

        p.Play("tap " + Items + "CoinObj/coinAddBtn", "wait 1.5",
            "tap UI_OneItem/purchaseItemParentGo/PurchaseItem(Clone)/coinAffordParentObj/CoinItem(Clone)/coinAffordButton0", "wait 2");
        // The billing answers unpaid: no coins.
        Assert.Equal(0, DocFileData.coinCount);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SettingsPersist()
    {
        Player p = Player.Menu();
        p.Play("tap " + Items + "settingParentGo/settingBtn", "wait 1", "tap " + Setting + "gravityBtnArr1",
            "drag " + Setting + "soundSlider -50 0", "tap " + Setting + "exitButton", "wait 1");
        DocFileData.init();
        Assert.Equal(1, DocFileData.planeBanlanceLevel);
        Assert.True(DocFileData.sound < 1f);
        Assert.Empty(Engine.exceptions);
    }
}
