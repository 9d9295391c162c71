using UnityEngine;

/// <summary>
/// Widens the camera's view while the sniper aims (PlayStretch), holds it where it is when the shot leaves
/// (StopStretch) and brings it back (RestoreCamera).
/// </summary>
public class CameraStretch : MonoBehaviour
{
    public float stretchFieldOfView = 80f;
    public float speed = 40f;

    Camera cam;
    float normalFieldOfView;
    float targetFieldOfView;

    void Awake()
    {
        cam = GetComponent<Camera>();
        normalFieldOfView = targetFieldOfView = cam.fieldOfView;
    }

    public void PlayStretch()
    {
        targetFieldOfView = stretchFieldOfView;
    }

    public void StopStretch()
    {
        targetFieldOfView = cam.fieldOfView;
    }

    public void RestoreCamera()
    {
        targetFieldOfView = normalFieldOfView;
    }

    void Update()
    {
        cam.fieldOfView = Mathf.MoveTowards(cam.fieldOfView, targetFieldOfView, speed * Time.deltaTime);
    }
}
