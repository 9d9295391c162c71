// Stand-in for NGUI's UIEventListener: per-object click handler.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    /// <summary>
    /// The listener on go, added the first time.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    /// <summary>
    /// A click on this object (the message the UI camera sends; public so it can be clicked from
    /// the console).
    /// </summary>
    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
