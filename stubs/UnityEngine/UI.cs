// Stand-in for Unity's UI (UnityEngine.UI) and UnityEvent: plain components holding their state; the host's `call` plays the clicks.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction a) => listeners.Add(a);
        public void RemoveListener(UnityAction a) => listeners.Remove(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) => listeners.Add(a);
        public void RemoveListener(UnityAction<T0> a) => listeners.Remove(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 v) { foreach (var l in listeners.ToArray()) l(v); }
    }
}

namespace UnityEngine.UI
{
    public class UIBehaviour : MonoBehaviour { }

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform => transform as RectTransform;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => color.a = alpha;
        public virtual void SetAllDirty() { }
    }

    public class MaskableGraphic : Graphic { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
        public TextAnchor alignment;
        public bool supportRichText = true;
        public float preferredWidth => text.Length * fontSize * 0.6f;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        Sprite _overrideSprite;
        public Sprite overrideSprite { get => _overrideSprite ?? sprite; set => _overrideSprite = value; }
        public Type type;
        float m_FillAmount = 1f;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic { public Texture texture; }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }
        public bool IsInteractable() => interactable;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public enum ContentType { Standard, Password = 7, EmailAddress = 6 }
        string _text = "";
        public Text textComponent;
        public Graphic placeholder;
        public ContentType contentType;
        public int characterLimit;
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public string text
        {
            get => _text;
            set { _text = value ?? ""; if (textComponent != null) textComponent.text = _text; onValueChanged.Invoke(_text); }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool _isOn;
        public ToggleGroup group;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn
        {
            get => _isOn;
            set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); }
        }
    }

    public class ToggleGroup : UIBehaviour { public bool allowSwitchOff; }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float _value;
        public float minValue = 0, maxValue = 1;
        public bool wholeNumbers;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get => _value;
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (wholeNumbers) v = Mathf.Round(v); if (v == _value) return; _value = v; onValueChanged.Invoke(v); }
        }
        public float normalizedValue { get => maxValue == minValue ? 0 : (value - minValue) / (maxValue - minValue); set => this.value = minValue + (maxValue - minValue) * value; }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public class OptionData { public string text; public Sprite image; public OptionData() { } public OptionData(string t) { text = t; } }
        int _value;
        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public DropdownEvent onValueChanged = new DropdownEvent();
        public int value
        {
            get => _value;
            set { int v = Math.Max(0, Math.Min(value, options.Count - 1)); if (v == _value) return; _value = v; RefreshShownValue(); onValueChanged.Invoke(v); }
        }
        public void AddOptions(List<string> o) { foreach (var s in o) options.Add(new OptionData(s)); }
        public void AddOptions(List<OptionData> o) => options.AddRange(o);
        public void ClearOptions() { options.Clear(); _value = 0; }
        public void RefreshShownValue() { if (captionText != null && _value < options.Count) captionText.text = options[_value].text; }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public Vector2 normalizedPosition;
        public float verticalNormalizedPosition, horizontalNormalizedPosition;
    }

    public class LayoutGroup : UIBehaviour { }
    public class GridLayoutGroup : LayoutGroup { public Vector2 cellSize, spacing; }
    public class HorizontalLayoutGroup : LayoutGroup { }
    public class VerticalLayoutGroup : LayoutGroup { }
    public class ContentSizeFitter : UIBehaviour { }
    public class CanvasScaler : UIBehaviour { public Vector2 referenceResolution = new Vector2(1136, 640); public float matchWidthOrHeight; }
    public class Mask : UIBehaviour { }
    public class GraphicRaycaster : UIBehaviour { }
    public class Outline : UIBehaviour { }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { public int sortingOrder; public string sortingLayerName = "Default"; public Camera worldCamera; public bool overrideSorting; }
    public class CanvasGroup : Behaviour { public float alpha = 1; public bool interactable = true, blocksRaycasts = true; }
}
