using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Project_Zaldazo.LevelManagement;

namespace Project_Zaldazo.GameObjects
{
    /// <summary>
    /// An abstract class representing a game object within 
    /// the world
    /// </summary>
    public abstract class GameObject
    {
        #region Fields and Properties

        /// <summary>
        /// A boolean determining collisions are code based
        /// </summary>
        protected bool CodeBasedBlocks = true;

        /// <summary>
        /// Top-left corner of the frame in world pixels. WorldRectangle, WorldCenter and
        /// CollisionRectangle are all derived from it.
        /// </summary>
        private Vector2 _worldLocation; // the actual location

        protected Vector2 Velocity; // the amount we're moving

        protected int FrameWidth; // frame width
        protected int FrameHeight; // frame height

        private bool _enabled; // are we enabled?
        protected bool Flipped; // are we flipped?
        protected bool OnGround; // are we on the ground?

        protected float DrawDepth = 0.85f; // our default draw depth

        /// <summary>
        /// Stored relative to the frame's top-left corner; only the CollisionRectangle getter turns
        /// it into world coordinates.
        /// </summary>
        private Rectangle _collisionRectangle; // the currently used rectangle

        // dictionary of our animations for objects
        protected Dictionary<string, Animation> Animations = new Dictionary<string, Animation>(); 
        protected int CollideWidth; // our collide width
        protected int CollideHeight; // our collide height


        // the current animation we're playing
        protected string CurrentAnimation; 
        
        // a reference to the game we're in
        protected Game GameReference;

        // a reference to the level we're in
        protected LevelManager LevelManager;

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// This object's current world location
        /// </summary>
        public Vector2 WorldLocation
        {
            get { return _worldLocation; }
            set { _worldLocation = value; }
        }

        /// <summary>
        /// A representation of this object's world center
        /// </summary>
        public Vector2 WorldCenter
        {
            get
            {
                // The location is truncated before half the frame is added: location (10.7, 5.2)
                // with a 48x48 frame gives (34, 29).
                return new Vector2((int) _worldLocation.X + FrameWidth / 2, (int) _worldLocation.Y + FrameHeight / 2);
            }
        }

        /// <summary>
        /// the bounds of this object in world
        /// </summary>
        public Rectangle WorldRectangle
        {
            get { return new Rectangle((int)_worldLocation.X, (int)_worldLocation.Y, FrameWidth, FrameHeight); }
        }


        /// <summary>
        /// the collision rectangle of this object
        /// </summary>
        public Rectangle CollisionRectangle
        {
            get
            {
                // With Player's (9, 1, 30, 46) inside a frame at world (100, 200), this yields
                // (109, 201, 30, 46).
                return new Rectangle(
                    (int)_worldLocation.X + _collisionRectangle.X,
                    WorldRectangle.Y + _collisionRectangle.Y,
                    _collisionRectangle.Width,
                    _collisionRectangle.Height);
            }
            set { _collisionRectangle = value; }
        }

        #endregion

        private void UpdateAnimation(GameTime gameTime)
        {
            // A finished animation hands over to its NextAnimation. PlayAnimation ignores a null
            // or unknown name, and in that case the finished animation stays current.
            if (Animations.ContainsKey(CurrentAnimation))
            {
                if (Animations[CurrentAnimation].FinishedPlaying)
                {
                    this.PlayAnimation(Animations[CurrentAnimation].NextAnimation);
                }
                else
                {
                    Animations[CurrentAnimation].Update(gameTime);
                }
            }
        }

        /// <summary>
        /// Starts a particular animation, if it exists.
        /// </summary>
        /// <param name="animationName">the named animation</param>
        public void PlayAnimation(string animationName)
        {
            if (animationName != null && Animations.ContainsKey(animationName))
            {
                CurrentAnimation = animationName;
                Animations[animationName].Play();
            }
        }
        /// <summary>
        /// Find and resolve all Horizontal collisions.
        /// </summary>
        /// <param name="moveAmount"></param>
        /// <returns>Altered moveamount</returns>
        private Vector2 HorizontalCollisionTest(Vector2 moveAmount)
        {
            // An exact zero horizontal move needs no test.
            if (System.Math.Abs(moveAmount.X - 0f) < double.Epsilon) return moveAmount;

            // Find our collision bounds if we've moved.
            Rectangle bounds = CollisionRectangle;
            // The move is truncated, so a move under one pixel leaves the bounds unshifted and
            // tests the current spot.
            bounds.Offset((int)moveAmount.X, 0);

            // The edge we're going to be testing.
            Vector2 edge;
            Vector2 edge2;
            if (moveAmount.X < 0) // Left
            {
                // Edge points are inset one pixel from the top and bottom, so a floor or ceiling
                // tile that only touches the box does not stop sideways motion.
                edge = new Vector2(bounds.Left, bounds.Top + 1);
                edge2 = new Vector2(bounds.Left, bounds.Bottom - 1);
            }
            else // Right
            {
                edge = new Vector2(bounds.Right, bounds.Top + 1);
                edge2 = new Vector2(bounds.Right, bounds.Bottom - 1);
            }

            // gather the tiles in those coordinates
            Vector2 tileCoords = LevelManager.CurrentLevel.GetTileCoordinates(edge);
            Vector2 tile2Coords = LevelManager.CurrentLevel.GetTileCoordinates(edge2);

            if (LevelManager.CurrentLevel.CollidableTiles.ContainsKey(tileCoords) ||
                LevelManager.CurrentLevel.CollidableTiles.ContainsKey(tile2Coords))
            {
                moveAmount.X = 0; // kill our x movement because we hit something
                Velocity.X = 0;
            }

            // Perform CodeBasedBlocks collisions.
            if (CodeBasedBlocks)
                if (!LevelManager.CurrentLevel.CollidableTiles.ContainsKey(tile2Coords))
                {
                    tile2Coords.Y++; // Tile below character doesn't exist, so kill forward momentum.
                    // Stops only when neither the tile level with the lower leading edge nor the
                    // one beneath it is collidable, which keeps the object from walking off a
                    // ledge.
                    if (!LevelManager.CurrentLevel.CollidableTiles.ContainsKey(tile2Coords)) {
                        moveAmount.X = 0;
                        Velocity.X = 0;
                    }
                }
            return moveAmount;
        }

        /// <summary>
        /// Handle this character's vertical collisions.
        /// </summary>
        /// <param name="moveAmount"></param>
        /// <returns></returns>
        private Vector2 VerticalCollisionTest(Vector2 moveAmount)
        {
            if (System.Math.Abs(moveAmount.Y - 0f) < double.Epsilon) return moveAmount;

            // find our collision bounds
            var bounds = CollisionRectangle;
            // The offset includes X, which HorizontalCollisionTest has already zeroed if blocked.
            // This tests the position after the allowed horizontal move, so the call order in
            // Update matters.
            bounds.Offset((int)moveAmount.X, (int)moveAmount.Y);

            // the edge we're going to test
            Vector2 edge;
            Vector2 edge2;
            if (moveAmount.Y < 0) // Up
            {
                // Inset one pixel from the left and right, so a wall tile beside the box does not
                // count as floor or ceiling.
                edge = new Vector2(bounds.Left + 1, bounds.Top);
                edge2 = new Vector2(bounds.Right - 1, bounds.Top);
            }
            else // Down
            {
                edge = new Vector2(bounds.Left + 1, bounds.Bottom);
                edge2 = new Vector2(bounds.Right - 1, bounds.Bottom);
            }

            // find the corresponding tile coordinates for those edges
            Vector2 tileCoords = LevelManager.CurrentLevel.GetTileCoordinates(edge);
            Vector2 tile2Coords = LevelManager.CurrentLevel.GetTileCoordinates(edge2);

            // does this contain a tile?
            if (LevelManager.CurrentLevel.CollidableTiles.ContainsKey(tileCoords) ||
                LevelManager.CurrentLevel.CollidableTiles.ContainsKey(tile2Coords))
            {
                // we have hit a tile
                if (moveAmount.Y > 0)
                    OnGround = true; // if we were moving down, we're now on the ground

                // The whole vertical move is dropped, so the object stays where it was this frame
                // instead of moving up to the tile.
                moveAmount.Y = 0; // kill our vertical motion
                Velocity.Y = 0;
            }

            return moveAmount;
        }

        /// <summary>
        /// Update our object
        /// </summary>
        /// <param name="gameTime"></param>
        public virtual void Update(GameTime gameTime)
        {
            // we don't update if we're disabled
            if (!_enabled) return;

            var elapsed = gameTime.ElapsedGameTime.TotalSeconds;
            UpdateAnimation(gameTime);

            // Falling!
            if (System.Math.Abs(Velocity.Y - 0f) > double.Epsilon)
                OnGround = false;

            // find where we should go
            var moveAmount = Velocity * (float)elapsed;

            // test the move amount
            moveAmount = HorizontalCollisionTest(moveAmount);
            // OnGround was cleared above whenever vertical velocity is nonzero; only a downward
            // hit in this call sets it again.
            moveAmount = VerticalCollisionTest(moveAmount);

            // set our new position, determined by the move amounts allowed
            var position = _worldLocation + moveAmount;
            // X stays within 0 and world width minus FrameWidth. Y may reach two tiles above the
            // top, for example -64 with 32-pixel tiles, and down to world height minus
            // FrameHeight.
            position = new Vector2(MathHelper.Clamp(position.X, 0, Camera.WorldRectangle.Width - FrameWidth), // clamp horizontal screen to 0 and screen width - width of the frame
                MathHelper.Clamp(position.Y, 0 - (2 * LevelManager.CurrentLevel.TileHeight), Camera.WorldRectangle.Height - FrameHeight)); // clamp vertical screen to 2 times the tile height above zero and screen height - height of the frame
            _worldLocation = position;

        }

        /// <summary>
        /// Draw the object
        /// </summary>
        /// <param name="spriteBatch"></param>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            // don't draw while we're disabled
            if (!_enabled) return;

            // animation exists
            if (Animations.ContainsKey(CurrentAnimation))
            {
                // draw it!
                var spriteEffect = SpriteEffects.None; // default

                // check if it's flipped -- if so, draw horizontally flipped.
                if (Flipped)
                    spriteEffect = SpriteEffects.FlipHorizontally;

                // Drawing into the camera-transformed WorldRectangle sizes the frame to FrameWidth
                // x FrameHeight on screen.
                spriteBatch.Draw(Animations[CurrentAnimation].Texture, // texture
                    Camera.WorldToScreen(WorldRectangle), // draw position on screen
                    Animations[CurrentAnimation].FrameRectangle, // rectangle of animation
                    Color.White, // standard tinting, normal image
                    0.0f, // standard rotation, none
                    Vector2.Zero, // standard origin (0,0)
                    spriteEffect, // our defined effect - horizontal flipping or not
                    DrawDepth); // the depth of this object in world
            }
        }
    }
}
