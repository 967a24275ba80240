// Scene 2, the battle (DESIGN: Scenes and prefabs). SO_Controler.Start runs SO_Game.init, which
// builds the level from Resources; this table only puts the battle's objects in place.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class SceneTable
{
    static T BattleRoot<T>(string name, params System.Type[] more) where T : Component
    {
        GameObject go = new GameObject(name, more);
        return go.AddComponent<T>();
    }

    static GameObject BattleChild(GameObject parent, string name, params System.Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>Scene 2, the battle of GunshipGameData.level.</summary>
    public static void Battle()
    {
        SO_Controler controler = BattleRoot<SO_Controler>("SO_Controler");
        // The level's readers; a copy kept from the menu stays the instance.
        BattleRoot<GroupCvsReader>("GroupCvsReader");
        BattleRoot<AI_StyleCvsReader>("AI_StyleCvsReader");
        BattleRoot<AI_ContainerCreatorCvsReader>("AI_ContainerCreatorCvsReader");
        BattleRoot<BossOfEnemyCvsReader>("BossOfEnemyCvsReader");
        BattleRoot<SO_Para>("SO_Para");

        // Every level node is made by SO_Scene.init from Resources; damageMoveGo stays null where
        // the level has no "notstatic" objects.
        SO_Scene scene = BattleRoot<SO_Scene>("SO_Scene");
        SceneBuilder.KeepNull(scene, "mapParentGo", "drawCallGo", "pathGo", "heightGo", "levelGo", "centerGo", "startGo", "damageMoveGo");

        // The plane's nodes are nested (the builder would put them side by side); the model and its
        // full-focus clone are made by init.
        SO_Plane plane = BattleRoot<SO_Plane>("SO_Plane");
        plane.planeParent = BattleChild(plane.gameObject, "planeParent");
        plane.planeUpStroy = BattleChild(plane.planeParent, "planeUpStroy");
        plane.planeMiddle = BattleChild(plane.planeUpStroy, "planeMiddle");
        plane.planeMiddleUp = BattleChild(plane.planeMiddle, "planeMiddleUp");
        plane.planeMiddleLow = BattleChild(plane.planeMiddle, "planeMiddleLow");
        SceneBuilder.KeepNull(plane, "planeSelf", "planeBodyClone");
        // The speed lines scroll their renderer's material.
        plane.speedLineParent = BattleChild(plane.gameObject, "speedLineParent");
        plane.speedLineMove = BattleChild(plane.speedLineParent, "speedLine", typeof(MeshRenderer), typeof(SpeedByLineMove)).GetComponent<SpeedByLineMove>();
        plane.speedLineMove.renderer.sharedMaterial = new Material(Shader.Find("Diffuse"));
        BattleRoot<WarplaneMine>("WarplaneMine");
        // The manager's count shows nowhere: each weapon takes its button's (UI_WeaponShoot.setWeaponShootNGUI).
        SceneBuilder.KeepNull(BattleRoot<SO_Weapon>("SO_Weapon"), "countLabel");

        // The camera: SO_Camera drives this Camera, the relation holds one view entry per plane.
        SO_Camera cam = BattleRoot<SO_Camera>("Camera", typeof(Camera), typeof(SO_CameraShake), typeof(SO_CameraShotFarAndNear), typeof(WarplaneCameraRelation));
        cam.myCamera = cam.GetComponent<Camera>();

        // The aim's position is its viewport point (SO_Plane.getPlaneForward): the screen centre,
        // where the weapons fire.
        SO_Aim aim = BattleRoot<SO_Aim>("SO_Aim");
        aim.aimParentGo = BattleChild(aim.gameObject, "aimParentGo");
        aim.aimParentGo.transform.position = new Vector3(0.5f, 0.5f, 0f);
        BattleRoot<SO_Operate>("SO_Operate");
        SO_Pool pool = BattleRoot<SO_Pool>("SO_Pool", typeof(AI_Container));
        Pool(pool);
        // The AI effects: one slot per effect type, useBaseBuildingExplosion's slot 22 the last.
        ImpactContainer effects = BattleChild(pool.gameObject, "myImpactPool", typeof(ImpactContainer)).GetComponent<ImpactContainer>();
        pool.myImpactPool = effects;
        effects.aiEffectArray = new ImpactContainer.AIEffectObj[ImpactContainer.AI_EFFECT_TYPE_COUNT];
        for (int i = 0; i < effects.aiEffectArray.Length; i++)
            effects.aiEffectArray[i] = new ImpactContainer.AIEffectObj { baseObj = Resources.Load("Effect/effect") as GameObject };
        // The AI pool's unit models, one per type slot of List_AI.createLevel.
        List_AI units = BattleChild(pool.gameObject, "listAI", typeof(List_AI)).GetComponent<List_AI>();
        pool.GetComponent<AI_Container>().listAI = units;
        // One node holds the units: List_AI puts them there and SO_Pool.reset clears it.
        pool.aiParentTran = units.AIParent = BattleChild(pool.gameObject, "aiParentTran").transform;
        Units(units.shipBaseList, "ship", 4);
        Units(units.tankBaseList, "tank", 6);
        Units(units.planeBaseList, "plane", 3);
        Units(units.personBaseList, "person", 3);
        Units(units.buildingBaseList, "building", 10);

        // Level N's task prefab sits in slot N-1 (init skips a null slot); the task marker and the
        // escort arrow are made by init.
        SO_Task task = BattleRoot<SO_Task>("SO_Task");
        for (int i = 0; i < task.taskBase.Length; i++) task.taskBase[i] = Resources.Load("Task/" + (i + 1)) as GameObject;
        SceneBuilder.KeepNull(task, "taskObj", "arrow");

        // The squad template must not be live in the scene: it is a prefab, AI/Grounp.
        // Its scene links are set again at each load, as the template outlives the scene.
        Group_AI squad = Resources.Load<Group_AI>("AI/Grounp");
        squad.controler = squad.listAI.controler = controler;
        BattleRoot<Hostile_AI>("Hostile_AI").grounpAIObj = squad;
        BattleRoot<Friendly_AI>("Friendly_AI").grounpAIObj = squad;

        BattleRoot<SO_PickUp>("SO_PickUp");
        BattleRoot<SO_AimPlace>("SO_AimPlace");
        BattleRoot<SO_AIDied>("SO_AIDied");
        BattleRoot<SO_Result>("SO_Result");
        // The hint box shows and hides with its text.
        Tree(UIScreen<SO_Teach>(null), "teachCamera\nteachParentGo: active=false\n teachLabel");
        // Each sound channel of SO_Audio is an object with its AudioSource.
        SO_Audio audio = BattleRoot<SO_Audio>("SO_Audio", typeof(AudioSource));
        foreach (var f in typeof(SO_Audio).GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(audio, BattleChild(audio.gameObject, f.Name, typeof(AudioSource)));
        BattleRoot<SO_Particle>("SO_Particle");
        // The menu's singletons that the battle calls too. The item bar is not shown in the battle;
        // the dialogs are arranged as in scene 1.
        Tree(UIScreen<UI_OneItem>(null), "\nallItemParentGo: active=false" + OneItemTree);
        BattleRoot<SO_DailyTask>("SO_DailyTask");
        BattleRoot<SO_Accomplishment>("SO_Accomplishment");
        BattleRoot<UI_NotAllowToClick>("UI_NotAllowToClick");

        GameObject ui = BattleChild(new GameObject("UIRoot"), "Camera", typeof(Camera), typeof(UICamera));
        // Each screen's buttons and labels sit under the panel its code shows and hides (as in
        // scene 1). The start panel waits for the loading bar; its tip belongs to the balance choice.
        Tree(UIScreen<UI_Start>(ui), @"
guiBackgroundGo
  progressSprite
startParentGo: active=false
  startTouchStartBtn
  gravitySettingGo
    tipsLabel gravityButton*2 gravityChoose*2 gravityUnChoose*2
  caculateParentGo
    caculateNumLabel");
        // The refill buttons stay in the HUD (the tutorials point at them); only their counts hide.
        UI_Play play = UIScreen<UI_Play>(ui);
        Tree(play, @"
playParentGo
  pauseBtn resumeHealthBtn resumeWeaponBtn calulatingTimeLabel calutatingCoinLabel aimPlaceProgress aimPlaceBackground aimPlaceLabel allWipeOutGo
  healthStageParentGo
    healthCountLabel
  weaponStageParentGo
    weaponCountLabel
  taskOverParentGo: active=false
    taskEnterBtn
buyWarplaneWeaponObj: active=false
  buyPlaneWeaponOkGo");
        // init leaves pauseParentObj on, so its children start off: pauseStart's NGUITools.SetActive
        // turns them all on (a parent with no active child) and hides the help; the tutorial's help
        // (helpTeach) shows helpObj alone.
        Tree(UIScreen<UI_Pause>(ui), @"
pauseParentObj
  resumeButton exitButton helpButton gravityButton*2 gravityChoose*2 gravityUnChoose*2: active=false
  helpObj: active=false
    helpCloseButton
helpUI: active=false");
        // The success screen's stars and progress back play clips; its drawings each change their
        // picture. The coin count-up runs on the total label (displaySuccess sets calculateCoinLabel).
        Tree(UIScreen<UI_End>(ui, "calculateCoinLabel"), @"
warplaneDiedParentObj
  buyBtn exitBtn coinLabel diamondLabel enemyLabel spendDiamondLabel
successParentGo
  successNextGo successRetryGo successNextLevelGo successStarTipsGo successedPrizeCount*2 successShineSpr successDoubleCoinParent particleStarArr*3 VideoForDoubleCoinGo
  successShineBack starArr*3 starBackScaleArr*3: UnityEngine.Animation
  calculateCoinParentGo
    successedAllPrizeCount
  pieceParentGo
    tweenScaleAdaArr*4 pieceLightArr*4 pieceCountArr*4 pieceBgGoArr*4
    pieceArr*4: ExchangePixelUnit
failParentObj
  failTaskLabelArr*3 failTaskSprteArr*3 failNext failRetry failUpgrade");
        // The task line and its clocks are tweened in when play starts (UI_Task.animationTxt).
        UI_Task taskUI = BattleChild(ui, "UI_Task", typeof(UI_Task)).GetComponent<UI_Task>();
        taskUI.taskLabelParentGo = BattleChild(taskUI.gameObject, "taskLabelParentGo", typeof(TweenAlpha), typeof(TweenPosition), typeof(TweenScale));
        for (int i = 0; i < taskUI.taskTimeLabelArr.Length; i++)
            taskUI.taskTimeLabelArr[i] = BattleChild(taskUI.gameObject, "taskTimeLabel" + i, typeof(UILabel), typeof(TweenPosition)).GetComponent<UILabel>();
        // A task line whose count changes pops (UI_Task.getTaskChangeIndex).
        for (int i = 0; i < taskUI.taskDesLabelArr.Length; i++)
            taskUI.taskDesLabelArr[i] = BattleChild(taskUI.gameObject, "taskDesLabel" + i, typeof(UILabel), typeof(TweenScale)).GetComponent<UILabel>();
        BattleChild(ui, "UI_Radiu", typeof(UI_Radiu));
        BattleChild(ui, "UI_Health", typeof(UI_Health));
        BattleChild(ui, "UI_Hit", typeof(UI_Hit));
        BattleChild(ui, "UI_Ani_AICoin", typeof(UI_Ani_AICoin));
        // The weapon buttons and the move pad are in the HUD, which pause and the end hide
        // (UI_Play.pausePlay); a slot's clip and refill counts hide with its button.
        controler.uiPlaneMove = UIScreen<UI_PlaneMove>(play.playParentGo);
        Tree(UIScreen<UI_WeaponShoot>(play.playParentGo), string.Concat(Enumerable.Range(0, UI_WeaponShoot.WEAPON_SLOT_COUNT)
            .Select(i => "weaponShootParentGo" + i + "\n countLabel" + i + " addClipLabel" + i + "\n")));
        BattleChild(ui, "UI_Middle", typeof(UI_Middle));
        Tree(UIScreen<UI_Notify>(ui), "notifyParentGo\n notifyLabel");
    }

    /// <summary>A battle screen under the UI camera (a scene root where ui is null), with these fields
    /// kept null, filled at once so that Tree can arrange its field children.</summary>
    static T UIScreen<T>(GameObject ui, params string[] keepNull) where T : Component
    {
        T c = ui == null ? BattleRoot<T>(typeof(T).Name) : BattleChild(ui, typeof(T).Name, typeof(T)).GetComponent<T>();
        SceneBuilder.KeepNull(c, keepNull);
        SceneBuilder.Fill(c.gameObject);
        return c;
    }

    /// <summary>SO_Pool's weapon and effect prefabs, in the order of its index constants.</summary>
    static void Pool(SO_Pool pool)
    {
        string[] particles = { "bulletWater", "missileWater", "lineMissileWater", "targetMissileWater", "rocketMissileWater",
            "bulletAIGround", "bulletAIGold", "bulletGround", "bulletGold", "bulletGoldSelf", "missileAIAI", "missileAI",
            "missilePlaneSelf", "lineMissile", "targetMissile", "rocketMissile", "bigMissileSmoke", "maxBigMissileSmoke" };
        foreach (string p in particles) pool.armamentParticleList.Add(new SO_Pool.ArmamentParticle { baseObj = Weapon(p) });
        string[] models = { "selfBullet", "aiBullet", "selfMissile", "missileSmoke", "aiMissile", "ballistic", "aiBallistic",
            "target", "aiTarget", "rocket", "bulletBack" };
        foreach (string m in models) pool.armamentModelList.Add(new SO_Pool.ArmamentPart { baseObj = Weapon(m) });
        foreach (string a in new[] { "bullet", "missile", "ballisticArmament", "track", "roquette" })
            pool.armamentList.Add(new SO_Pool.ArmamentType { baseObj = Weapon(a) });
        foreach (string f in new[] { "blackPanel", "shinePanel", "shineAIPanel" })
            pool.weaponFlyList.Add(new SO_Pool.WeaponFlyEffect { baseObj = Weapon(f), count = 5 });
        pool.armamentImpactObj = Weapon("impact");
    }

    static void Units(List<GameObject> list, string kind, int count)
    {
        for (int i = 0; i < count; i++) list.Add(Resources.Load("AI/" + kind) as GameObject);
    }

    static GameObject Weapon(string name)
    {
        GameObject go = Resources.Load("Weapon/" + name) as GameObject;
        if (go == null) Debug.LogError("Weapon prefab missing: " + name);
        return go;
    }
}
