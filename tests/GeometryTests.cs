using System;
using DallaVo.Ui;
using UnityEngine;
using Xunit;

public class GeometryTests
{
    [Theory]
    [InlineData(RenderMode.ScreenSpaceOverlay, false)]
    [InlineData(RenderMode.ScreenSpaceCamera, true)]
    [InlineData(RenderMode.WorldSpace, true)]
    public void ScreenRectangleAndPositionReadBackAsSet(RenderMode renderMode, bool throughCamera)
    {
        Transform parent = new GameObject("Parent").transform;
        // The parent's offset does not change the result, since positions are set in world terms.
        parent.localPosition = new Vector3(100f, 50f, 0f);
        RectTransform element = new GameObject("Element").AddComponent<RectTransform>();
        element.SetParent(parent);
        Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
        canvas.renderMode = renderMode;
        canvas.worldCamera = new GameObject("Camera").AddComponent<Camera>();
        canvas.worldCamera.transform.localPosition = new Vector3(-30f, 20f, -10f);

        // The rectangle is 100 by 40, centred at (60, 40).
        Rect rectangle = Rect.MinMaxRect(10f, 20f, 110f, 60f);
        element.SetScreenRectangle(canvas, rectangle);
        // Without a camera, the world point equals the screen point. Through the camera at (-30,
        // 20): (60 - 30, 40 + 20) = (30, 60).
        Assert.Equal(throughCamera ? new Vector3(30f, 60f, 0f) : new Vector3(60f, 40f, 0f), element.position);
        Assert.Equal(rectangle, element.GetScreenRectangle(canvas));
        Assert.Equal(new[] { new Vector2(10f, 20f), new Vector2(10f, 60f), new Vector2(110f, 60f), new Vector2(110f, 20f) }, element.GetScreenCorners(canvas));

        element.SetScreenPosition(canvas, new Vector2(200f, 300f), RectTransformExtensions.Alignment.TopLeft);
        Assert.Equal(new Vector2(200f, 300f), element.GetScreenPosition(canvas, new Vector2(0f, 1f)));
        // Top-left at (200, 300) with size 100 by 40 puts the centre at (250, 280).
        Assert.Equal(new Vector2(250f, 280f), element.GetScreenPosition(canvas, new Vector2(0.5f, 0.5f)));
        Assert.Throws<ArgumentOutOfRangeException>(() => element.SetScreenPosition(canvas, new Vector2(), (RectTransformExtensions.Alignment)5));
    }
}
