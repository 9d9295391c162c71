/*
 * Once, at Start, places this object at a local position picked by screen aspect ratio between two
 * inspector positions.
 */
using UnityEngine;

public class UITransformControl : MonoBehaviour {

    private const float ratio4w3h = 1.3333334f;
    private const float ratio16w9h = 1.7777778f;

	public Vector3 perfectTransformWhen16w9h = new Vector3(0,0,0);
    public Vector3 perfectTransformWhen4w3h = new Vector3(0, 0, 0);

    private Vector3 _currentTransform;
    public Vector3 CurrentTransform { get { return this._currentTransform; } }

	// Use this for initialization
	void Start () {
        float f = 1f * Screen.width / Screen.height;
        _currentTransform = new Vector3();
        // x and y move linearly between the two positions: at an aspect of about 1.556, halfway
        // from 4:3 to 16:9, each is the midpoint; z always takes the 16:9 value.
        _currentTransform.x = perfectTransformWhen4w3h.x + (perfectTransformWhen16w9h.x - perfectTransformWhen4w3h.x) * (f - ratio4w3h) / (ratio16w9h - ratio4w3h);
        _currentTransform.y = perfectTransformWhen4w3h.y + (perfectTransformWhen16w9h.y - perfectTransformWhen4w3h.y) * (f - ratio4w3h) / (ratio16w9h - ratio4w3h);
        _currentTransform.z = perfectTransformWhen16w9h.z;
        this.transform.localPosition = new Vector3(_currentTransform.x, _currentTransform.y, _currentTransform.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
