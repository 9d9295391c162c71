using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of every data table: rows parsed from the JSON array at the row type's [DataFromJson] jsonPath.
/// </summary>
public class AssetData<T> : ScriptableObject
{
    public List<T> dataList = new List<T>();

    public virtual void ParseRawManual(string jsonString)
    {
        dataList.Clear();
        ArrayList rows = EvroLio.Utils.FCJson.jsonDecode(jsonString) as ArrayList;
        foreach (object row in rows)
        {
            dataList.Add((T)ConvertData(row));
        }
    }

    /// <summary>
    /// Sets each public field of a new row from the JSON key of the same name.
    /// </summary>
    protected virtual object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;
        object data = Activator.CreateInstance(typeof(T));
        foreach (FieldInfo fi in typeof(T).GetFields())
        {
            if (hashtable.ContainsKey(fi.Name) && hashtable[fi.Name] != null)
            {
                object value = hashtable[fi.Name];
                fi.SetValue(data, fi.FieldType.IsEnum ? Enum.ToObject(fi.FieldType, value) : Convert.ChangeType(value, fi.FieldType));
            }
        }
        return data;
    }

    /// <summary>
    /// A hot-update bundle replaces the whole table when it holds the asset named after assetPath.
    /// </summary>
    public void InitHotData(AssetBundle assetBundle)
    {
        DataFromJsonAttribute attr = typeof(T).GetCustomAttribute<DataFromJsonAttribute>();
        string assetName = Path.GetFileName(attr.assetPath);
        if (assetBundle.Contains(assetName))
        {
            AssetData<T> hotData = assetBundle.LoadAsset(assetName) as AssetData<T>;
            dataList.Clear();
            dataList.AddRange(hotData.dataList);
        }
    }

    /// <summary>
    /// The summed weight of the rows that match.
    /// </summary>
    protected int SumWeight(Predicate<T> match, Func<T, int> weight)
    {
        int sum = 0;
        foreach (T row in dataList.FindAll(match))
        {
            sum += weight(row);
        }
        return sum;
    }

    /// <summary>
    /// The matching row whose share of the summed weight holds value, a number in [0, SumWeight).
    /// </summary>
    protected T PickByWeight(Predicate<T> match, Func<T, int> weight, int value)
    {
        foreach (T row in dataList.FindAll(match))
        {
            value -= weight(row);
            if (value < 0)
            {
                return row;
            }
        }
        return default(T);
    }
}
