// Scene 1, the main menu: the persistent objects, the singletons the screens call, then the screens.
// Each screen is filled by the builder at once (a child of its root per field) and then arranged as
// the scene file has it: where the code shows or hides a parent panel, its buttons and labels sit
// below that panel, so hiding it hides them. Only what differs from the builder's fill is written.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class SceneTable
{
    /// <summary>UI_OneItem's item bar (below its root, allItemParentGo) and dialogs, in both scenes.</summary>
    const string OneItemTree = @"
  itemParentGo
    baseItemParentGo
      describeStateLabel
      CoinObj
        coinLab coinScale coinAddBtn
      DiamondObj
        diamondLab diamondScale diamondAddBtn
      EnemyObj
        enemyLab enemyAddBtn
      settingParentGo
        settingBtn
      backParentGo
        backBtn
enemyItemParentGo: active=false
  enemyBackAlphaAdaptor
  enemyParentAlphaAdaptor
    enemyParentScaleAdaptor: TweenScale
    enemyItemOkBtn enemyItemCloseBtn enemySpendLabel enemyPurchaseLastCountLabel enemyFreshTimeLab
easyTipsParentItemGo: active=false
  easyTipsBackAlphaAdaptor easyTipDesLab
purchaseParentObj: active=false
  purchaseCoinLab purchaseDiamondLab purchaseEnemyLab healthHaveLab weaponHaveLab buyHealthBtn buyWeaponBtn purchaseClostBtn
purchaseItemParentGo tipsParentItemGo extraPurchaseParentObj: active=false";

    /// <summary>Scene 1, the main menu, with its persistent objects.</summary>
    static void MainMenu()
    {
        // AudioDebark comes first: its Awake loads the save data that every other object reads. The
        // table readers ride on it, so they persist with it (AccomplishmentCvsReader reads its table
        // once a run, and SO_Accomplishment reads that list in both scenes). Its source is the menu's
        // music: a blank placeholder clip that loops and plays on awake.
        AudioSource music = new GameObject("AudioDebark", typeof(AudioSource), typeof(AudioDebark), typeof(AccomplishmentCvsReader),
            typeof(ArmamentPropertyCvsReader), typeof(OneItemCvsReader), typeof(WarplaneLoadCvsReader), typeof(DailyTaskCvsReader),
            typeof(MonthClockCvsReader), typeof(SO_SlotCvsReader), typeof(TaskCvsReader)).audio;
        music.clip = new AudioClip();
        music.loop = music.playOnAwake = true;
        ResourceUnloadScenc unload = new GameObject("ResourceUnloadScenc").AddComponent<ResourceUnloadScenc>();
        // The screens load these prefabs on first use and cache them here: the scene holds none.
        SceneBuilder.KeepNull(unload, "TaskUnit", "TaskUnitUI", "upgradeChooseArmamentType");
        new GameObject("Afford", typeof(Afford));
        new GameObject("Camera", typeof(Camera), typeof(SO_CameraUI));
        new GameObject("PlaneManager", typeof(PlaneManager));
        // Every sound is played through the AudioSource of one child per kind.
        SO_Audio audio = Root<SO_Audio>();
        foreach (Transform t in audio.transform) t.gameObject.AddComponent<AudioSource>();
        new GameObject("Logic", typeof(SO_Accomplishment), typeof(SO_DailyTask));
        new GameObject("UI_NotAllowToClick", typeof(UI_NotAllowToClick));
        Tree(Root<UI_Teach>(), "teachParentGo\n handTran teachLabel");
        Tree(Root<UI_Notify>(), "notifyParentGo\n notifyLabel");
        Tree(Root<GetPrizeItemAniUI>(), "itemUIPanelGo\n coinAniGo diamondAniGo");

        Tree(Root<UI_Started>(), @"
startParentGo
  startButton settingButton
loadingParentGo
  progressSprite");
        // sign<i>: the main buttons' badges, scaled and faded in after entering (everySignAni). The
        // prize screen loads into prizeParentObj, outside mainParentObj, which it hides.
        Tree(Root<UI_Main>(), @"
mainParentObj
  mainAni mainButton*4 beforeButton afterButton prizeDoubelButton addEnemyButton prizeCanReceiveObj shopCanBuyWarplaneObj bossCanPlayObj
  sign*4: TweenScale, TweenAlpha
  tipsNewWarlane: active=false
    tipsToCloseButton");
        // The stamina window opens and closes by its fade adaptor; its scale adaptor is also read
        // as a TweenScale (showEnemy). The panels hidden until called are shown by their own code.
        Tree(Root<UI_OneItem>(), "\nallItemParentGo" + OneItemTree);
        // The shop opens by showing shopParentGo. The plane carousel: eight units under a centring
        // parent in a scroll view (showWarplaneScrollView takes them by child index; a tap centres one
        // through its UICenterOnClick). The upgrade screen shows warplaneDesParent's parent; adding
        // health scales warplaneHp.
        UI_Shop shop = Root<UI_Shop>("uiCenterOnChild");
        Tree(shop, @"
shopParentGo: active=false
  warplaneDesParentWidget
    warplaneDesParent
      warplaneDestribeBackground warplaneDestribeBackground1 warplaneSpeed warplaneAutoAim warplaneFix warplaneName warplaneLockReason warplaneCostCount hpUp hpBack topSpeedUp topSpeedBack turnRateUp turnRateBack autoAimUp autoAimBack warplaneCostTypeCoin warplaneCostTypeDiamond
      warplaneHp: TweenScale
" + string.Concat(Enumerable.Range(0, 5).Select(i => "      warplaneWeaponDesParentArr" + i + "\n        warplaneWeaponDesArr" + i + " warplaneWeaponDesButton" + i + "\n")) + @"
  warplaneScrollViewObj: UIScrollView, UIPanel
    warplaneParentObj: UICenterOnChild
" + string.Concat(Enumerable.Range(0, 8).Select(i => "      plane" + i + ": WarplaneInfoUnit\n        backgroundGo: UICenterOnClick\n")) + @"
  buybtn upgradeBtn beforeWarplaneButton nextWarplaneButton buyWarplaneDestribeLab");
        shop.uiCenterOnChild = shop.warplaneParentObj.GetComponent<UICenterOnChild>();
        // The weapon pages are prefabs loaded on first use (a null unit means not loaded yet).
        Tree(Root<UI_Upgrade>("upgradeChooseArmamentTypeUnit", "upgradeEnterInfoUnit", "upgradeComfirmInfoUnit", "upgradeStarInfoUnit"),
            "armamentDetailParentGo upgradeDetailParentGo: active=false");
        Tree(Root<UI_Task2>("taskInfoUnit", "taskGuiUnit"), "buyWarplaneArmamentObj: active=false\n buyWarplaneArmamentBtn buywarplaneArmamentBtnClose");
        Root<UI_Setting>("settingInfoUnit");
        // init takes the rows and the scroll view from the prize screen's achievement page.
        Root<AccomplishmentUI>("accomplishmentArray", "accomplishmentParentObj", "scrollView");
        Root<DailyTaskUI>();
        Root<UI_MonthSign>();
        Tree(Root<BossOfEnemyUI>(), "bossParentGo: active=false");
        Tree(Root<UI_Border>(), "borderParentGo: active=false");
        // The planes on show stand at their anchors (UI_Main.warplane1), at the origin; the menu camera
        // looks at them from 8 m off and a little above, and SO_CameraUI circles them at that distance.
        Transform menuCamera = Engine.FindPath("Camera").transform;
        menuCamera.position = new Vector3(0f, 2f, -8f);
        menuCamera.rotation = Quaternion.LookRotation(-menuCamera.position);
        // Last: its Start opens the start screen (UI_Started.init), the menu's only entry.
        new GameObject("JumpToStartUI", typeof(JumpToStartUI));
    }

    /// <summary>A root named after T holding T, with these fields (and a screen's `controler`, the
    /// battle's SO_Controler) kept null, filled at once so that its field children can be arranged.</summary>
    static T Root<T>(params string[] keepNull) where T : MonoBehaviour
    {
        T c = new GameObject(typeof(T).Name).AddComponent<T>();
        SceneBuilder.KeepNull(c, c is UI_BaseLogic ? keepNull.Append("controler").ToArray() : keepNull);
        SceneBuilder.Fill(c.gameObject);
        return c;
    }

    /// <summary>Arranges a root's objects: one line of names a level, children indented below the last
    /// name of the line above; "name*n" stands for name0..name(n-1); after ':' components to add and
    /// active=false. A name the fill made (a child of the root) is moved there, any other is made.</summary>
    static void Tree(Component root, string tree)
    {
        var levels = new List<KeyValuePair<int, Transform>>();
        foreach (string line in tree.Split('\n').Where(l => l.Trim().Length > 0))
        {
            int indent = line.Length - line.TrimStart().Length;
            while (levels.Count > 0 && levels[levels.Count - 1].Key >= indent) levels.RemoveAt(levels.Count - 1);
            Transform parent = levels.Count > 0 ? levels[levels.Count - 1].Value : root.transform;
            string[] parts = line.Split(':');
            Transform t = null;
            foreach (string word in parts[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] star = word.Split('*');
                IEnumerable<string> names = star.Length == 1 ? star : Enumerable.Range(0, int.Parse(star[1])).Select(i => star[0] + i);
                foreach (string name in names)
                {
                    t = root.transform.Find(name) ?? new GameObject(name).transform;
                    t.SetParent(parent, false);
                    if (parts.Length < 2) continue;
                    foreach (string item in parts[1].Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        if (item == "active=false") t.gameObject.SetActive(false);
                        else t.gameObject.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(item)).First(x => x != null));
                }
            }
            levels.Add(new KeyValuePair<int, Transform>(indent, t));
        }
    }
}
