/*
 * Passes clicks on its GameObject to onPointerClick, with that object as the argument. GetListener
 * reuses a listener already on the object or adds one, so repeated calls share one delegate.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the pointer events of the object it is on to delegates.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onPointerClick;

    public static EventTriggerListener GetListener(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // With no delegate set, a click does nothing.
        if (onPointerClick != null)
        {
            onPointerClick(gameObject);
        }
    }
}
