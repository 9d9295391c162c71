using UnityEngine;
using UnityEngine.UI;
using EldaTec;

public class UGUILocalize : MonoBehaviour
{
    /// <summary>
    /// Localization key.
    /// </summary>

    public string key;
    public string Addtext;

    /// <summary>
    /// Text to localize.  Inferred from the key if no value is provided.
    /// </summary>

    public string value
    {
        set
        {
            if (!string.IsNullOrEmpty(value))
            {
                MaskableGraphic uw = GetComponent<MaskableGraphic>();

                Text def = uw as Text;
                if (def != null) def.text = value;
            }
        }
    }

    /// <summary>
    /// Keeps OnEnable from localizing before Start, when the component is first set up.
    /// </summary>
    bool mStarted = false;

    /// <summary>
    /// Localize the widget on enable, but only if it has been started already.
    /// </summary>

    void OnEnable() { if (mStarted) OnLocalize(); }

    /// <summary>
    /// Localize the widget on start.
    /// </summary>

    void Start()
    {
        mStarted = true;
        OnLocalize();
    }

    /// <summary>
    /// Force-localize the widget.
    /// </summary>

    public void OnLocalize()
    {
        // If no localization key has been specified, use the label's text as the key
        if (string.IsNullOrEmpty(key))
        {
            Text lbl = GetComponent<Text>();
            if (lbl != null) key = lbl.text;
        }
        // If we still don't have a key, leave the value as blank
        if (!string.IsNullOrEmpty(key)) value = Localization.Get(key) + Addtext;
    }
}
