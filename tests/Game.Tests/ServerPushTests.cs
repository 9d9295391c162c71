/*
 * Checks messages the test server pushes to the signed-in role: a props update that sets gold and
 * fires the gold callback, an error code shown as text, and rank red dots. Also checks that
 * heartbeats reach the server and that the client opens a new session after its socket is closed.
 */
using System.Linq;
using ProtoCode;
using Xunit;

public class ServerPushTests
{
    [Fact]
    public void PropsErrorsAndRedDotsArePushed()
    {
        using (var run = GameRun.InTitle())
        {
            int gained = 0;
            // The callback stores the value it receives, which is expected to be the new total of
            // 120.
            PlayerData.Instance.OnRefreshPlayerGoldCallback = g => gained = g;
            int roleId = PlayerData.Instance.role_mine.roleID;
            var props = new S2CUpProps();
            props.prop.Add(new PropInfo { index = PlayerData.k_prop_gold, value = 120 });
            run.server.Push(roleId, ProtocolCommand.protobuf_UpProps, props);
            Assert.True(run.Until(() => PlayerData.Instance.gold == 120));
            Assert.Equal(120, gained);

            run.server.Push(roleId, ProtocolCommand.protobuf_ErrorCode, new S2CErrorCode { errorCode = 2003 });
            Assert.True(run.Until(() => run.Shown.Contains("Not enough stamina (2003)")));

            run.server.Push(roleId, ProtocolCommand.protobuf_RedDot, new S2CGetRankRedPoint { todaykill = 1, weekEat = 1 });
            // Setting todaykill and weekEat yields two red dots, stored under keys 2 and 3.
            Assert.True(run.Until(() => Singleton<GameLogicManager>.Instance.rankRedDots.Count == 2));
            Assert.True(Singleton<GameLogicManager>.Instance.rankRedDots.ContainsKey(2) && Singleton<GameLogicManager>.Instance.rankRedDots.ContainsKey(3));
        }
    }

    [Fact]
    public void HeartbeatAndReconnectKeepTheSession()
    {
        using (var run = GameRun.InTitle())
        {
            // Waiting 61 seconds is expected to yield one ping on a session.
            GameHost.Wait(61);
            Assert.True(run.Until(() => run.server.sessions.Any(s => s.pings == 1)));

            // Sessions are copied under the server's sync lock before their clients close. A new
            // session with a role must then connect within 30.
            lock (run.server.sync) foreach (var s in run.server.sessions.ToList()) s.client.Close();
            Assert.True(run.Until(() => run.server.sessions.Any(s => s.role != null && s.client.Connected), 30));
        }
    }
}
