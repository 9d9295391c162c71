// Stand-in for NGUI's NGUITools: only adding a copy of a prefab under a parent.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// A copy of prefab as the last child of parent, at the parent's origin with no rotation and
    /// unit scale. The copy keeps the prefab's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab, parent.transform);
        Transform t = go.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        return go;
    }
}
