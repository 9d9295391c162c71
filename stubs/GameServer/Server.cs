// Stand-in for the game's server: start/stop, the shared state and the helpers that change it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using ProtoCode;

namespace GameServer
{
    /// <summary>
    /// HTTP (login, serverpost) on 127.0.0.1:port and the game socket on 127.0.0.1:port+1.
    /// Every request is handled under the lock on `sync`; code that reads or changes the state from
    /// another thread while the server runs takes the same lock.
    /// </summary>
    public partial class Server
    {
        public const int k_prop_gold = 0;
        public const int k_prop_level = 1;
        public const int k_prop_exp = 2;
        public const int k_error_name_taken = 1004;
        public const int k_error_role_mismatch = 1005;

        public readonly int port;
        public readonly object sync = new object();
        public bool log = true;
        public Func<DateTime> now = () => DateTime.UtcNow;

        // serverpost
        public int needForceUpdate;
        public string forceUpdateUrl = "http://127.0.0.1/update";
        public bool showNotice;
        public string noticeTitle = string.Empty;
        public string noticeContent = string.Empty;

        // Photon app id per region (EnumPhotonRegion: 0 Eu, 1 Us, 2 Asia).
        public string[] photonAppIds = { "photon-eu", "photon-us", "photon-asia" };

        // Stamina rules.
        public int vitMaxValue = 30;
        public int vitRecoveryTime = 300;
        public int vitRecoveryPoint = 1;
        public int gameConsumeVit = 5;
        public int maxCanBuyCount = 3;
        public int nextCostSc = 50;
        public int nextGotVit = 10;

        // What a new role owns and wears.
        public string[] newRoleItems = { "role_1", "head_1", "head_3", "frame_0", "frame_2" };

        public Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        public Dictionary<int, Role> roles = new Dictionary<int, Role>();
        public List<Session> sessions = new List<Session>();
        public int nextAccountId = 10001;
        public int nextRoleId = 1;

        HttpListener _http;
        TcpListener _tcp;
        volatile bool _running;

        public Server(int port = 8421)
        {
            this.port = port;
        }

        public void Start()
        {
            _http = new HttpListener();
            _http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _http.Start();
            _tcp = new TcpListener(IPAddress.Loopback, port + 1);
            _tcp.Start();
            _running = true;
            StartThread(HttpLoop);
            StartThread(AcceptLoop);
            Log("listening on http://127.0.0.1:" + port + " and tcp 127.0.0.1:" + (port + 1));
        }

        public void Stop()
        {
            _running = false;
            _http.Close();
            _tcp.Stop();
            lock (sync)
            {
                foreach (Session s in sessions)
                {
                    s.client.Close();
                }
                sessions.Clear();
            }
        }

        public Account CreateAccount(string username, string password, string loginMethod = "Account_EvroLio_UI")
        {
            lock (sync)
            {
                Account account = new Account { accountId = nextAccountId++, username = username, password = password, loginMethod = loginMethod };
                accounts[username] = account;
                return account;
            }
        }

        public Account FindAccount(int accountId)
        {
            lock (sync)
            {
                foreach (Account account in accounts.Values)
                {
                    if (account.accountId == accountId)
                    {
                        return account;
                    }
                }
                return null;
            }
        }

        public Role FindRoleByName(string nickName)
        {
            lock (sync)
            {
                foreach (Role role in roles.Values)
                {
                    if (role.info.nickName == nickName)
                    {
                        return role;
                    }
                }
                return null;
            }
        }

        public Role CreateRole(Account account, string nickName)
        {
            lock (sync)
            {
                ProtoCode.RoleInfo info = new ProtoCode.RoleInfo
                {
                    roleID = nextRoleId++,
                    nickName = nickName,
                    vatality = vitMaxValue,
                    headIcon = "head_1",
                    headFrame = "frame_0",
                    modelID = "role_1",
                };
                info.props.AddRange(new[] { 0, 1, 0 });
                Role role = new Role { info = info, account = account, vitality = vitMaxValue, vitSince = now() };
                role.items.AddRange(newRoleItems);
                account.role = role;
                roles[info.roleID] = role;
                return role;
            }
        }

        public void DeleteRole(Role role)
        {
            lock (sync)
            {
                roles.Remove(role.roleID);
                role.account.role = null;
                foreach (Session s in sessions)
                {
                    if (s.role == role)
                    {
                        s.role = null;
                    }
                }
            }
        }

        /// <summary>
        /// The role a session acts for: the one it entered, else its account's.
        /// </summary>
        public Role RoleOf(Session s)
        {
            return s.role ?? (s.account == null ? null : s.account.role);
        }

        public string PhotonAppId(int region)
        {
            return region >= 0 && region < photonAppIds.Length ? photonAppIds[region] : string.Empty;
        }

        /// <summary>
        /// Grants the stamina points recovered since vitSince; returns the stamina now.
        /// </summary>
        public int UpdateVitality(Role role)
        {
            lock (sync)
            {
                DateTime t = now();
                if (role.vitality >= vitMaxValue)
                {
                    role.vitSince = t;
                }
                else
                {
                    long periods = (long)((t - role.vitSince).TotalSeconds / vitRecoveryTime);
                    if (periods > 0)
                    {
                        role.vitality = (int)Math.Min(vitMaxValue, role.vitality + periods * vitRecoveryPoint);
                        role.vitSince = role.vitality >= vitMaxValue ? t : role.vitSince.AddSeconds(periods * vitRecoveryTime);
                    }
                }
                role.info.vatality = role.vitality;
                return role.vitality;
            }
        }

        /// <summary>
        /// Sets the stamina (a match spends it, a purchase adds it); recovery counts from now when
        /// it falls below the maximum.
        /// </summary>
        public void SetVitality(Role role, int value)
        {
            lock (sync)
            {
                UpdateVitality(role);
                role.vitality = Math.Max(0, value);
                role.info.vatality = role.vitality;
            }
        }

        /// <summary>
        /// Seconds left until the next stamina point (0 at the maximum).
        /// </summary>
        public int RemainingVitalitySeconds(Role role)
        {
            lock (sync)
            {
                UpdateVitality(role);
                if (role.vitality >= vitMaxValue)
                {
                    return 0;
                }
                return vitRecoveryTime - (int)(now() - role.vitSince).TotalSeconds;
            }
        }

        /// <summary>
        /// Sends a message to a session under the given command id (a reply or a push).
        /// </summary>
        public void Push(Session s, ProtocolCommand command, IExtensible message)
        {
            MemoryStream body = new MemoryStream();
            if (message != null)
            {
                Serializer.NonGeneric.Serialize(body, message);
            }
            try
            {
                s.Send((int)command, body.ToArray());
            }
            catch (Exception e)
            {
                Log("send " + Name(command) + " failed: " + e.Message);
            }
        }

        /// <summary>
        /// Pushes to every session acting for the role; returns how many got it.
        /// </summary>
        public int Push(int roleId, ProtocolCommand command, IExtensible message)
        {
            List<Session> targets = new List<Session>();
            lock (sync)
            {
                foreach (Session s in sessions)
                {
                    Role role = RoleOf(s);
                    if (role != null && role.roleID == roleId)
                    {
                        targets.Add(s);
                    }
                }
            }
            foreach (Session s in targets)
            {
                Push(s, command, message);
            }
            Log("-> " + Name(command) + " pushed to role " + roleId + " (" + targets.Count + " session(s))");
            return targets.Count;
        }

        public void PushError(Session s, int errorCode)
        {
            Log("-> ErrorCode " + errorCode);
            Push(s, ProtocolCommand.protobuf_ErrorCode, new S2CErrorCode { errorCode = errorCode });
        }

        public void Log(string line)
        {
            if (log)
            {
                Console.WriteLine("[GameServer] " + line);
            }
        }

        static string Name(ProtocolCommand command)
        {
            return command.ToString().Replace("protobuf_", string.Empty);
        }

        static void StartThread(ThreadStart loop)
        {
            Thread thread = new Thread(loop);
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
