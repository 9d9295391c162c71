using System;
using UnityEngine;

/// <summary>
/// Tasks data.
/// </summary>
[Serializable]
[DataFromJson(typeof(TaskList), jsonPath = @"Assets/Data/Raw/quest.json", assetPath = "Assets/Resources/Data/Task.asset")]
public class TaskData
{
    /// <summary>
    /// Fields are filled from the quest JSON named in the attribute, so names must match the JSON
    /// keys to load.
    /// </summary>
    public int id;
    public int questType;
    public string questName;
    public string questDes;
    //任务类型
    public int type;
    //需完成的数量
    public int count;
    //活跃度值
    public int activeValue;
    //经验奖励
    public int exp;
    //金币
    public int money;
    //钻石
    public int diamond;
}
