/*
 * Loads task rows from the data table and hands out the tasks of one quest type.
 */
using System.Collections;
using System.Collections.Generic;
public class TaskList : AssetData<TaskData>
{
    /// <summary>
    /// Reused result list. Each GetTaskList call clears and refills this same instance and returns
    /// it, so a caller holding an earlier result sees it replaced and loses any reordering it made.
    /// </summary>
    List<TaskData> localLt = new List<TaskData>();
    Dictionary<int, TaskData> dic1 = new Dictionary<int, TaskData>();
    /// <summary>
    /// Keeps table order and skips a row already added, comparing by reference.
    /// </summary>
    public List<TaskData> GetTaskList(int type)
    {
        localLt.Clear();
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].questType == type)
            {
                if (!localLt.Contains(dataList[i]))
                {
                    localLt.Add(dataList[i]);
                }
            }
        }
        return localLt;
    }
    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }
    /// <summary>
    /// Each field is unboxed straight from the parsed Hashtable, so every listed key must be
    /// present and hold a boxed int. A missing key, or a boxed long or double, makes the cast
    /// throw.
    /// </summary>
    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;

        return new TaskData()
        {
            id = (int)hashtable["id"],
            questType = (int)hashtable["questType"],
            questName = hashtable["questName"] as string,
            questDes = hashtable["questDes"] as string,
            type = (int)hashtable["type"],
            count = (int)hashtable["count"],
            activeValue = (int)hashtable["activeValue"],
            exp = (int)hashtable["exp"],
            money = (int)hashtable["money"],
            diamond = (int)hashtable["diamond"],
        };
    }
}
