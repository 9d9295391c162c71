using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIDraggableRotate : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    public Transform _targetTransform;

    public Transform TargetTransform { set { _targetTransform = target = value; } }

    public Transform target;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnBeginDrag(PointerEventData eventData)
    {

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (_targetTransform != null && target != null)
        {
            // Horizontal drag spins target about world up; dragging right turns it left. Nothing
            // moves unless _targetTransform is also set, though only target rotates; TargetTransform
            // sets both.
            target.Rotate(Vector3.down * eventData.delta.x,Space.World);
        }
        
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        
    }
}
