// The scene and prefab table: what each Unity scene file and prefab of the game holds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cn.sharesdk.unity3d;

/// <summary>
/// Each entry gets a fresh Builder and names objects by slash paths. An entry must make an object
/// before it reads it back with s[path].
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keyed by the scene name that Build is called with. Each action lays out one whole scene.
    /// </summary>
    public static readonly Dictionary<string, Action<Builder>> table = new Dictionary<string, Action<Builder>>
    {
        ["PreBoot"] = s => s.Obj("PreBoot", typeof(PreBoot)),
        ["GameLaunch"] = s =>
        {
            s.Obj("GameLauncher", typeof(GameLauncher), typeof(AnalyticsWrapper), typeof(DataManager), typeof(HotManager),
                typeof(MessageCenter), typeof(HttpManager), typeof(GameLogicManager), typeof(PhotonManager), typeof(MopubADManager),
                typeof(DebugManager), typeof(net.evtanex.FPSCounter.FramerateCounter), typeof(net.evtanex.AutoQualityChooser.AutoQualityChooser));
            s.Obj("GameLauncher/TimerManager", typeof(TimerManager));
            s.Obj("GameLauncher/UIMessageBox", typeof(UIMessageBox));
            Off(s, "GameLauncher/UIMessageBox/loading", "GameLauncher/UIMessageBox/okDialog");
            s.Obj("GameLauncher/UIMessageBox/messageText", typeof(Text)).SetActive(false);
            s.Obj("GameLauncher/UIMessageBox/okDialog/okText", typeof(Text));
            s.Obj("GameLauncher/UIMessageBox/getGoldBGCanvas").SetActive(false);
            // GetComponent runs on a template's root, so the component must sit on the prefab's
            // first object, as it does for UI/GetGold.
            s.Set("GameLauncher/UIMessageBox", "UIMessageBox.getGoldPrefab", Prefab("UI/GetGold").GetComponent<UIGetGold>());
            s.Set("GameLauncher/UIMessageBox", "UIMessageBox.guideDialogPrefab", Prefab("UI/GuideDialog").GetComponent<UIGuideDialog>());
            s.Set("GameLauncher/UIMessageBox", "UIMessageBox.okText", "GameLauncher/UIMessageBox/okDialog/okText");
            s.Obj("UmengManager", typeof(UmengManager));
        },
        ["Login"] = s =>
        {
            s.Obj("EventSystem", typeof(EventSystem));
            s.Obj("Canvas/UIWelcome", typeof(UIWelcome), typeof(ShareSDK));
            s.Obj("Canvas/UILogin", typeof(UILogin)).SetActive(false);
            s.Obj("Canvas/UILogin/accountPlaceHolder", typeof(Text), typeof(UGUILocalize)).GetComponent<Text>().text = "Please input email";
            s.Obj("Canvas/UILogin/passwordPlaceHolder", typeof(Text), typeof(EldaTec.UILocalize));
            s.Set("Canvas/UILogin/passwordPlaceHolder", "UILocalize.key", "At lease 6 characters");
            s.Obj("Canvas/UIRegistAccount", typeof(UIRegistAccount)).SetActive(false);
            s.Obj("Canvas/UISelectRole", typeof(UISelectRole)).SetActive(false);
            s.Obj("Canvas/UINotice", typeof(UINotice)).SetActive(false);
            s.Obj("Canvas/UINotice/goolGe", typeof(UIVersionUpdate)).SetActive(false);
            s.Obj("Canvas/AgreePanel", typeof(AgreePanel)).SetActive(false);
            s.Obj("Canvas/UserAgreementPanel", typeof(UserAgreementPanel)).SetActive(false);
            // UIWelcome holds the other login panels, which start hidden above. Each Set names a
            // panel made earlier in this entry.
            s.Set("Canvas/UIWelcome", "UIWelcome.uiLogin", "Canvas/UILogin").Set("Canvas/UIWelcome", "UIWelcome.uiRegisterAccount", "Canvas/UIRegistAccount")
                .Set("Canvas/UIWelcome", "UIWelcome.UISelectRole", "Canvas/UISelectRole").Set("Canvas/UIWelcome", "UIWelcome.UINotice", "Canvas/UINotice")
                .Set("Canvas/UIWelcome", "UIWelcome.gdprObj", "Canvas/AgreePanel");
            s.Set("Canvas/UILogin", "UILogin.RegistPanel", "Canvas/UIRegistAccount");
            s.Set("Canvas/UIRegistAccount", "UIRegistAccount.uiWelcome", "Canvas/UIWelcome").Set("Canvas/UIRegistAccount", "UIRegistAccount.LoginPanel", "Canvas/UILogin");
            s.Set("Canvas/UISelectRole", "UISelectRole.welcome", "Canvas/UIWelcome");
            s.Set("Canvas/UINotice", "UINotice.welcome", "Canvas/UIWelcome").Set("Canvas/UINotice", "UINotice.goolGe", "Canvas/UINotice/goolGe");
            s.Set("Canvas/AgreePanel", "AgreePanel.UserAPanel", "Canvas/UserAgreementPanel");
            s.Set("Canvas/UserAgreementPanel", "UserAgreementPanel.IsAgreePanel", "Canvas/AgreePanel").Set("Canvas/UserAgreementPanel", "UserAgreementPanel.uiWelcome", "Canvas/UIWelcome");
        },
        ["Title"] = s =>
        {
            s.Obj("EventSystem", typeof(EventSystem));
            s.Obj("Canvas/UITitle", typeof(UITitle));
            s.Obj("Canvas/UITitle/mainRoot/btnPlay", typeof(Button));
            s.Obj("Canvas/UITitle/dropdown", typeof(Dropdown));
            s.Obj("Canvas/UITitle/dropdown/captionText", typeof(Text));
            s.Set("Canvas/UITitle/dropdown", "Dropdown.captionText", "Canvas/UITitle/dropdown/captionText");
            s.Obj("Canvas/UITitle/modelPreview/drag", typeof(UIDraggableRotate));
            s.Set("Canvas/UITitle/modelPreview/drag", "UIDraggableRotate._targetTransform", "Canvas/UITitle/modelPreview");
            s.Set("Canvas/UITitle", "UITitle.draggableRotateTarget", "Canvas/UITitle/modelPreview/drag");
            s.Obj("Canvas/UITitle/coin", typeof(UIPlayerPropChange));
            // This reads the coin made on the line above, so its UIPlayerPropChange exists before
            // the label's tween is hooked to ChangePropOver.
            s.Obj("Canvas/UITitle/coin/propChangeNum", typeof(UILabel), typeof(TweenAlpha)).GetComponent<TweenAlpha>().onFinished = s["Canvas/UITitle/coin"].GetComponent<UIPlayerPropChange>().ChangePropOver;
            s.Obj("Canvas/UILobby", typeof(UILobby)).SetActive(false);
            s.Obj("Canvas/UIRoomNew", typeof(UIRoomNew)).SetActive(false);
            s.Set("Canvas/UITitle", "UITitle.uiLobby", "Canvas/UILobby").Set("Canvas/UITitle", "UITitle.uiRoom", "Canvas/UIRoomNew");
            s.Obj("Canvas/UIManager", typeof(UIManager));
            s.Obj("Canvas/UIManager/Countdown/timeText", typeof(Text));
            s.Set("Canvas/UIManager", "UIManager.timeText", "Canvas/UIManager/Countdown/timeText");
            s.Obj("Canvas/Rank", typeof(RankListController)).SetActive(false);
            s.Obj("Canvas/Rank/rankAwardButton", typeof(RankAwardButton));
            s.Size("Canvas/Rank", "RankListController.redDots", 4);
            s.Obj("Canvas/Store").SetActive(false);
            s.Obj("Canvas/Vitality", typeof(UIGetVitality)).SetActive(false);
            s.Obj("Canvas/Task", typeof(TaskPanel)).SetActive(false);
            s.Obj("Canvas/Task/taskAwardPanel", typeof(AwardPanel)).SetActive(false);
            // The even layout has 4 reward slots and the odd one has 5. AwardSlots shows the
            // paths.
            AwardSlots(s, "Canvas/Task/taskAwardPanel/evenPanel", typeof(EvenPanel), 4);
            AwardSlots(s, "Canvas/Task/taskAwardPanel/oddPanel", typeof(OddPanel), 5);
            s.Obj("Canvas/Task/dayToDayPanel", typeof(DayToDayPanel));
            s.Set("Canvas/Task/dayToDayPanel", "DayToDayPanel.taskInfoPrefab", Prefab("UI/TaskInfo").GetComponent<TaskInfo>()).Set("Canvas/Task/dayToDayPanel", "DayToDayPanel.taskPanel", "Canvas/Task")
                .Set("Canvas/Task/dayToDayPanel", "DayToDayPanel.awardPanel", "Canvas/Task/taskAwardPanel");
            // The three chest arrays of DayToDayPanel all get the same length, 4.
            foreach (string chests in new[] { "awardButtonList", "awardImageList", "boxList" }) s.Size("Canvas/Task/dayToDayPanel", "DayToDayPanel." + chests, 4);
            s.Obj("Canvas/Setting", typeof(PlayerSettingPanel)).SetActive(false);
            s.Set("Canvas/Setting", "PlayerSettingPanel.uiTitle", "Canvas/UITitle");
            s.Obj("Canvas/Setting/changeHeadPanel", typeof(ChangeBtnClick)).SetActive(false);
            s.Obj("Canvas/Setting/changeHeadPanel/ChangeHead", typeof(UIChangeHead));
            s.Obj("Canvas/Setting/changeHeadPanel/ChangeHeadFrame", typeof(UIChangeHeadFrame)).SetActive(false);
            s.Set("Canvas/Setting/changeHeadPanel", "ChangeBtnClick.playerSettingPanel", "Canvas/Setting");
            s.Set("Canvas/Setting/changeHeadPanel/ChangeHead", "UIChangeHead.headItemPrefab", Prefab("UI/HeadItem").GetComponent<HeadItem>());
            s.Set("Canvas/Setting/changeHeadPanel/ChangeHeadFrame", "UIChangeHeadFrame.headItemPrefab", Prefab("UI/HeadFrameItem").GetComponent<HeadFrameItem>());
            s.Obj("Canvas/Setting/aboutPanel", typeof(UIAbout)).SetActive(false);
            s.Obj("Canvas/Setting/dataManagerPanel", typeof(DeletePanel), typeof(CollectPanel)).SetActive(false);
            s.Set("Canvas/Setting/aboutPanel", "UIAbout.dataManagerPanel", "Canvas/Setting/dataManagerPanel");
            s.Set("Canvas/Setting/dataManagerPanel", "DeletePanel.AboutPanel", "Canvas/Setting/aboutPanel").Set("Canvas/Setting/dataManagerPanel", "CollectPanel.AboutPanel", "Canvas/Setting/aboutPanel");
            // The panels are listed in the order of EnumUIType (Main, Store, Rank, Vitality, Task,
            // Setting). Every path must already be made, since s[p] is read here.
            s.Set("Canvas/UIManager", "UIManager.panels", new[] { "Canvas/UITitle/mainRoot", "Canvas/Store", "Canvas/Rank", "Canvas/Vitality", "Canvas/Task", "Canvas/Setting" }.Select(p => s[p]).ToArray());
            s.Obj("Canvas/GuideManager", typeof(GuideManager));
            s.Set("Canvas/GuideManager", "GuideManager.effectGuidePrefab", Scenes.Prefab("Effect_Guide"));
            s.Set("Canvas/UIManager", "UIManager.guideManager", "Canvas/GuideManager");
        },
        ["Map"] = s => MapScene(s),
    };

    /// <summary>
    /// Keyed by the path that Prefab is called with. Each action lays out one template, top object
    /// first.
    /// </summary>
    public static readonly Dictionary<string, Action<Builder>> prefabs = new Dictionary<string, Action<Builder>>
    {
        ["Prefabs/Role/ShowRole"] = s => s.Obj("ShowRole", typeof(PlayerPreview)),
        ["Prefabs/GuideMask"] = s => s.Obj("GuideMask", typeof(Image)),
        ["Effect_Guide"] = s => s.Obj("Effect_Guide"),
        ["Prefabs/UIGuideInMap"] = s =>
        {
            s.Obj("UIGuideInMap", typeof(UIGuideInMap));
            s.Obj("UIGuideInMap/guideStep1", typeof(UIGuideInMapStep1));
            s.Obj("UIGuideInMap/guideStep1/continueText", typeof(Text)).GetComponent<Text>().text = "Tap to continue";
            s.Obj("UIGuideInMap/guideStep2", typeof(UIGuideInMapStep2)).SetActive(false);
            s.Obj("UIGuideInMap/guideStep2/handLeftEffect").SetActive(false);
            s.Obj("UIGuideInMap/guideStep2/handRightEffect").SetActive(false);
        },
        ["UI/GetGold"] = s => s.Obj("UIGetGold", typeof(UIGetGold)),
        ["Prefabs/Role/PlayerRole"] = s =>
        {
            s.Obj("PlayerRole", typeof(PlayerActor), typeof(PhotonView), typeof(CharacterController));
            RoleParts(s, "PlayerRole", "PlayerActor");
            s.Obj("PlayerRole/skillAssist", typeof(SkillAssist));
        },
        ["Prefabs/Role/AIRole"] = s =>
        {
            s.Obj("AIRole", typeof(AIActor), typeof(CharacterController));
            RoleParts(s, "AIRole", "AIActor");
            s.Obj("AIRole/agent", typeof(UnityEngine.AI.NavMeshAgent));
            s.Set("AIRole", "AIActor.agentObj", "AIRole/agent");
        },
        ["Prefabs/Icon/Goods"] = s => s.Obj("Goods", typeof(MapCell), typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true,
        ["Prefabs/UISkillButton"] = s => SkillButton(s, "UISkillButton", 0),
        ["Prefabs/UISkillButtonArmor"] = s => SkillButton(s, "UISkillButtonArmor", 3),
        ["Prefabs/KillInfo"] = s =>
        {
            // A kill line fades for 3 s, then the oldest line goes.
            TweenAlpha fade = s.Obj("KillInfo", typeof(Text), typeof(TweenAlpha)).GetComponent<TweenAlpha>();
            fade.to = 0;
            fade.duration = 3;
            fade.onFinished = () => GameMain.Instance.HideKillInfo();
        },
        [Const.prefab_bullet] = s => s.Obj("Bullet", typeof(GunBullet), typeof(SphereCollider)).GetComponent<SphereCollider>().isTrigger = true,
        [Const.prefab_fist] = s => s.Obj("Fist", typeof(Bullet), typeof(SphereCollider)).GetComponent<SphereCollider>().isTrigger = true,
        ["Prefabs/Effect/Infrared"] = s => s.Obj("Infrared", typeof(Infrared)),
        ["Prefabs/Effect/Hit"] = s => s.Obj("Hit"),
        ["UI/GuideDialog"] = s => s.Obj("UIGuideDialog", typeof(UIGuideDialog)),
        ["UI/TaskInfo"] = s => TaskRow(s),
        ["Prefabs/Effect/UI/BaoXiang_kelingqu"] = s => s.Obj("BaoXiang_kelingqu"),
        ["UI/HeadItem"] = s => HeadRow(s, typeof(HeadItem), typeof(HeadInfo)),
        ["UI/HeadFrameItem"] = s => HeadRow(s, typeof(HeadFrameItem), typeof(HeadFrameInfo)),
    };

    /// <summary>A row of the head picker: four hidden cells, each an Image with a hidden frame.</summary>
    static void HeadRow(Builder s, Type row, Type cell)
    {
        // The row type's name is both the root path and the prefix of its field, e.g.
        // "HeadItem.headInfoList".
        s.Obj(row.Name, row);
        for (int i = 0; i < 4; i++)
        {
            // Cells headInfoList0..3 each get a headFrame child, and both start hidden.
            s.Obj(row.Name + "/headInfoList" + i, typeof(Image), cell).SetActive(false);
            s.Obj(row.Name + "/headInfoList" + i + "/headFrame", typeof(Image)).SetActive(false);
        }
        s.Size(row.Name, row.Name + ".headInfoList", 4);
    }

    /// <summary>A task row: four reward slots, each holding its image and amount text.</summary>
    static void TaskRow(Builder s)
    {
        s.Obj("TaskInfo", typeof(TaskInfo));
        // Reward names are in slot order: awardPanel1 holds exp and awardPanel4 holds mas.
        string[] rewards = { "exp", "act", "gold", "mas" };
        for (int i = 0; i < 4; i++)
        {
            // For i = 0 this gives TaskInfo/awardPanel1/expImage and expText, bound to
            // TaskInfo.expImage and TaskInfo.expText.
            string slot = "TaskInfo/awardPanel" + (i + 1) + "/" + rewards[i];
            s.Obj(slot + "Image", typeof(Image));
            s.Obj(slot + "Text", typeof(Text));
            s.Set("TaskInfo", "TaskInfo." + rewards[i] + "Image", slot + "Image").Set("TaskInfo", "TaskInfo." + rewards[i] + "Text", slot + "Text");
        }
        // The row finds its DayToDayPanel when it starts; the prefab's own stays hidden and names the row back.
        s.Obj("TaskInfo/dayToDayPanel").SetActive(false);
        s.Obj("TaskInfo/dayToDayPanel", typeof(DayToDayPanel)).GetComponent<DayToDayPanel>().taskInfoPrefab = s["TaskInfo"].GetComponent<TaskInfo>();
    }

    /// <summary>A reward popup layout: slots award1..n, each holding its image and amount text.</summary>
    static void AwardSlots(Builder s, string path, Type panel, int n)
    {
        s.Obj(path, panel);
        for (int i = 1; i <= n; i++)
        {
            // Slots count from 1. For i = 2 this gives path/award2/ad2Image and ad2Text, bound to
            // the panel's ad2Image and ad2Text.
            string slot = path + "/award" + i + "/ad" + i;
            s.Obj(slot + "Image", typeof(Image));
            s.Obj(slot + "Text", typeof(Text));
            s.Set(path, panel.Name + ".ad" + i + "Image", slot + "Image").Set(path, panel.Name + ".ad" + i + "Text", slot + "Text");
        }
    }

    /// <summary>
    /// The battle map: 8 spawn points, 8 grass points and 12 item points around the first ring's centre (200, 200),
    /// the HUD and skill bar under GameMain/UI/Canvas, the managers and the main camera.
    /// </summary>
    static void MapScene(Builder s)
    {
        s.Obj("EventSystem", typeof(EventSystem));
        // Tagged MainCamera so that Camera.main finds it.
        s.Obj("Main Camera", typeof(Camera), typeof(CameraFollow), typeof(CameraShakeEffect), typeof(CameraStretch)).tag = "MainCamera";
        s.Obj("SoundManager", typeof(SoundManager));
        s.Obj("PoisonRingManager", typeof(PoisonRingManager));
        s.Obj("SkillManager", typeof(SkillManager));
        s.Set("SkillManager", "SkillManager.effectInfrared", Prefab("Prefabs/Effect/Infrared")).Set("SkillManager", "SkillManager.effectHit", Prefab("Prefabs/Effect/Hit"))
            .Set("SkillManager", "SkillManager.bulletPrefab", Prefab(Const.prefab_bullet)).Set("SkillManager", "SkillManager.fistPrefab", Prefab(Const.prefab_fist));
        s.Obj("GameMain", typeof(GameMain), typeof(PhotonView));
        // Eight spawn points sit 80 out at 45° steps (x, z): pos0 at (280, 200), pos2 at (200,
        // 280). Grass points sit 40 out, turned 0.4 rad further, so grass0 is at about (236.8,
        // 215.6).
        for (int i = 0; i < 8; i++)
        {
            float a = i * Mathf.PI / 4;
            s.Obj("GameMain/playerPosRoot/pos" + i, typeof(PlayerBirthInfo)).transform.localPosition = new Vector3(200 + 80 * Mathf.Cos(a), 15.05f, 200 + 80 * Mathf.Sin(a));
            s.Obj("GameMain/aiPlayerPosRoot/grass" + i, typeof(PlayerBirthInfo)).transform.localPosition = new Vector3(200 + 40 * Mathf.Cos(a + 0.4f), 15.05f, 200 + 40 * Mathf.Sin(a + 0.4f));
        }
        // Twelve item points sit 60 out at 30° steps: item0 at (260, 200), item3 at (200, 260).
        // They are slightly higher than the spawns (15.23 against 15.05).
        for (int i = 0; i < 12; i++)
        {
            float a = i * Mathf.PI / 6;
            s.Obj("GameMain/itemPosRoot/item" + i, typeof(ItemPosInfo)).transform.localPosition = new Vector3(200 + 60 * Mathf.Cos(a), 15.23f, 200 + 60 * Mathf.Sin(a));
        }
        // The tutorial item sits 5 east of the centre. The tutorial player and bot are placed 10
        // south and 15 north of the centre further down.
        s.Obj("GameMain/guideItemInfo", typeof(GuideItemInfo)).transform.localPosition = new Vector3(205, 15.23f, 200);
        // A wall across the way, 20 south of the ring's centre (clear of the tutorial's player, item and bot).
        BoxCollider wall = s.Obj("Wall", typeof(Wall), typeof(BoxCollider)).GetComponent<BoxCollider>();
        wall.transform.localPosition = new Vector3(200, 16.05f, 180);
        wall.size = new Vector3(8, 4, 1);
        wall.isTrigger = true;
        // Marks this point as the tutorial's rather than a Normal one.
        s.Set("GameMain/guideItemInfo", "GuideItemInfo.refreshID", EnumRefreshID.Guide);
        string canvas = "GameMain/UI/Canvas", info = canvas + "/GameInfo";
        s.Obj(canvas + "/Joystick/Joystick", typeof(Joystick));
        s.Obj(info + "/SkillInfo", typeof(UISkillInfo));
        // Seven icons in rows of four, 110 apart: Skill0 at (300, -250), Skill3 at (630, -250),
        // Skill4 at (300, -140).
        for (int i = 0; i < 7; i++)
        {
            s.Obj(info + "/SkillInfo/Skill" + i).transform.localPosition = new Vector3(300 + 110 * (i % 4), -250 + 110 * (i / 4), 0);
        }
        // Built only after all seven icons exist. The list index equals the Skill number.
        s.Set(info + "/SkillInfo", "UISkillInfo.iconList", Enumerable.Range(0, 7).Select(i => s[info + "/SkillInfo/Skill" + i]).ToList());
        // Each text is bound to the GameMain field of the same name.
        foreach (string text in new[] { "playerNumText", "aliveNumText", "killNumText", "pingLabelText" })
        {
            s.Obj(info + "/" + text, typeof(Text));
            s.Set("GameMain", "GameMain." + text, info + "/" + text);
        }
        // The kill count shows 0 before the first kill.
        s[info + "/killNumText"].GetComponent<Text>().text = "0";
        s.Obj(info + "/pingIcon", typeof(Image));
        s.Obj(canvas + "/killTipsRoot");
        s.Obj(canvas + "/cancelSkill", typeof(Image));
        s.Obj(canvas + "/cureInfo", typeof(CureInfo));
        s.Obj(canvas + "/netReconnected").SetActive(false);
        s.Obj(canvas + "/netReconnected/netReconnectedText", typeof(Text));
        s.Obj(canvas + "/roomInfo/roomNoText", typeof(Text));
        s.Obj(canvas + "/UIGameResult", typeof(UIGameResult)).SetActive(false);
        s.Obj(canvas + "/UIGameResult/gameResultInfoItem", typeof(GameResultRankInfoItem)).SetActive(false);
        s.Obj(canvas + "/UIGameResult/btnRestart", typeof(Button));
        s.Obj(canvas + "/GuideManager", typeof(GuideManager));
        s.Set(canvas + "/GuideManager", "GuideManager.effectGuidePrefab", Prefab("Effect_Guide")).Set("GameMain", "GameMain.guideManager", canvas + "/GuideManager");
        s.Obj("GameMain/guidePlayerBirthInfo", typeof(PlayerBirthInfo)).transform.localPosition = new Vector3(200, 15.05f, 190);
        s.Obj("GameMain/guideAIBirthInfo", typeof(PlayerBirthInfo)).transform.localPosition = new Vector3(200, 15.05f, 215);
        // Binds the HUD parts above to GameMain. Each path must match the one used in its Obj
        // call.
        s.Set("GameMain", "GameMain.uiCanvas", canvas).Set("GameMain", "GameMain.uiSkillInfo", info + "/SkillInfo").Set("GameMain", "GameMain.pingIcon", info + "/pingIcon")
            .Set("GameMain", "GameMain.killTipsRoot", canvas + "/killTipsRoot").Set("GameMain", "GameMain.cancelSkill", canvas + "/cancelSkill")
            .Set("GameMain", "GameMain.cureInfo", canvas + "/cureInfo").Set("GameMain", "GameMain.netReconnected", canvas + "/netReconnected")
            .Set("GameMain", "GameMain.netReconnectedText", canvas + "/netReconnected/netReconnectedText").Set("GameMain", "GameMain.roomInfo", canvas + "/roomInfo")
            .Set("GameMain", "GameMain.roomNoText", canvas + "/roomInfo/roomNoText").Set("GameMain", "GameMain.uiGameResult", canvas + "/UIGameResult")
            .Set("GameMain", "GameMain.killInfoPrefab", Prefab("Prefabs/KillInfo"));
    }

    /// <summary>A role's parts: its controller on the root (2 high, on its feet), the actor with its muzzle, and the name and hp above it.</summary>
    static void RoleParts(Builder s, string root, string type)
    {
        // Both myTransform and ac name the root object itself.
        s.Set(root, type + ".myTransform", root).Set(root, type + ".ac", root).Set(root, "CharacterController.center", new Vector3(0, 1, 0));
        s.Obj(root + "/actor", typeof(Actor));
        // The muzzle is 1 up and 0.8 ahead of the actor.
        s.Obj(root + "/actor/muzzle").transform.localPosition = new Vector3(0, 1, 0.8f);
        s.Set(root + "/actor", "Actor.myTransform", root + "/actor");
        s.Obj(root + "/roleInfo", typeof(RoleInfo));
    }

    /// <summary>A skill bar button: the button on its image, the skill joystick, and hidden armour level marks.</summary>
    static void SkillButton(Builder s, string root, int armorLevels)
    {
        s.Obj(root, typeof(UISkillButton));
        s.Obj(root + "/btnSkill", typeof(Image), typeof(Button));
        // The button uses its own Image as the graphic for its transitions.
        s.Set(root + "/btnSkill", "Button.targetGraphic", root + "/btnSkill");
        s.Obj(root + "/joystick", typeof(Joystick));
        s.Set(root + "/joystick", "Joystick.joystickType", EnumJoystickType.Skill);
        // With armorLevels 0 no marks are made and the armorLevel array is empty. The armour
        // button gets armorLevel0..2.
        for (int i = 0; i < armorLevels; i++)
        {
            s.Obj(root + "/armorLevel" + i, typeof(Image)).SetActive(false);
        }
        s.Size(root, "UISkillButton.armorLevel", armorLevels);
    }

    /// <summary>
    /// Makes each path and hides it. With no paths nothing happens.
    /// </summary>
    static void Off(Builder s, params string[] paths)
    {
        foreach (string p in paths) s.Obj(p).SetActive(false);
    }

    public static void Build(string scene)
    {
        // An unknown scene name is logged and nothing is built.
        if (!table.TryGetValue(scene, out var build)) { Debug.LogError("[Host] no scene " + scene); return; }
        Make(build);
    }

    static List<GameObject> Make(Action<Builder> build)
    {
        var b = new Builder();
        // BeginLoad and EndLoad bracket the whole build. Fill runs after every Obj and Set of the
        // entry.
        Engine.BeginLoad();
        build(b);
        b.Fill();
        Engine.EndLoad(b.roots);
        return b.roots;
    }

    /// <summary>A prefab is kept as an inactive template; Instantiate copies it.</summary>
    public static GameObject Prefab(string path)
    {
        // An unknown path gives null. Each call builds a new template, so Effect_Guide, used in
        // two scenes, is built twice.
        if (!prefabs.TryGetValue(path, out var build)) return null;
        var b = new Builder();
        Engine.BeginLoad();
        build(b);
        b.Fill();
        // Unlike Make, EndLoad gets no roots here. The first root is made into the template
        // instead.
        Engine.EndLoad(new GameObject[0]);
        Engine.MakeTemplate(b.roots[0]);
        // The first root the builder made is returned, so each prefab entry must make its top
        // object first.
        return b.roots[0];
    }
}
