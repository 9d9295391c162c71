// Stand-in for NGUI's TweenAlpha: fades the alpha of the widget on its object.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;
    /// <summary>What the tween calls when it reaches to (set in the scene).</summary>
    public System.Action onFinished;

    private float _elapsed;

    /// <summary>
    /// Back to the start: elapsed time zero and the widget at from.
    /// </summary>
    public void ResetToBeginning()
    {
        _elapsed = 0f;
        SetAlpha(from);
    }

    /// <summary>
    /// Runs the fade from where it is; it stops itself (disables) at to.
    /// </summary>
    public void Play()
    {
        enabled = true;
    }

    void Update()
    {
        _elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(_elapsed / duration) : 1f;
        SetAlpha(Mathf.Lerp(from, to, t));
        if (t >= 1f)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    void SetAlpha(float a)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = a;
        }
    }
}
