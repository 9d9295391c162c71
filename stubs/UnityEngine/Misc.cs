// Stand-in for Unity's camera, rect transforms, input, immediate-mode GUI and movie playback; kept plain.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        public Vector3 anchoredPosition3D { get => new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z); set => anchoredPosition = value; }
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
        public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size) { if (axis == Axis.Horizontal) sizeDelta.x = size; else sizeDelta.y = size; }
        public enum Axis { Horizontal, Vertical }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, rect.position.z);
            return true;
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 w);
            localPoint = rect.InverseTransformPoint(w);
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => (Camera)Object.FindObjectsOfType<Camera>().FirstOrDefaultTagged();
        public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p);
            float scale = Screen.height / 2f / (orthographic ? orthographicSize : Math.Max(l.z, 0.01f) * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2));
            return new Vector3(Screen.width / 2f + l.x * scale, Screen.height / 2f + l.y * scale, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float scale = Screen.height / 2f / (orthographic ? orthographicSize : Math.Max(s.z, 0.01f) * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2));
            return transform.TransformPoint(new Vector3((s.x - Screen.width / 2f) / scale, (s.y - Screen.height / 2f) / scale, s.z));
        }
        public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
    }

    static class CameraExtensions
    {
        public static Camera FirstOrDefaultTagged(this Camera[] cams)
        {
            foreach (var c in cams) if (c.CompareTag("MainCamera")) return c;
            return null;
        }
    }

    /// <summary>Records its parameters; there are no clips or animation events.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetInteger(string name, int v) => parameters[name] = v;
        public void SetFloat(string name, float v) => parameters[name] = v;
        public void SetBool(string name, bool v) => parameters[name] = v;
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters.Remove(name);
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0f;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void Play(string state, int layer = -1, float time = 0) => parameters["state:" + layer] = state;
        public void CrossFade(string state, float t) => Play(state);
    }
    public class RuntimeAnimatorController : Object { }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public Vector2 position; public TouchPhase phase; public int fingerId; public Vector2 deltaPosition; }
    public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13 }

    public static class Input
    {
        public static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int i) => touches[i];
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;
        public static bool GetMouseButton(int b) => false;
        public static bool GetMouseButtonDown(int b) => false;
        public static bool GetMouseButtonUp(int b) => false;
        public static bool GetKey(KeyCode k) => false;
        public static bool GetKeyDown(KeyCode k) => false;
        public static bool GetKeyUp(KeyCode k) => false;
        public static float GetAxis(string axis) => 0f;
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bg, FullScreenMovieControlMode mode)
        {
            Debug.Log("[Handheld] PlayFullScreenMovie " + path);
            return true;
        }
        public static void Vibrate() { }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
    }
    public class GUISkin { public GUIStyle button = new GUIStyle(), label = new GUIStyle(), box = new GUIStyle(); }
    public class GUILayoutOption { }

    /// <summary>Immediate-mode GUI is not drawn: no OnGUI message is sent, and buttons report no click.</summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;
        public static bool Button(Rect r, string text) => false;
        public static void Label(Rect r, string text) { }
        public static void Label(Rect r, string text, GUIStyle style) { }
        public static void Box(Rect r, string text) { }
    }
    public static class GUILayout
    {
        public static void BeginArea(Rect r) { }
        public static void EndArea() { }
        public static void BeginVertical(params GUILayoutOption[] o) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(params GUILayoutOption[] o) { }
        public static void EndHorizontal() { }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] o) => false;
        public static bool Button(string text, params GUILayoutOption[] o) => false;
        public static void Label(string text, params GUILayoutOption[] o) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] o) { }
        public static GUILayoutOption Width(float w) => new GUILayoutOption();
        public static GUILayoutOption Height(float h) => new GUILayoutOption();
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
        public static string ToJson(object o) => System.Text.Json.JsonSerializer.Serialize(o, o.GetType(), new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData e); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData e); }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current => Object.FindObjectOfType<EventSystem>();
        public bool IsPointerOverGameObject() => Input.touchCount > 0;
        public bool IsPointerOverGameObject(int pointerId) => Input.touchCount > 0;
    }

    public class PointerEventData
    {
        public Vector2 position, delta, pressPosition;
        public Camera pressEventCamera, enterEventCamera;
        public GameObject pointerPress, pointerEnter;
        public int pointerId;
    }
}
