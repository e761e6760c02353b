using Microsoft.Xna.Framework;

namespace Project_Zaldazo.GameObjects
{
    /// <summary>
    /// The view into the world. Its position is kept inside the world, so the view never shows
    /// past the map's edges.
    /// </summary>
    public static class Camera
    {
        #region Fields and Properties

        private static Vector2 _position = Vector2.Zero;

        /// <summary>
        /// The bounds of the world in pixels; Level sets it to the map's size.
        /// </summary>
        public static Rectangle WorldRectangle { get; set; }

        /// <summary>
        /// Width of the view in pixels.
        /// </summary>
        public static int ViewPortWidth { get; set; }

        /// <summary>
        /// Height of the view in pixels.
        /// </summary>
        public static int ViewPortHeight { get; set; }

        /// <summary>
        /// The world point at the top-left corner of the view.
        /// </summary>
        public static Vector2 Position
        {
            get { return _position; }
            set
            {
                _position = new Vector2(
                    MathHelper.Clamp(value.X, WorldRectangle.X, WorldRectangle.Width - ViewPortWidth),
                    MathHelper.Clamp(value.Y, WorldRectangle.Y, WorldRectangle.Height - ViewPortHeight));
            }
        }

        /// <summary>
        /// The part of the world in view.
        /// </summary>
        public static Rectangle ViewPort
        {
            get { return new Rectangle((int)_position.X, (int)_position.Y, ViewPortWidth, ViewPortHeight); }
        }

        #endregion

        /// <summary>
        /// Moves the view by the offset, staying inside the world.
        /// </summary>
        public static void Move(Vector2 offset)
        {
            Position += offset;
        }

        /// <summary>
        /// True when any part of the bounds is in view.
        /// </summary>
        public static bool ObjectIsVisible(Rectangle bounds)
        {
            return ViewPort.Intersects(bounds);
        }

        /// <summary>
        /// Where a world point is on screen.
        /// </summary>
        public static Vector2 WorldToScreen(Vector2 worldLocation)
        {
            return worldLocation - _position;
        }

        /// <summary>
        /// Where a world rectangle is on screen.
        /// </summary>
        public static Rectangle WorldToScreen(Rectangle worldRectangle)
        {
            return new Rectangle(worldRectangle.Left - (int)_position.X, worldRectangle.Top - (int)_position.Y,
                worldRectangle.Width, worldRectangle.Height);
        }
    }
}
