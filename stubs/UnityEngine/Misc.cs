// Stand-in for Unity's camera, rect transforms, gizmos, input, immediate-mode GUI and movie playback; kept plain.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity's camera, rect transform, gizmo, input, GUI and movie types reduced to plain data,
    /// with no-op drawing and fixed results.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector3 anchoredPosition3D { get => new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z); set => anchoredPosition = value; }
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }

    /// <summary>Gizmos draw only in Unity's editor; here nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Matrix4x4 matrix { get; set; }
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    /// <summary>A matrix kept as a plain value: only gizmos take one.</summary>
    public struct Matrix4x4
    {
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The camera and the rectangle's plane are ignored: the point is only re-centred on the
        /// screen middle, and the call always reports success, whereas Unity returns false when the
        /// ray misses the plane.
        /// </summary>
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
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
        public float fieldOfView = 60f, orthographicSize = 5f;
        public bool orthographic;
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
    }


    /// <summary>Records its parameters; there are no clips or animation events.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetInteger(string name, int v) => parameters[name] = v;
    }

    public struct Touch { public int fingerId; }

    public static class Input
    {
        public static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int i) => touches[i];
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bg, FullScreenMovieControlMode mode)
        {
            Debug.Log("[Handheld] PlayFullScreenMovie " + path);
            return true;
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
    }
    public class GUISkin { public GUIStyle button = new GUIStyle(), label = new GUIStyle(); }
    public class GUILayoutOption { }

    /// <summary>Immediate-mode GUI is not drawn: no OnGUI message is sent, and buttons report no click.</summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
    }
    public static class GUILayout
    {
        public static void BeginArea(Rect r) { }
        public static void EndArea() { }
        public static void BeginVertical(params GUILayoutOption[] o) { }
        public static void EndVertical() { }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] o) => false;
        public static GUILayoutOption Width(float w) => new GUILayoutOption();
        public static GUILayoutOption Height(float h) => new GUILayoutOption();
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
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
        /// <summary>
        /// pointerId is ignored and the answer is true whenever any touch is listed, unlike Unity,
        /// which checks UI raycast hits.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) => Input.touchCount > 0;
    }

    public class PointerEventData
    {
        public Vector2 position, delta;
        public Camera pressEventCamera;
    }
}
