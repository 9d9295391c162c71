// Stand-in for NGUI's UICamera: only the camera that the last UI event came through.
public class UICamera : UnityEngine.MonoBehaviour
{
    public static UnityEngine.Camera currentCamera;
}
