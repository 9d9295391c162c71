/*
 * Marks a class whose data is read by reflection from JSON. The constructor records only the asset
 * data type; jsonPath and assetPath are set as named arguments where the attribute is applied.
 */
using UnityEngine;
using System;

//通过此attr反射读取的字段，要求只表示数据，不会有逻辑，因此字段、类型均为public
//对此attr管理的字段或类型，程序应该当作只读的数据。
[AttributeUsage(AttributeTargets.Class)]
public class DataFromJsonAttribute : System.Attribute
{
    //对于字段，此值应该为表名，对于类型，此值应该为资源文件名
    public string jsonPath;
    public string assetPath;
    public Type assetDataType;

    public DataFromJsonAttribute(Type typeOfAssetData)
    {
        assetDataType = typeOfAssetData;
    }
}
