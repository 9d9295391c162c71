/*
 * Plays whole matches through the console's pointer handlers and button calls, then checks
 * movement, pickups, shots, kills, the poison ring, potions, remote players and walls against the
 * game's live state. Each test starts from GameRun.InMatch, so it begins in the Map scene with
 * five bots, and its steps act on that one game world until Dispose resets the engine. The helpers
 * put the player on an item, fire the stick of the slot holding an item, and move the first bot
 * next to the player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The match, driven as the console drives it: the joysticks' pointer handlers and the skill buttons.</summary>
public class CombatTests
{
    /// <summary>
    /// Read again on every use, because each test's match builds its own GameMain and local player.
    /// </summary>
    static PlayerActor Player => GameMain.Instance.localPlayerActor;

    /// <summary>The console's index (Type#N) of the active object of type T on the slot holding itemId.</summary>
    static int Slot<T>(string itemId) where T : Component =>
        Object.FindObjectsOfType<T>().ToList().FindIndex(c => c.GetComponentInParent<UISkillButton>()?.itemId == itemId);

    /// <summary>Stands the player on such an item (one is dropped first when the battle's seed laid none).</summary>
    static void PickUp(string itemId)
    {
        // An item is dropped only when no map cell already holds that id. The 0.2-second wait
        // comes before the lookup below, and First throws if no cell holds the item.
        if (!GameMain.Instance.mapCellDict.Values.Any(c => c.itemData.id == itemId))
        {
            GameMain.Instance.DropReplaceWeapon(new Vector3(120, 0, 120), itemId, 15);
            GameHost.Wait(0.2f);
        }
        // When several cells hold the item, whichever one the dictionary yields first is used.
        MapCell cell = GameMain.Instance.mapCellDict.Values.First(c => c.itemData.id == itemId);
        Player.transform.position = cell.transform.position;
        // Two frames pass so the pickup from standing on the cell takes place before callers check
        // the slot.
        GameHost.Frames(2);
    }

    /// <summary>Presses the slot's skill stick, drags it (dx, dy) and lets go.</summary>
    static void Fire(GameRun run, string itemId, int dx = 50, int dy = 0)
    {
        // The console names the stick Joystick#N, where N is the index of the joystick under the
        // item's skill button.
        string stick = "Joystick#" + Slot<Joystick>(itemId);
        run.Call(stick + ".OnPointerDown 0,0");
        run.Call(stick + ".OnDrag " + dx + "," + dy);
        // The press starts at 0,0 and the drag sets the aim. Two frames pass before the release at
        // the same offset fires.
        GameHost.Frames(2);
        run.Call(stick + ".OnPointerUp " + dx + "," + dy);
    }

    /// <summary>
    /// This always takes the first bot in aiActorDict, so repeated calls in a test move the same
    /// bot again.
    /// </summary>
    static AIActor BotAt(Vector3 offset)
    {
        AIActor bot = GameMain.Instance.aiActorDict.Values.First();
        bot.transform.position = Player.transform.position + offset;
        return bot;
    }

    /// <summary>
    /// Hit points are kept in the role's prop dictionary.
    /// </summary>
    static int Hp(Role role) => role.roleData.propDict[RolePropKey.Hp];

    /// <summary>What GameMain.GameResult recorded: rank, isWin, killName.</summary>
    static object Result(string field) =>
        typeof(GameMain).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GameMain.Instance);

    [Fact]
    public void J25TheMoveJoystickWalksThePlayer()
    {
        using (var run = GameRun.InMatch())
        {
            Vector3 start = Player.transform.position;
            // The move stick takes a press, a begin-drag and a drag. A drag to 0,50 points along
            // +z.
            run.Call("Joystick.OnPointerDown 0,0");
            run.Call("Joystick.OnBeginDrag 0,0");
            run.Call("Joystick.OnDrag 0,50");
            GameHost.Wait(1);
            Assert.Equal(EnumRoleAction.RUN, Player.actor.curAction);
            run.Call("Joystick.OnPointerUp 0,50");
            GameHost.Frames(1);
            // One second of running moves about six units along z with x unchanged. The 5.5 to 6.5
            // window allows for frame timing.
            Assert.InRange(Player.transform.position.z - start.z, 5.5f, 6.5f);
            Assert.Equal(start.x, Player.transform.position.x, 2);
            Assert.Equal(EnumRoleAction.IDLE, Player.actor.curAction);
        }
    }

    [Fact]
    public void J26ItemsArePickedUpStackedAndSwapped()
    {
        using (var run = GameRun.InMatch())
        {
            PickUp("handgun");
            // The first pickup of 15 dropped rounds shows 15/60. A second pickup stacks to 30/60.
            Assert.Contains("UISkillButton(Clone)/numText: 15/60", run.Shown);
            PickUp("handgun");
            Assert.Contains("UISkillButton(Clone)/numText: 30/60", run.Shown);
            // Two armours with durability 100 go on separate spots. The player wears one, it is
            // worn down to 40, and then stepping on the other offers a replace button instead of
            // stacking.
            GameMain.Instance.DropReplaceWeapon(new Vector3(100, 0, 100), "armor_1", 100);
            GameMain.Instance.DropReplaceWeapon(new Vector3(110, 0, 100), "armor_1", 100);
            GameHost.Wait(0.2f);
            PickUp("armor_1");
            Player.roleData.Durability = 40;
            PickUp("armor_1");
            UISkillButton armour = Player.roleData.uiButtonDict["armor_1"];
            Assert.True(armour.btnReplace.activeSelf);
            int cells = GameMain.Instance.mapCellDict.Count;
            // Replacing swaps the armours. The new one is worn at 100 and the old one returns to
            // the map at 40, so the cell count stays the same.
            run.Call("UISkillButton#" + Slot<UISkillButton>("armor_1") + ".OnClickRepalce");
            Assert.False(armour.btnReplace.activeSelf);
            Assert.Equal(100, Player.roleData.Durability);
            Assert.Equal(cells, GameMain.Instance.mapCellDict.Count);
            Assert.Contains(GameMain.Instance.mapCellDict.Values, c => c.itemData.id == "armor_1" && c.num == 40);
        }
    }

    [Fact]
    public void J27AShotHitsABotUsesAmmoAndCoolsDown()
    {
        using (var run = GameRun.InMatch())
        {
            PickUp("handgun");
            // The bot sits 8 units along +x, in line with Fire's default drag of (50, 0).
            AIActor bot = BotAt(new Vector3(8, 0, 0));
            Fire(run, "handgun");
            GameHost.Wait(0.5f);
            // One handgun hit takes 20 of the bot's 100 hit points, and one round is used: 15
            // becomes 14.
            Assert.Equal(80, Hp(bot));
            Assert.Contains("UISkillButton(Clone)/numText: 14/60", run.Shown);
            Fire(run, "handgun");
            // A second shot right away falls inside the cooldown, so no round is used.
            Assert.Contains("UISkillButton(Clone)/numText: 14/60", run.Shown);
            GameHost.Wait(0.5f);
            // The bot is put back next to the player. After the cooldown, the third shot hits for
            // another 20, down to 60.
            bot.transform.position = Player.transform.position + new Vector3(8, 0, 0);
            Fire(run, "handgun");
            GameHost.Wait(0.5f);
            Assert.Equal(60, Hp(bot));
        }
    }

    [Fact]
    public void J30J34KillingEveryBotWinsAndDropsTheirBoxes()
    {
        using (var run = GameRun.InMatch())
        {
            PickUp("handgun");
            // The loop runs over a copy, so it doesn't depend on aiActorDict staying unchanged
            // while bots die.
            foreach (AIActor bot in GameMain.Instance.aiActorDict.Values.ToList())
            {
                // At 10 hit points, a single handgun hit of 20 kills the bot.
                bot.roleData.propDict[RolePropKey.Hp] = 10;
                bot.transform.position = Player.transform.position + new Vector3(8, 0, 0);
                Fire(run, "handgun");
                GameHost.Wait(0.6f);
                Assert.True(bot.roleData.isDead);
            }
            // Five kills clear all five bots, which gives the win at rank 1.
            Assert.Contains("killNumText: 5", run.Shown);
            Assert.Contains("killTipsRoot/KillInfo(Clone): Annie killed", run.Shown);
            // Each dead bot leaves one die_box cell.
            Assert.Equal(5, GameMain.Instance.mapCellDict.Values.Count(c => c.itemData.id == "die_box"));
            Assert.True((bool)Result("isWin"));
            Assert.Equal(1, Result("rank"));
            Assert.True(GameMain.Instance.uiGameResult.gameObject.activeSelf);
            MapCell box = GameMain.Instance.mapCellDict.Values.First(c => c.itemData.id == "die_box");
            int cells = GameMain.Instance.mapCellDict.Count;
            Player.transform.position = box.transform.position + new Vector3(3, 0, 0);
            GameHost.Frames(2);
            Player.transform.position = box.transform.position;
            GameHost.Wait(1);
            // Leaving after one second on the box opens nothing, so the cell count is unchanged
            // two seconds later.
            Player.transform.position += new Vector3(3, 0, 0);
            GameHost.Wait(2);
            Assert.Equal(cells, GameMain.Instance.mapCellDict.Count);
            // Staying 2.2 seconds opens the box. One die_box goes from the map, and its contents
            // add more cells than there were before.
            Player.transform.position = box.transform.position;
            GameHost.Wait(2.2f);
            Assert.Equal(4, GameMain.Instance.mapCellDict.Values.Count(c => c.itemData.id == "die_box"));
            Assert.True(GameMain.Instance.mapCellDict.Count > cells);
        }
    }

    [Fact]
    public void J29J34ABotShootsThePlayerDeadAndTheMatchIsLost()
    {
        using (var run = GameRun.InMatch())
        {
            Player.roleData.propDict[RolePropKey.Hp] = 30;
            AIActor bot = null;
            // Every polled frame puts the first bot 6 units along +x from the player, for up to 30
            // game seconds. The assignment inside the condition keeps the bot for the killName
            // check.
            Assert.True(run.Until(() => (bot = BotAt(new Vector3(6, 0, 0))) == null || Player.roleData.isDead, 30));
            Assert.False((bool)Result("isWin"));
            // The player dies while six are still alive, so the rank is 6.
            Assert.Equal(6, Result("rank"));
            Assert.Equal(bot.roleData.nickName, Result("killName"));
            Assert.True(GameMain.Instance.uiGameResult.gameObject.activeSelf);
        }
    }

    [Fact]
    public void J31OutsideTheRingHurts()
    {
        using (var run = GameRun.InMatch())
        {
            // This point is far outside the ring, whose first centre is (200, 15.05, 200) at scale
            // 200.
            Player.transform.position = new Vector3(200, 15.05f, 450);
            GameHost.Wait(3.05f);
            // About three seconds outside costs 6 hit points, taking 100 down to 94.
            Assert.Equal(94, Hp(Player));
            Assert.True(GameMain.Instance.poisonEffect.activeSelf);
            AIActor bot = GameMain.Instance.aiActorDict.Values.First();
            // Both the bot and its agentObj are moved, so the bot stands outside the ring with the
            // player.
            bot.transform.position = bot.agentObj.transform.position = Player.transform.position;
            GameHost.Wait(6);
            Assert.True(Hp(bot) < 100);
        }
    }

    [Fact]
    public void J28APotionCuresUnlessAimingInterruptsIt()
    {
        using (var run = GameRun.InMatch())
        {
            // Two potions are dropped, then picked up by standing on them.
            GameMain.Instance.DropReplaceWeapon(new Vector3(100, 0, 100), "potion_hp_1", 2);
            GameHost.Wait(0.2f);
            Player.transform.position = new Vector3(100, 15.05f, 100);
            GameHost.Frames(2);
            // Hit points drop to 30 so any cure can be seen.
            Player.roleData.propDict[RolePropKey.Hp] = 30;
            string potion = "UISkillButton#" + Slot<UISkillButton>("potion_hp_1");
            run.Call(potion + ".OnClickSKill");
            GameHost.Wait(1);
            // Firing the fist one second into the cure stops it, so hit points stay at 30 and no
            // potion is used.
            Fire(run, "fist");
            Assert.False(GameMain.Instance.IsSupplying());
            GameHost.Wait(3);
            Assert.Equal(30, Hp(Player));
            run.Call(potion + ".OnClickSKill");
            // An uninterrupted cure adds 40, from 30 to 70, and uses one of the two potions.
            GameHost.Wait(3.2f);
            Assert.Equal(70, Hp(Player));
            Assert.Equal(1, (int)Player.roleData.itemNumDict["potion_hp_1"]);
        }
    }

    [Fact]
    public void J35ARemotePlayersShotHurtsAndOnlyTheLocalDeathEndsTheMatch()
    {
        using (var run = GameRun.InMatch())
        {
            // Another player's copy, as PUN makes it on this client: the prefab GameMain instantiates, owned by player 2.
            string prefab = Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.modelID).var2;
            PlayerActor remote = PhotonNetwork.Instantiate(prefab, new Vector3(100, 15.05f, 108), Quaternion.identity, 0).GetComponent<PlayerActor>();
            // isLocal is private, so it is set to false through reflection to make this copy act
            // as another client's player.
            typeof(PlayerActor).GetField("isLocal", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(remote, false);
            remote.roleData.id = 2001;
            remote.roleData.nickName = "Remote";
            Player.transform.position = new Vector3(100, 15.05f, 100);
            GameHost.Frames(2);
            // Two frames after spawning, GameMain has registered the copy under its id 2001.
            Assert.Same(remote, GameMain.Instance.serverPlayerActorDict[remote.roleData.id]);
            // The shot goes along -z from z 108 toward the local player at z 100.
            remote.photonView.RPC("ReadyOpenFireRPC", PhotonTargets.All, new Vector3(0, 0, -1), 3002, Vector3.zero);
            GameHost.Wait(0.6f);
            // The hit takes 20 from the local player's 100 hit points, and the shooter then
            // returns to idle.
            Assert.Equal(80, Hp(Player));
            Assert.Equal(EnumRoleAction.IDLE, remote.actor.curAction);
            AIActor bot = BotAt(new Vector3(0, 0, 40));
            remote.roleData.propDict[RolePropKey.Hp] = 1;
            bot.roleData.scopePosition = remote.transform.position;
            // The grenade lands on the remote player, who has 1 hit point and dies. The result
            // screen stays hidden because only the local player's death ends the match.
            bot.GrenadeHurtLogic(3004);
            Assert.True(remote.roleData.isDead);
            Assert.False(GameMain.Instance.uiGameResult.gameObject.activeSelf);
        }
    }

    [Fact]
    public void J32AWallStopsABullet()
    {
        using (var run = GameRun.InMatch())
        {
            PickUp("handgun");
            // Here a wall stands between the player and the bot 10 units along +z. The (0, 50)
            // drag aims at the bot, yet its hit points stay at 100.
            Player.transform.position = new Vector3(200, 15.05f, 175);
            AIActor bot = BotAt(new Vector3(0, 0, 10));
            Fire(run, "handgun", 0, 50);
            GameHost.Wait(0.5f);
            Assert.Equal(100, Hp(bot));
        }
    }
}
