// Stand-in for Unity's UI (UnityEngine.UI) and UnityEvent: plain components holding their state; the host's `call` plays the clicks.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) => listeners.Add(a);
        public void Invoke(T0 v) { foreach (var l in listeners.ToArray()) l(v); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public RectTransform rectTransform => transform as RectTransform;
        /// <summary>
        /// Empty in this stub; Unity marks the graphic's layout, vertices and material for rebuild.
        /// </summary>
        public virtual void SetAllDirty() { }
    }

    public class MaskableGraphic : Graphic { }


    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        Sprite _overrideSprite;
        public Sprite overrideSprite { get => _overrideSprite ?? sprite; set => _overrideSprite = value; }
        float m_FillAmount = 1f;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        /// <summary>
        /// Does nothing here; Unity resizes the RectTransform to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }


    public class Selectable : MonoBehaviour
    {
        public Graphic targetGraphic;
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }
    }

    public class Button : Selectable { }

    public class InputField : Selectable
    {
        string _text = "";
        public Text textComponent;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public string text
        {
            get => _text;
            set { _text = value ?? ""; if (textComponent != null) textComponent.text = _text; onValueChanged.Invoke(_text); }
        }
    }


    public class Slider : Selectable
    {
        float _value;
        public float minValue = 0, maxValue = 1;
        public bool wholeNumbers;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value
        {
            get => _value;
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (wholeNumbers) v = Mathf.Round(v); if (v == _value) return; _value = v; onValueChanged.Invoke(v); }
        }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public class OptionData { public string text; public OptionData() { } public OptionData(string t) { text = t; } }
        int _value;
        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public DropdownEvent onValueChanged = new DropdownEvent();
        public int value
        {
            get => _value;
            set { int v = Math.Max(0, Math.Min(value, options.Count - 1)); if (v == _value) return; _value = v; RefreshShownValue(); onValueChanged.Invoke(v); }
        }
        public void RefreshShownValue() { if (captionText != null && _value < options.Count) captionText.text = options[_value].text; }
    }

    public class GraphicRaycaster : MonoBehaviour { }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { public int sortingOrder; public string sortingLayerName = "Default"; public bool overrideSorting; }
}
