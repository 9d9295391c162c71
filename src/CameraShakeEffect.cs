using UnityEngine;

/// <summary>
/// Shakes the camera for a moment (a grenade nearby), then tells OnShakeStopCallback.
/// </summary>
public class CameraShakeEffect : MonoBehaviour
{
    public delegate void ShakeStopHandler();
    public ShakeStopHandler OnShakeStopCallback;
    public float shakeTime = 0.5f;
    public float strength = 0.3f;

    float remainTime;

    public void StartShakeEffect()
    {
        remainTime = shakeTime;
    }

    // After CameraFollow has placed the camera this frame.
    void LateUpdate()
    {
        if (remainTime <= 0)
        {
            return;
        }
        remainTime -= Time.deltaTime;
        transform.position += Random.insideUnitSphere * strength;
        if (remainTime <= 0 && OnShakeStopCallback != null)
        {
            OnShakeStopCallback();
        }
    }
}
