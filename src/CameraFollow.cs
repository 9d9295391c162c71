using UnityEngine;

/// <summary>
/// Keeps the camera above and behind the local player.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Vector3 offset = new Vector3(0, 18, -9);

    void LateUpdate()
    {
        if (GameMain.Instance != null && GameMain.Instance.localPlayerActor != null)
        {
            transform.position = GameMain.Instance.localPlayerActor.myTransform.position + offset;
        }
    }
}
