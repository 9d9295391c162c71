// Stand-in for the game's server: daily tasks and activity chests, from the quest and active-box tables in the repo's Assets folder.
using System.Collections.Generic;
using System.IO;
using ProtoCode;

namespace GameServer
{
    public partial class Server
    {
        public const int k_error_reward_claimed = 2006;
        public const int k_error_reward_not_reached = 2007;
        // The task kind (TaskData.type) counted when a match begins.
        public const int k_task_play = 1;

        // Award item ids that are props; any other id becomes an item the role owns.
        static readonly Dictionary<string, int> k_award_props = new Dictionary<string, int> { { "jin-bi", k_prop_gold }, { "youqitong", k_prop_exp } };

        TaskList _taskList;
        LivenessList _livenessList;

        void LoadTaskTables()
        {
            if (_taskList != null)
            {
                return;
            }
            _taskList = UnityEngine.ScriptableObject.CreateInstance<TaskList>();
            _taskList.ParseRawManual(File.ReadAllText(Path.Combine(UnityEngine.Application.dataPath, "Data/Raw/quest.json")));
            _livenessList = UnityEngine.ScriptableObject.CreateInstance<LivenessList>();
            _livenessList.ParseRawManual(File.ReadAllText(Path.Combine(UnityEngine.Application.dataPath, "Data/Raw/active_box.json")));
        }

        /// <summary>
        /// The role's state of a task: claimable once its progress reaches the task's count, until claimed.
        /// </summary>
        ProtoCode.TaskInfo TaskState(Role role, TaskData data)
        {
            ProtoCode.TaskInfo task;
            if (!role.tasks.TryGetValue(data.id, out task))
            {
                task = new ProtoCode.TaskInfo { id = data.id };
                role.tasks[data.id] = task;
            }
            if (task.state != 2)
            {
                task.state = task.curCount >= data.count ? 1 : 0;
            }
            return task;
        }

        /// <summary>
        /// One more done of this kind for each task of that kind, up to its count.
        /// </summary>
        public void CountTask(Role role, int type)
        {
            LoadTaskTables();
            foreach (TaskData data in _taskList.dataList)
            {
                ProtoCode.TaskInfo task = TaskState(role, data);
                if (data.type == type && task.curCount < data.count)
                {
                    task.curCount++;
                }
            }
        }

        /// <summary>
        /// Today's activity: the points of the tasks claimed.
        /// </summary>
        int Activity(Role role)
        {
            int points = 0;
            foreach (TaskData data in _taskList.dataList)
            {
                if (TaskState(role, data).state == 2)
                {
                    points += data.activeValue;
                }
            }
            return points;
        }

        void GetTaskInfo(Session s, C2STaskInfo m)
        {
            Role role = RoleOf(s);
            Log("<- TaskInfo type " + m.type);
            if (role == null)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            LoadTaskTables();
            S2CTaskInfo reply = new S2CTaskInfo { activityCount = Activity(role) };
            reply.boxIDs.AddRange(role.boxIDs);
            foreach (TaskData data in _taskList.GetTaskList(m.type))
            {
                reply.taskInfos.Add(TaskState(role, data));
            }
            Push(s, ProtocolCommand.protobuf_TaskInfo, reply);
        }

        /// <summary>
        /// Type 1 opens the chest with that id once today's activity reaches it; type 2 claims a finished
        /// task. Each is given once; the rewards go to the role and its props are pushed.
        /// </summary>
        void GetReward(Session s, C2SGetReward m)
        {
            Role role = RoleOf(s);
            Log("<- GetReward type " + m.type + " id " + m.id);
            if (role == null)
            {
                PushError(s, k_error_role_mismatch);
                return;
            }
            LoadTaskTables();
            S2CUpProps props = new S2CUpProps();
            if (m.type == 1)
            {
                LivenessData box = _livenessList.dataList.Find(b => b.id == m.id);
                if (box == null || Activity(role) < box.activeValue)
                {
                    PushError(s, k_error_reward_not_reached);
                    return;
                }
                if (role.boxIDs.Contains(m.id))
                {
                    PushError(s, k_error_reward_claimed);
                    return;
                }
                role.boxIDs.Add(m.id);
                foreach (AwardData award in box.awardList)
                {
                    int index;
                    if (k_award_props.TryGetValue(award.itemID, out index))
                    {
                        AddProp(role, index, award.amount, props);
                    }
                    else
                    {
                        role.items.Add(award.itemID);
                    }
                }
            }
            else
            {
                TaskData data = _taskList.dataList.Find(t => t.id == m.id);
                ProtoCode.TaskInfo task = data == null ? null : TaskState(role, data);
                if (task == null || task.state == 0)
                {
                    PushError(s, k_error_reward_not_reached);
                    return;
                }
                if (task.state == 2)
                {
                    PushError(s, k_error_reward_claimed);
                    return;
                }
                task.state = 2;
                AddProp(role, k_prop_gold, data.money, props);
                AddProp(role, k_prop_exp, data.exp, props);
            }
            Push(s, ProtocolCommand.protobuf_GetReward, new S2CGetReward { type = m.type });
            Push(s, ProtocolCommand.protobuf_UpProps, props);
        }

        static void AddProp(Role role, int index, int amount, S2CUpProps props)
        {
            role.info.props[index] += amount;
            props.prop.Add(new PropInfo { index = index, value = role.info.props[index] });
        }
    }
}
