// Stand-in for the game's server: a match's end, paid from the rank-reward table, counted into the role's record, tasks and rank boards.
using System.IO;
using System.Linq;
using ProtoCode;

namespace GameServer
{
    public partial class Server
    {
        // The task kinds (TaskData.type) counted for a won match and for each kill.
        public const int k_task_win = 2;
        public const int k_task_kill = 3;
        // Exp for each kill; the match itself gives as much exp as gold.
        public const int k_exp_per_kill = 10;

        RankReawrdList _rankRewardList;
        PlayerLevelDataList _levelList;

        /// <summary>
        /// Rank 1 is a win. The gold is the rank's row of loot.json (0 past the table); exp carries
        /// over into the next levels of playerlevel.json. Replies with the gold, then pushes the props.
        /// </summary>
        void BattleEnd(Session s, C2SBattleEnd m)
        {
            Role role = RoleOf(s);
            Log("<- BattleEnd rank " + m.rank + " kills " + m.killNum + " tasks " + m.taskParams);
            if (role == null)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            if (_rankRewardList == null)
            {
                _rankRewardList = UnityEngine.ScriptableObject.CreateInstance<RankReawrdList>();
                _rankRewardList.ParseRawManual(File.ReadAllText(Path.Combine(UnityEngine.Application.dataPath, "Data/Raw/loot.json")));
                _levelList = UnityEngine.ScriptableObject.CreateInstance<PlayerLevelDataList>();
                _levelList.ParseRawManual(File.ReadAllText(Path.Combine(UnityEngine.Application.dataPath, "Data/Raw/playerlevel.json")));
            }
            bool win = m.rank == 1;
            role.gameSumNum++;
            role.killNum += m.killNum;
            if (win)
            {
                role.winNum++;
                CountTask(role, k_task_win);
            }
            else
            {
                role.deadNum++;
            }
            for (int i = 0; i < m.killNum; i++)
            {
                CountTask(role, k_task_kill);
            }
            RankRewardData reward = _rankRewardList.dataList.Find(r => r.id == m.rank);
            int gold = reward == null ? 0 : reward.rankMoneyCount;
            role.gold += gold;
            int level = role.info.props[k_prop_level];
            int exp = role.info.props[k_prop_exp] + gold + m.killNum * k_exp_per_kill;
            PlayerLevelData row = _levelList.dataList.Find(l => l.level == level);
            while (row != null && exp >= row.expMax)
            {
                exp -= row.expMax;
                level++;
                row = _levelList.dataList.Find(l => l.level == level);
            }
            role.info.props[k_prop_level] = level;
            role.info.props[k_prop_exp] = exp;
            PlaceOnBoards();
            Push(s, ProtocolCommand.protobuf_BattleEnd, new S2CBattleEnd { sc = gold });
            S2CUpProps props = new S2CUpProps();
            foreach (int index in new[] { k_prop_gold, k_prop_level, k_prop_exp })
            {
                props.prop.Add(new PropInfo { index = index, value = role.info.props[index] });
            }
            Push(s, ProtocolCommand.protobuf_UpProps, props);
        }

        /// <summary>
        /// Each role's place among the roles on the win and kill boards (today's and the week's alike),
        /// 0 for none yet.
        /// </summary>
        void PlaceOnBoards()
        {
            Role[] roles = accounts.Values.Where(a => a.role != null).Select(a => a.role).ToArray();
            foreach (Role role in roles)
            {
                int wins = role.winNum == 0 ? 0 : 1 + roles.Count(r => r.winNum > role.winNum);
                int kills = role.killNum == 0 ? 0 : 1 + roles.Count(r => r.killNum > role.killNum);
                role.rank = new[] { wins, kills, wins, kills };
            }
        }
    }
}
