// Stand-in for InJoy.AssetBundleSystem's UnityEntity: the base of a scene object the asset-bundle system manages; nothing of it is used.
namespace InJoy.AssetBundleSystem
{
    public class UnityEntity : UnityEngine.MonoBehaviour
    {
    }
}
