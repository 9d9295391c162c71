/*
 * Chooses a robot profile row from a player's death count, wins, games played and kill/death
 * value. GetRobotCreateData narrows the rows to the nearest death count at or below the given one.
 * It then keeps rows whose win and game thresholds cover the player and takes the one with the
 * closest kd. Each stage falls back to a last row when it finds nothing. InitHotData replaces the
 * rows with those from an asset bundle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[DataFromJson(typeof(RobotCreateList), jsonPath = "Assets/Data/Raw/RobotCreate.json", assetPath = "Assets/Data/RobotCreate.asset")]
[System.Serializable]
public class RobotCreateData
{
	public  int id;
	public  int      winNum;
	public  int       gameSumNum;
	public string     robotTypeID;
	public int kd;
	public int death;
}


public class RobotCreateList : AssetData<RobotCreateData>
{
	public RobotCreateList() : base()
	{
		
	}

    /// <summary>
    /// 初始化热更新表配置，重新生成HMRobotCreate表的MAP
    /// </summary>
    /// <param name="assetBundle"></param>
    public void InitHotData(AssetBundle assetBundle)
    {
        // Without the asset, the current rows stay as they are.
        if (assetBundle.Contains("RobotCreate.asset"))
        {
            UnityEngine.Object obj = assetBundle.LoadAsset("RobotCreate.asset");
            RobotCreateList RobotCreatelist = obj as RobotCreateList;

            dataList.Clear();
            dataList.AddRange(RobotCreatelist.dataList);
        }
    }

    /// <summary>
    /// 根据胜场、游戏场数获取机器人等级
    /// </summary>
    /// <param name="winNum"></param>
    /// <param name="sumNum"></param>
    /// <returns></returns>
    public RobotCreateData GetRobotCreateData(int winNum,int sumNum,int kd,int deathNum)
    {
        RobotCreateData result = null;

        List<RobotCreateData> temp = GetRobotCreateDatasByDeathNum(deathNum);
        // With no row at the starting death count or anything below it down to 0, temp ends null.
        while (temp != null && temp.Count == 0)
        {
            // Steps down one death count at a time. Example: with rows only at death 1, a call
            // with 3 tries 3, then 2, then 1, and keeps the rows at 1.
            deathNum--;
            temp = deathNum < 0 ? null : GetRobotCreateDatasByDeathNum(deathNum);
        }
        if (temp == null)
        {
            // Falls back to the last loaded row, which needs at least one row to exist.
            result = dataList[dataList.Count - 1];
        }
        else
        {
            List<RobotCreateData> list = GetRobotCreateDataByWinNumAndSumNum(temp, winNum, sumNum);
            if (list == null || list.Count == 0)
            {
                // When no row covers the win and game counts, the last row at that death count is
                // used.
                result = temp[temp.Count - 1];
            }
            else
            {
                result = GetRobotCreateDatasByKD(list, kd);
            }
        }

        return result;
    }

    /// <summary>
    /// Picks the row with the smallest |kd - row.kd|, and ties keep the earlier row. For kd 5 with
    /// rows at kd 3 and 7, the kd 3 row wins. The list must be non-empty.
    /// </summary>
    private RobotCreateData GetRobotCreateDatasByKD(List<RobotCreateData> list, int kd)
    {
        int min = Math.Abs(kd - list[0].kd);
        int index = 0;

        for (int i = 1; i < list.Count; i++)
        {
            if (Math.Abs(kd - list[i].kd) < min)
            {
                min = Math.Abs(kd - list[i].kd);
                index = i;
            }
        }

        return list[index];
    }

    private List<RobotCreateData> GetRobotCreateDatasByDeathNum(int deathNum)
    {
        List<RobotCreateData> result = new List<RobotCreateData>();
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].death == deathNum)
            {
                result.Add(dataList[i]);
            }
        }

        return result;
    }

    public List<RobotCreateData> GetRobotCreateDataByWinNumAndSumNum(List<RobotCreateData> list, int winNum, int sumNum)
    {
        List<RobotCreateData> result = new List<RobotCreateData>();
        for (int i = 0; i < list.Count; i++)
        {
            // A row qualifies when both of its thresholds are at least the player's counts. For
            // example, winNum 4 and sumNum 10 match a row with 5 and 12 but not one with 5 and 8.
            if (winNum <= list[i].winNum && sumNum <= list[i].gameSumNum)
            {
                result.Add(list[i]);
            }
        }
        
        return result;
    }

    /// <summary>
    /// 根据胜场、游戏场数获取机器人等级
    /// </summary>
    /// <param name="winNum"></param>
    /// <param name="sumNum"></param>
    /// <returns></returns>
    public RobotCreateData GetRobotCreateDataByWinNumAndSumNum(int winNum, int sumNum)
    {
        // Returns the first row in table order whose thresholds cover both counts.
        for (int i = 0; i < dataList.Count; i++)
        {
            if (winNum <= dataList[i].winNum && sumNum <= dataList[i].gameSumNum)
            {
                return dataList[i];
            }
        }

        //如果都没找到，返回最后一个data
        return dataList[dataList.Count - 1];
    }

	public override void ParseRawManual(string jsonString)
	{
		base.ParseRawManual(jsonString);
	}

	protected override object ConvertData(object go)
	{
		Hashtable hashtable = go as Hashtable;

        // gameSumNum is read from the JSON sumNum column.
        RobotCreateData data = new RobotCreateData
        {
            id = (int)hashtable["id"],
            winNum = (int)hashtable["winNum"],
            gameSumNum = (int)hashtable["sumNum"],
            robotTypeID = hashtable["robotTypeID"] as string,
            kd = (int)hashtable["kd"],
            death = (int)hashtable["death"]
        };

        return data;
	}
}
