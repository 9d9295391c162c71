// Stand-in for the game's server: the socket side, frames [int32 length][int32 command][protobuf body] big-endian, one case per command.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using ProtoCode;

namespace GameServer
{
    public partial class Server
    {
        void AcceptLoop()
        {
            while (_running)
            {
                TcpClient client;
                try
                {
                    client = _tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                client.NoDelay = true;
                Session s = new Session { client = client };
                lock (sync)
                {
                    sessions.Add(s);
                }
                StartThread(() => SessionLoop(s));
            }
        }

        void SessionLoop(Session s)
        {
            byte[] header = new byte[8];
            try
            {
                NetworkStream stream = s.client.GetStream();
                while (ReadFull(stream, header))
                {
                    byte[] body = new byte[ReadInt(header, 0)];
                    if (!ReadFull(stream, body))
                    {
                        break;
                    }
                    ProtocolCommand command = (ProtocolCommand)ReadInt(header, 4);
                    try
                    {
                        lock (sync)
                        {
                            Handle(s, command, body);
                        }
                    }
                    catch (Exception e)
                    {
                        Log("<- " + Name(command) + " failed: " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                if (_running)
                {
                    Log("session error: " + e.Message);
                }
            }
            s.client.Close();
            lock (sync)
            {
                sessions.Remove(s);
            }
        }

        void Handle(Session s, ProtocolCommand command, byte[] body)
        {
            switch (command)
            {
                case ProtocolCommand.protobuf_GetRoles: GetRoles(s, Read<C2SGetRoles>(body)); break;
                case ProtocolCommand.protobuf_CreatRole: CreatRole(s, Read<C2SCreatRole>(body)); break;
                case ProtocolCommand.protobuf_EnterGame: EnterGame(s, Read<C2SEnterGame>(body)); break;
                case ProtocolCommand.protobuf_QueryVitality: QueryVitality(s); break;
                case ProtocolCommand.protobuf_UploadData: UploadData(s, Read<C2SUploadData>(body)); break;
                case ProtocolCommand.protobuf_Ping: Log("<- Ping"); s.pings++; break;
                case ProtocolCommand.protobuf_ChangePhotonServer: ChangePhotonServer(s, Read<C2SChangeServerID>(body)); break;
                case ProtocolCommand.protobuf_ClearRole: ClearRole(s); break;
                case ProtocolCommand.protobuf_EnterLobby: EnterLobby(s, Read<C2SEnterLobby>(body)); break;
                case ProtocolCommand.protobuf_LeaveLobby: LeaveLobby(s); break;
                case ProtocolCommand.protobuf_GetCurrentRank: GetCurrentRank(s, Read<C2SGetCurrentRank>(body)); break;
                case ProtocolCommand.protobuf_UnityADFinish: UnityADFinish(s, Read<C2SSeeUnityAdFinish>(body)); break;
                case ProtocolCommand.protobuf_GetVitality: GetVitality(s); break;
                case ProtocolCommand.protobuf_UnityAD: UnityAD(s, Read<C2SSeeUnityAd>(body)); break;
                case ProtocolCommand.protobuf_TaskInfo: GetTaskInfo(s, Read<C2STaskInfo>(body)); break;
                case ProtocolCommand.protobuf_GetReward: GetReward(s, Read<C2SGetReward>(body)); break;
                case ProtocolCommand.protobuf_BattleEnd: BattleEnd(s, Read<C2SBattleEnd>(body)); break;
                default: Log("<- " + Name(command) + " (" + (int)command + "): no handler, ignored"); break;
            }
        }

        void GetRoles(Session s, C2SGetRoles m)
        {
            Log("<- GetRoles account " + m.accountId);
            Account account = FindAccount(m.accountId);
            if (account == null)
            {
                PushError(s, NetMessageInfoDefine.S2C_Fail_AccountNotExist);
                return;
            }
            if (s.account != account)
            {
                s.role = null;
            }
            s.account = account;
            S2CGetRoles reply = new S2CGetRoles();
            if (account.role != null)
            {
                UpdateVitality(account.role);
                reply.roleInfo.Add(account.role.info);
            }
            Push(s, ProtocolCommand.protobuf_GetRoles, reply);
        }

        void CreatRole(Session s, C2SCreatRole m)
        {
            Log("<- CreatRole account " + m.accountId + " name " + m.nickName);
            Account account = FindAccount(m.accountId);
            if (account == null)
            {
                PushError(s, NetMessageInfoDefine.S2C_Fail_AccountNotExist);
                return;
            }
            s.account = account;
            if (FindRoleByName(m.nickName) != null)
            {
                PushError(s, k_error_name_taken);
                return;
            }
            if (account.role != null)
            {
                // One role per account; the client asks for its roles again on 1005.
                PushError(s, k_error_role_mismatch);
                return;
            }
            s.role = CreateRole(account, m.nickName);
            Push(s, ProtocolCommand.protobuf_CreatRole, new S2CCreatRole { roleInfo = s.role.info });
        }

        void EnterGame(Session s, C2SEnterGame m)
        {
            Log("<- EnterGame role " + m.roleId + " server " + m.serverID + " version " + m.version);
            Role role;
            roles.TryGetValue(m.roleId, out role);
            if (s.account == null && role != null)
            {
                s.account = role.account;
            }
            if (role == null || s.account.role != role)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            s.role = role;
            s.region = m.serverID;
            S2CEnterGame reply = new S2CEnterGame { photonStr = PhotonAppId(m.serverID) };
            foreach (string item in role.items)
            {
                reply.item.Add(new ItemInfo { itemID = item });
            }
            Push(s, ProtocolCommand.protobuf_EnterGame, reply);
        }

        void QueryVitality(Session s)
        {
            Role role = RoleOf(s);
            Log("<- QueryVitality role " + (role == null ? "none, ignored" : role.roleID.ToString()));
            if (role == null)
            {
                return;
            }
            S2CQueryVitality reply = new S2CQueryVitality
            {
                vitMaxValue = vitMaxValue,
                vitality = UpdateVitality(role),
                vitRecoveryTime = vitRecoveryTime,
                vitRecoveryPoint = vitRecoveryPoint,
                gameConsumeVit = gameConsumeVit,
                maxCanBuyCount = maxCanBuyCount,
                hasBuyCount = role.hasBuyCount,
                nextCostSc = nextCostSc,
                nextGotVit = nextGotVit,
                adSeeCount = role.adSeeCount,
                remVitRocTime = RemainingVitalitySeconds(role),
            };
            Push(s, ProtocolCommand.protobuf_QueryVitality, reply);
        }

        void UploadData(Session s, C2SUploadData m)
        {
            Log("<- UploadData role " + m.roleId + " gold " + m.gold + " shop " + m.shopID + " item " + m.itemID + " use " + m.useType);
            Role role = RoleOf(s);
            if (role == null || role.roleID != m.roleId)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            role.gold += m.gold;
            Push(s, ProtocolCommand.protobuf_UploadData, null);
            S2CUpProps props = new S2CUpProps();
            props.prop.Add(new PropInfo { index = k_prop_gold, value = role.gold });
            Push(s, ProtocolCommand.protobuf_UpProps, props);
        }

        void ChangePhotonServer(Session s, C2SChangeServerID m)
        {
            Log("<- ChangePhotonServer server " + m.serverID);
            if (m.serverID < 0 || m.serverID >= photonAppIds.Length)
            {
                PushError(s, NetMessageInfoDefine.unknown_error);
                return;
            }
            s.region = m.serverID;
            Push(s, ProtocolCommand.protobuf_ChangePhotonServer, new S2CChangeServerID { photonStr = PhotonAppId(m.serverID) });
        }

        void ClearRole(Session s)
        {
            Role role = RoleOf(s);
            Log("<- ClearRole role " + (role == null ? "none" : role.roleID.ToString()));
            if (role != null)
            {
                DeleteRole(role);
            }
            Push(s, ProtocolCommand.protobuf_ClearRole, null);
        }

        static T Read<T>(byte[] body)
        {
            return Serializer.Deserialize<T>(new MemoryStream(body));
        }

        static bool ReadFull(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        static int ReadInt(byte[] buffer, int offset)
        {
            return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
        }
    }
}
