/*
 * Maps a UI RectTransform between its own layout and screen pixels for a given canvas, and places
 * it by screen coordinates. The read methods take the four world corners, turn them into screen
 * points through the camera from GetWorldCamera (null for overlay canvases), and GetScreenPosition
 * interpolates inside the box that GetScreenRectangle builds. The write methods first set centred
 * anchors and a chosen pivot. They then convert screen points into the rect's own local space and
 * add the result to localPosition. SetScreenPosition with an Alignment only picks a pivot and
 * hands off to the Vector2 overload.
 */
using UnityEngine;

namespace DallaVo.Ui
{
    public static class RectTransformExtensions
    {
        /// <summary>
        /// Chooses which corner or the centre of the rect is placed on the given screen point;
        /// SetScreenPosition turns each into a pivot, e.g. TopRight becomes (1, 1).
        /// </summary>
        public enum Alignment
        {
            BottomLeft,
            TopLeft,
            TopRight,
            BottomRight,
            Centre
        }

        /// <summary>
        /// Camera and world-space canvases pass their camera; overlay canvases give the conversions
        /// null, which Unity treats as screen space overlay.
        /// </summary>
        private static Camera GetWorldCamera(Canvas canvas)
        {
            // A null canvas is handled like an overlay canvas and also yields null.
            if (canvas != null
                && canvas.renderMode != RenderMode.ScreenSpaceOverlay)
            {
                return canvas.worldCamera;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Corners come in GetWorldCorners order (bottom-left, top-left, top-right, bottom-right),
        /// the same order as the Alignment values.
        /// </summary>
        public static Vector2[] GetScreenCorners(this RectTransform transform, Canvas canvas)
        {
            Camera cam = GetWorldCamera(canvas);
            Vector3[] worldCorners = new Vector3[4];
            Vector2[] screenCorners = new Vector2[4];
            transform.GetWorldCorners(worldCorners);

            for (int i = 0; i < 4; i++)
            {
                screenCorners[i] = RectTransformUtility.WorldToScreenPoint(cam, worldCorners[i]);
            }

            return screenCorners;
        }

        /// <summary>
        /// Returns the axis-aligned box around all four screen corners, so a rotated rect gets the
        /// larger box that encloses it.
        /// </summary>
        public static Rect GetScreenRectangle(this RectTransform transform, Canvas canvas)
        {
            Camera cam = GetWorldCamera(canvas);
            Vector3[] corners = new Vector3[4];
            
            transform.GetWorldCorners(corners);
            var firstCorner = RectTransformUtility.WorldToScreenPoint(cam, corners[0]);
            // Seeding with the first corner as a zero-size rect keeps the screen origin out of the
            // box, which starting from Rect.zero would pull in.
            Rect screenRect = Rect.MinMaxRect(firstCorner.x, firstCorner.y, firstCorner.x, firstCorner.y);
            
            for (int i = 1; i < 4; i++)
            {
                var corner = corners[i];
                var screenPos = RectTransformUtility.WorldToScreenPoint(cam, corner);
                // Rect's xMin/yMin setters keep the opposite edge fixed, so each edge can grow on
                // its own.
                screenRect.xMin = Mathf.Min(screenRect.xMin, screenPos.x);
                screenRect.xMax = Mathf.Max(screenRect.xMax, screenPos.x);
                screenRect.yMin = Mathf.Min(screenRect.yMin, screenPos.y);
                screenRect.yMax = Mathf.Max(screenRect.yMax, screenPos.y);
            }

            return screenRect;
        }

        public static Vector2 GetScreenPosition(this RectTransform transform, Canvas canvas)
        {
            // Uses the rect's own pivot, giving the screen point of that pivot within the bounding
            // box.
            return GetScreenPosition(transform, canvas, transform.pivot);
        }
        public static Vector2 GetScreenPosition(this RectTransform transform, Canvas canvas, Vector2 pivot)
        {
            Rect screenRect = GetScreenRectangle(transform, canvas);
            // Example: xMin 100, xMax 300 and pivot.x 0.25 give x = 150.
            return new Vector2(Mathf.Lerp(screenRect.xMin, screenRect.xMax, pivot.x), Mathf.Lerp(screenRect.yMin, screenRect.yMax, pivot.y));
        }

        /// <summary>
        /// Sets the size and PositionInCanvas of the sprite so that it lies inside the given rectangle.
        /// </summary>
        public static void SetScreenRectangle(this RectTransform transform, Canvas canvas, Rect rectangle)
        {
            Camera cam = GetWorldCamera(canvas);
            Vector2 minXminY = new Vector2(rectangle.xMin, rectangle.yMin);
            Vector2 maxXmaxY = new Vector2(rectangle.xMax, rectangle.yMax);

            // With both anchors at one point, sizeDelta equals the real size, and a centred pivot
            // makes the local points below measure from the rect's centre.
            transform.anchorMin = new Vector2(0.5f, 0.5f);
            transform.anchorMax = new Vector2(0.5f, 0.5f);
            transform.pivot = new Vector2(0.5f, 0.5f);
            
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform, minXminY, cam, out Vector2 minXminYInRect);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform, maxXmaxY, cam, out Vector2 maxXmaxYInRect);

            // Example: corners that map to (-50, -20) and (150, 80) give a centre offset of (50,
            // 30) and a size of (200, 100).
            Vector2 centerPointInRect = (minXminYInRect + maxXmaxYInRect) / 2f;
            Vector2 newSizeDelta = maxXmaxYInRect - minXminYInRect;
            Vector3 centerPointInCanvas = new Vector3(centerPointInRect.x, centerPointInRect.y, 0f);
            // Adding the offset moves the current centre onto the target rectangle's centre.
            transform.localPosition += centerPointInCanvas;
            transform.sizeDelta = newSizeDelta;
        }

        public static void SetScreenPosition(this RectTransform transform, Canvas canvas, Vector2 position, Alignment alignment)
        {
            Vector2 pivot;
            switch (alignment)
            {
                case Alignment.BottomLeft:
                    pivot = new Vector2(0f, 0f);
                    break;

                case Alignment.TopLeft:
                    pivot = new Vector2(0f, 1f);
                    break;

                case Alignment.TopRight:
                    pivot = new Vector2(1f, 1f);
                    break;

                case Alignment.BottomRight:
                    pivot = new Vector2(1f, 0f);
                    break;

                case Alignment.Centre:
                    pivot = new Vector2(0.5f, 0.5f);
                    break;

                // Reached only by an int cast to Alignment that matches no named value.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(alignment));

            }
            SetScreenPosition(transform, canvas, position, pivot);
        }

        /// <summary>
        /// Sets the PositionInCanvas such that the specified pivot point is inside the given position.
        /// </summary>
        public static void SetScreenPosition(this RectTransform transform, Canvas canvas, Vector2 position, Vector2 pivot)
        {
            Camera cam = GetWorldCamera(canvas);
            transform.anchorMin = new Vector2(0.5f, 0.5f);
            transform.anchorMax = new Vector2(0.5f, 0.5f);
            // The pivot is set before converting, so the local point is measured from the new
            // pivot.
            transform.pivot = pivot;
            
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform, position, cam, out Vector2 positionInCanvas);
            Vector3 pivotPositionInCanvas = new Vector3(positionInCanvas.x, positionInCanvas.y, 0f);
            // Shifts the rect by the pivot's offset from the target, so the chosen pivot lands on
            // the screen position, e.g. a top-left pivot for TopLeft.
            transform.localPosition += pivotPositionInCanvas;
        }
    }
}
