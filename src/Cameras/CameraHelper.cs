using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Cameras
{
    /// <summary>
    /// Zoom settings shared by the cameras. DEFAULT_ZOOM is static rather than const, so it can be
    /// changed while running and cameras built afterwards pick up the new value.
    /// </summary>
    static class CameraHelper
    {
        internal const float BASE_ZOOM = 2.0f;
        /*
        1: A heavy zoom. This makes Gollum appear very small and provide a much larger space to view the level in.

        2: (Standard)
            Gollum is "normal" size.
            View spaces ~ 8x8 blocks of space

        3: Gollum appears big-ish in the frame.
            View spaces ~ 5.33x5.33 blocks of space
        */

        internal static float DEFAULT_ZOOM = BASE_ZOOM; //  Refer to zoom factor notes above.
    }

    /// <summary>
    /// Camera that aligns itself so that gollum is in the center horiztonally.
    /// </summary>
    class CenterAligningCamera: Interfaces.ICamera
    {
        public Matrix Transform
        {
            get
            {
                // Translation runs before scaling, so Viewport is in world units. The int casts
                // cut off fractions: a Viewport of (100.7, 0) at zoom 2 puts world x 100 at screen
                // x 0.
                return Matrix.CreateTranslation(-(int) Viewport.X, -(int) Viewport.Y, 0) *
                       Matrix.CreateScale(new Vector3(Zoom, Zoom, 1));
            }
        }

        public Vector2 Viewport { get; set; }

        public float Zoom { get; set; }

        /// <summary>
        /// Visible area in world units. For example, an unzoomed size of 800x480 at zoom 2 shows
        /// 400x240. A zoom of 0 divides by zero.
        /// </summary>
        public Vector2 ViewportSize { get { return viewportUnzoomedSize / Zoom; } }

        private Vector2 viewportUnzoomedSize;

        private Rectangle worldBounds;
        


        public CenterAligningCamera(Vector2 cameraSize, Rectangle cameraBounds, Vector2 viewport, float zoom)
        {
            Viewport = viewport;
            Zoom = zoom;

            viewportUnzoomedSize = cameraSize;
            worldBounds = cameraBounds;
        }

        public CenterAligningCamera(Vector2 cameraSize, Rectangle cameraBounds, Vector2 viewport): 
            this(cameraSize, cameraBounds, viewport, CameraHelper.DEFAULT_ZOOM)
        {

        }

        public CenterAligningCamera(Vector2 cameraSize, Rectangle cameraBounds):
            this(cameraSize, cameraBounds, Vector2.Zero)
        {

        }

        public Vector2 AdjustViewport(Vector2 adjustmentAmount)
        {
            Viewport += adjustmentAmount;
            return Viewport;
        }

        public void CenterViewport(Vector2 centerPoint)
        {
            var halfWidth = ViewportSize.X / 2f;
            // The clamp keeps the left edge at 0 or more and the right edge at worldBounds.Right
            // or less. The lower limit is 0, not worldBounds.Left. Only X is centred; Y is left as
            // it was.
            var xCenter = MathHelper.Clamp(centerPoint.X, halfWidth, worldBounds.Right - halfWidth);

            Viewport = new Vector2(xCenter - halfWidth, Viewport.Y);
        }

        public bool IsInViewport(Rectangle objectBounds)
        {
            // ToPoint cuts off the fractional parts of position and size, so the tested rectangle
            // can be up to one unit smaller than the real view.
            return new Rectangle(Viewport.ToPoint(), ViewportSize.ToPoint()).Intersects(objectBounds);
        }
    }
}
