// Stand-in for the Unity engine's vectors, rectangles and screen mapping, which the engine itself
// provides: only the members this project calls. No rotation or scale; with no camera a screen point
// equals the world point, and a camera offsets it by its position.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Rect
    {
        public float xMin;
        public float yMin;
        public float xMax;
        public float yMax;

        public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax)
        {
            return new Rect { xMin = xmin, yMin = ymin, xMax = xmax, yMax = ymax };
        }
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => System.Math.Min(a, b);
        public static float Max(float a, float b) => System.Math.Max(a, b);
        public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta;

        /// <summary>
        /// Bottom-left, top-left, top-right, bottom-right, from the world position less pivot
        /// times size.
        /// </summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // The size here is sizeDelta alone, and anchorMin and anchorMax are ignored. In Unity,
            // sizeDelta is the size less the span between the anchors, so the two match only when
            // the anchors are equal.
            Vector3 origin = position;
            float left = origin.x - pivot.x * sizeDelta.x;
            float bottom = origin.y - pivot.y * sizeDelta.y;
            float right = left + sizeDelta.x;
            float top = bottom + sizeDelta.y;
            fourCornersArray[0] = new Vector3(left, bottom, origin.z);
            fourCornersArray[1] = new Vector3(left, top, origin.z);
            fourCornersArray[2] = new Vector3(right, top, origin.z);
            fourCornersArray[3] = new Vector3(right, bottom, origin.z);
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Camera : Component
    {
    }

    public class Canvas : Component
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        private static Vector3 CameraOffset(Camera cam) => cam == null ? new Vector3() : cam.transform.position;

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            Vector3 offset = CameraOffset(cam);
            return new Vector2(worldPoint.x - offset.x, worldPoint.y - offset.y);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 offset = CameraOffset(cam);
            Vector3 origin = rect.position;
            localPoint = new Vector2(screenPoint.x + offset.x - origin.x, screenPoint.y + offset.y - origin.y);
            // Always true here, unlike Unity, which returns false when the screen point's ray
            // misses the rectangle's plane.
            return true;
        }
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }
}
