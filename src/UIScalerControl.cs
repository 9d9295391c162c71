/*
 * Scales this object, and the start size of each of its particle systems, by the screen aspect
 * ratio: perfectScaleWhen4w3h at 4:3 and 1 at 16:9.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIScalerControl : MonoBehaviour {

    private const float ratio4w3h = 1.3333334f;
    private const float ratio16w9h = 1.7777778f;
	public float perfectScaleWhen4w3h = 0.75f;

    private float _currentScale;
    public float CurrentScale { get { return this._currentScale; } }

    private Dictionary<ParticleSystem, float> psScaleMapping = new Dictionary<ParticleSystem,float>();
	
	void OnEnable () {
        // Runs only while _currentScale is still 0, so re-enabling the object doesn't compound the
        // scale.
        if (_currentScale == 0)
        {
            float f = 1f * Screen.width / Screen.height;
            // With the default 0.75, a 4:3 screen gives 0.75 and 16:9 gives 1.0; wider screens go
            // past 1, e.g. an aspect of 2.0 gives 0.75 + 0.25 × 1.5 = 1.125.
            _currentScale = perfectScaleWhen4w3h + (1 - perfectScaleWhen4w3h) * (f - ratio4w3h) / (ratio16w9h - ratio4w3h);
            this.transform.localScale = new Vector3(this._currentScale, this._currentScale, this._currentScale);
            ApplyScale(gameObject);
        }
	}
	
    public void ApplyScale(GameObject go)
    {
        ParticleSystem[] pss = GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem ps in pss)
        {
            float scaledSize = 0;
            // The scaled size is stored the first time a system is seen, so repeat calls reapply
            // it rather than multiply startSize again.
            if (psScaleMapping.ContainsKey(ps))
            {
                scaledSize = psScaleMapping[ps];
            }
            else
            {
                scaledSize = _currentScale * ps.startSize;
                psScaleMapping.Add(ps, scaledSize);
            }
            ps.startSize = scaledSize;
        }
    }
}
