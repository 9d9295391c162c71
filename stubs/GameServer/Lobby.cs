// Stand-in for the game's server: the lobby (a wait, then the battle begin), current ranks and the gold paid for ad videos.
using System.Collections.Generic;
using System.Threading;
using ProtoCode;

namespace GameServer
{
    public partial class Server
    {
        // The lobby's wait before the battle begins (seconds) and the match size, bots included.
        public int matchWillTime = 3;
        public int matchSize = 6;
        int _nextRoomId = 1;

        // Ad settings and the About panel's links, sent in the server post as "ad" (ServerManager's field names)
        // and used for the grants.
        public Dictionary<string, object> ad = new Dictionary<string, object>
        {
            { "s_adIsOpen", true }, { "s_adGameNum", 3 }, { "s_isShowTileAd", true },
            { "s_videoADTitleS", 20 }, { "s_videoADTitleE", 50 }, { "s_videoADTitleTime", 600 },
            { "s_videoADGoldGameReslutS", 20 }, { "s_videoADGoldGameReslutE", 100 }, { "s_videoADtimeGameResult", 300 },
            { "s_videoADPointResult", 5 }, { "s_videoADCountResult", 600 },
            { "s_videoADPointVitality", 10 }, { "s_videoADCountVitality", 3 }, { "s_videoADtimeVitality", 60 },
            { "termsServiceUrl", "http://127.0.0.1/terms" }, { "privacyPolicyUrl", "http://127.0.0.1/privacy" }, { "adChoicesUrl", "http://127.0.0.1/adchoices" },
        };

        void EnterLobby(Session s, C2SEnterLobby m)
        {
            Role role = RoleOf(s);
            Log("<- EnterLobby server " + m.serverID);
            if (role == null)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            Push(s, ProtocolCommand.protobuf_EnterLobby, new S2CEnterLobby { matchWillTime = matchWillTime });
            s.lobby = new Timer(_ => BattleBegin(s, role), null, matchWillTime * 1000, Timeout.Infinite);
        }

        void BattleBegin(Session s, Role role)
        {
            lock (sync)
            {
                if (s.lobby == null)
                {
                    return;
                }
                s.lobby = null;
                UpdateVitality(role);
                SetVitality(role, role.vitality - gameConsumeVit);
                CountTask(role, k_task_play);
                S2CBattleBegin begin = new S2CBattleBegin
                {
                    roomID = _nextRoomId++, pos = 0, roomPersonCount = 1, randomSeed = new System.Random().Next(1, 100000),
                    robotCountNum = matchSize, winNum = role.winNum, gameSumNum = role.gameSumNum, nKillNum = role.killNum, nDeadNum = role.deadNum,
                };
                Log("-> BattleBegin room " + begin.roomID);
                Push(s, ProtocolCommand.protobuf_BattleBegin, begin);
            }
        }

        void LeaveLobby(Session s)
        {
            Log("<- LeaveLobby");
            if (s.lobby != null)
            {
                s.lobby.Dispose();
                s.lobby = null;
            }
            Push(s, ProtocolCommand.protobuf_LeaveLobby, null);
        }

        void GetCurrentRank(Session s, C2SGetCurrentRank m)
        {
            Role role = RoleOf(s);
            Log("<- GetCurrentRank type " + m.type);
            S2CGetCurrentRank reply = new S2CGetCurrentRank { type = m.type };
            reply.rank.AddRange(role == null ? new int[4] : role.rank);
            Push(s, ProtocolCommand.protobuf_GetCurrentRank, reply);
        }

        /// <summary>
        /// A finished ad video: type 1 the result screen's gold, 2 the Title screen's gold.
        /// </summary>
        void UnityADFinish(Session s, C2SSeeUnityAdFinish m)
        {
            Role role = RoleOf(s);
            Log("<- UnityADFinish type " + m.type);
            if (role == null)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            role.gold += (int)ad[m.type == 2 ? "s_videoADTitleE" : "s_videoADGoldGameReslutE"];
            Push(s, ProtocolCommand.protobuf_UnityADFinish, null);
            S2CUpProps props = new S2CUpProps();
            props.prop.Add(new PropInfo { index = k_prop_gold, value = role.gold });
            Push(s, ProtocolCommand.protobuf_UpProps, props);
        }
    }
}
