/*
 * Camera contract: a transform matrix, the viewport's position and size, and zoom, plus methods
 * that shift the viewport, center it on a point and test whether a rectangle is in view.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    interface ICamera
    {
        Matrix Transform { get; }
        Vector2 Viewport { get; set; }
        float Zoom { get; set; }
        Vector2 ViewportSize { get; }

        Vector2 AdjustViewport(Vector2 adjustmentAmount);
        void CenterViewport(Vector2 centerPoint);
        bool IsInViewport(Rectangle objectBounds);
    }
}
