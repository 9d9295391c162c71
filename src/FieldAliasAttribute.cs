/*
 * Tags a field with an alias and looks a field up by that alias through reflection.
 * GetFieldInfoByAliasName scans the public fields of the object's runtime type and returns the
 * first whose alias equals the given name (case-sensitive), or null if none does. When aliases
 * repeat, the first match found wins. A null obj throws at GetType.
 */
using UnityEngine;
using System.Reflection;
using System;

[AttributeUsage(AttributeTargets.Field,AllowMultiple=false)]
public class FieldAliasAttribute : System.Attribute
{
    public string AliasName;

    public FieldAliasAttribute(string alias)
    {
        AliasName = alias;
    }

    public static FieldInfo GetFieldInfoByAliasName(object obj,string aliasName)
    {
        Type t = obj.GetType();
        FieldInfo[] fieldInfos = t.GetFields();
        foreach (FieldInfo fi in fieldInfos)
        {
            FieldAliasAttribute[] attrs = fi.GetCustomAttributes(typeof(FieldAliasAttribute),true) as FieldAliasAttribute[];
            if (attrs.Length > 0)
            {
                FieldAliasAttribute attr = attrs[0];
                if (attr.AliasName == aliasName)
                {
                    return fi;
                }
            }
        }
        return null;
    }
}
