// Stand-in for the maker's EvroLio resource loader: loads through UnityEngine.Resources.
namespace EvroLio
{
    public static class ResourceLoader
    {
        public static UnityEngine.Object Load(string path) => UnityEngine.Resources.Load(path);
    }
}
