// Stand-in for ShareSDK's platform list: only the platforms the game signs in with.
namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        Facebook,
        GooglePlus,
    }
}
