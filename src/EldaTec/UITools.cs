using UnityEngine;

namespace EldaTec
{
    public static class UITools
    {
        /// <summary>
        /// Makes a copy of the prefab as the last child of parent, keeping the prefab's local placement.
        /// </summary>
        public static GameObject AddChild(GameObject parent, GameObject prefab)
        {
            GameObject go = Object.Instantiate(prefab, parent.transform, false);
            go.layer = parent.layer;
            return go;
        }
    }
}
