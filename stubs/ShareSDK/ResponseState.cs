// Stand-in for ShareSDK's response states reported to the auth handler.
namespace cn.sharesdk.unity3d
{
    public enum ResponseState
    {
        Success,
        Fail,
        Cancel,
    }
}
