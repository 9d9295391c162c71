/*
 * Checks how a match begins: the player at a spawn slot with two starting buttons, five distinctly
 * named and armed bots, items from the refresh groups, the ring plan and the info counters. It
 * also checks that the battle seed alone fixes the items and the ring, that an unmatched bot table
 * falls back to its last row, and that ping and reconnection show as they should. Finally, another
 * client's bots and hits arriving through RPCs are checked.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MatchStartTests
{
    [Fact]
    public void PlayStartsAMatchAgainstNamedArmedBotsWithItemsAndARingPlan()
    {
        using (var run = GameRun.InMatch())
        {
            GameMain main = GameMain.Instance;
            PlayerActor player = main.localPlayerActor;
            Assert.True(PlayerData.Instance.isAIModel);
            Assert.Equal("Annie", player.name);
            Assert.Contains(main.posSlots, p => p.transform.position == player.transform.position);
            // A fresh player holds only the fist and roll buttons, in that order.
            Assert.Equal(new[] { "fist", "roll" }, player.roleData.uiButtonDict.Keys);
            var bots = main.aiActorDict.Values.ToList();
            Assert.Equal(5, bots.Count);
            Assert.Equal(5, bots.Select(b => b.name).Distinct().Count());
            Assert.All(bots, b => Assert.Contains(DataManager.Instance.robotNameList.dataList, n => n.name == b.roleData.nickName));
            Assert.All(bots, b => Assert.True(b.weaponDataDict.ContainsKey("roll") && b.weaponDataDict.Count > 1));
            var groupItems = DataManager.Instance.itemRefreshGroupList.dataList.SelectMany(g => g.item).ToList();
            Assert.NotEmpty(main.mapCellDict);
            // Every item laid on the map must come from some refresh group's item list.
            Assert.All(main.mapCellDict.Values, c => Assert.Contains(c.itemData.id, groupItems));
            PoisonRingManager ring = PoisonRingManager.Instance;
            Assert.Equal(4, ring.bigPosList.Count);
            Assert.Equal(new Vector3(200, 15.05f, 200), ring.bigPosList[0]);
            Assert.Equal(200f, ring.CurScale);
            // Six are alive: the player plus five bots.
            Assert.Contains("GameInfo/aliveNumText: 6", run.Shown);
            Assert.Contains("GameInfo/playerNumText: /6", run.Shown);
            Assert.Contains("GameInfo/killNumText: 0", run.Shown);
            // A minute of play stays in Map with no exception logged.
            GameHost.Wait(60);
            Assert.Equal("Map", run.Scene);
            Assert.DoesNotContain("Exception:", run.Log);
        }
    }

    /// <summary>With no bot row at the player's death count or below it, the table's last row serves.</summary>
    [Fact]
    public void ABotTableWithoutThePlayersDeathCountFallsBackToItsLastRow()
    {
        var list = new RobotCreateList();
        list.ParseRawManual("[{\"id\": 4, \"winNum\": 9, \"sumNum\": 9, \"kd\": 1, \"death\": 3, \"robotTypeID\": \"normal\"}]");
        // The pick runs on a worker and is waited on for at most five seconds, so a pick that
        // never returns fails the test instead of hanging it.
        var pick = Task.Run(() => list.GetRobotCreateData(0, 0, 0, 0));
        Assert.True(pick.Wait(5000));
        Assert.Equal(4, pick.Result.id);
    }

    /// <summary>Each client lays the items and plans the ring from the battle's seed, so all see the same.</summary>
    [Fact]
    public void TheBattleSeedDecidesTheItemsAndTheRing()
    {
        using (var run = GameRun.InTitle())
        {
            // Loads Map directly with a one-player room, three bots and the given seed, and waits
            // for the three bots. It returns the item ids with their positions, followed by the
            // ring's small positions.
            string Plan(int seed)
            {
                PlayerData.Instance.roomName = "1";
                PlayerData.Instance.roomPlayerCount = 1;
                PlayerData.Instance.robotNum = 3;
                PlayerData.Instance.randomSpeed = seed;
                SceneManager.LoadScene("Map");
                GameHost.Frames(1);
                Assert.True(run.Until(() => GameMain.Instance != null && GameMain.Instance.aiActorDict.Count == 3));
                var items = GameMain.Instance.mapCellDict.Values.Select(c => c.itemData.id + c.transform.position);
                return string.Join(",", items.Concat(PoisonRingManager.Instance.smallPosList.Select(p => p.ToString())));
            }
            string first = Plan(42);
            // The same seed must give the same plan on a second load, and a different seed must
            // give a different plan.
            Assert.Equal(first, Plan(42));
            Assert.NotEqual(first, Plan(7));
        }
    }

    [Fact]
    public void PingShowsAndTheBannerFollowsTheConnection()
    {
        using (var run = GameRun.InMatch())
        {
            Assert.Contains("GameInfo/pingLabelText: 10ms", run.Shown);
            Assert.Equal("icon_ping_green", GameMain.Instance.pingIcon.sprite.name);
            // Disconnecting shows the lost-connection banner at once, then Reconnected. After that
            // the banner goes and the Photon state is back to Game.
            run.Call("PhotonNetwork.Disconnect");
            GameHost.Frames(1);
            Assert.Contains("netReconnectedText: Connection lost. Reconnecting...", run.Shown);
            Assert.True(run.Until(() => run.Shown.Contains("netReconnectedText: Reconnected")));
            Assert.True(run.Until(() => !run.Shown.Contains("netReconnectedText")));
            Assert.Equal(EnumPhotonState.Game, PhotonManager.instance.curPhotonState);
        }
    }

    /// <summary>Another client's bots and their hits come in through RPCs (here sent to All, as the one client).</summary>
    [Fact]
    public void BotsOfAnotherClientArriveThroughRpcs()
    {
        using (var run = GameRun.InMatch())
        {
            GameMain main = GameMain.Instance;
            string weapons = "{\"weapon\":{\"0\":{\"id\":\"handgun\",\"n\":20},\"1\":{\"id\":\"roll\",\"n\":-1}}}";
            // The RPC creates bot 50, named Remote, with 20 handgun rounds from the weapons JSON.
            // It is not a local AI, it joins the player's list of other clients' bots, and it
            // raises the alive count from 6 to 7.
            main.photonView.RPC("GenerateCrossAIActorDataRPC", PhotonTargets.All, 50, 2001, new Vector3(150, 15.05f, 150), "Remote", 1, weapons, 2);
            AIActor bot = main.aiActorDict[50];
            Assert.Equal("Remote", bot.name);
            Assert.False(bot.isLocAI);
            Assert.Equal(20, bot.weaponDataDict["handgun"].count);
            Assert.Contains(50, main.localPlayerActor.otherAiIdList);
            Assert.Contains("GameInfo/aliveNumText: 7", run.Shown);
            // Sending 30 for bot 50 leaves it at 70 of its 100 hit points.
            main.localPlayerActor.photonView.RPC("AIRefreshHpRPC", PhotonTargets.All, 50, 30);
            Assert.Equal(70, (int)bot.roleData.propDict[RolePropKey.Hp]);
        }
    }
}
