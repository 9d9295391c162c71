// Stand-in for the game's server: the state it keeps in memory (accounts, their role, the socket sessions).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace GameServer
{
    /// <summary>
    /// A login account; username is the login key (for SDK logins without a name, loginMethod + token).
    /// </summary>
    public class Account
    {
        public int accountId;
        public string username;
        public string password;
        public string loginMethod;
        public Role role;
    }

    /// <summary>
    /// An account's role: the record sent to the client, the items it owns and its stamina state.
    /// </summary>
    public class Role
    {
        public ProtoCode.RoleInfo info;
        public Account account;
        public List<string> items = new List<string>();

        // Stamina as of vitSince; below the maximum one point comes back every vitRecoveryTime seconds
        // counted from vitSince (Server.UpdateVitality brings it up to date).
        public int vitality;
        public DateTime vitSince;
        public int hasBuyCount;
        public int adSeeCount;
        public int winNum, gameSumNum, killNum, deadNum;
        // Place on the boards: today's wins, today's kills, week's wins, week's kills (0 not placed).
        public int[] rank = new int[4];
        // Daily tasks by id (progress; state 0 in progress, 1 claimable, 2 claimed) and the activity chests opened.
        public Dictionary<int, ProtoCode.TaskInfo> tasks = new Dictionary<int, ProtoCode.TaskInfo>();
        public List<int> boxIDs = new List<int>();

        public int roleID
        {
            get { return info.roleID; }
        }

        public int gold
        {
            get { return info.props[Server.k_prop_gold]; }
            set { info.props[Server.k_prop_gold] = value; }
        }
    }

    /// <summary>
    /// One socket connection. It learns its account from GetRoles/CreatRole and its role from
    /// EnterGame/CreatRole.
    /// </summary>
    public class Session
    {
        public Account account;
        public Role role;
        public int region;
        public int pings;
        public System.Threading.Timer lobby;
        public TcpClient client;

        public void Send(int command, byte[] body)
        {
            byte[] frame = new byte[8 + body.Length];
            WriteInt(frame, 0, body.Length);
            WriteInt(frame, 4, command);
            Array.Copy(body, 0, frame, 8, body.Length);
            NetworkStream stream = client.GetStream();
            lock (stream)
            {
                stream.Write(frame, 0, frame.Length);
            }
        }

        static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
