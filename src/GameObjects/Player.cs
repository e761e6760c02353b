using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

using Project_Zaldazo.LevelManagement;

namespace Project_Zaldazo.GameObjects
{
    /// <summary>
    /// The keyboard-driven character. It runs, jumps, dies and celebrates, and it keeps the camera
    /// near itself.
    /// </summary>
    public class Player : GameObject
    {
        // the player's fall speed
        private Vector2 fallSpeed = new Vector2(0, 25);

        // the player's movement speed/scale
        private float moveScale = 180.0f;

        // the player's score
        private int _score;

        // we're dead
        private bool _dead;

        // the number of lives the player has left
        private int _livesRemaining = 3;
        private Rectangle _levelEnd;

        #region Properties

        /// <summary>
        /// Determines whether or not our player is dead.
        /// </summary>
        public bool Dead
        {
            get { return _dead; }
        }

        /// <summary>
        /// Gets or sets the player's score.
        /// </summary>
        public int Score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Gets or sets the player's lives.
        /// </summary>
        public int LivesRemaining
        {
            get
            {
                return _livesRemaining;
            }
            set
            {
                // Lives never go below zero, so Kill at zero lives leaves them at zero.
                _livesRemaining = MathHelper.Clamp(value, 0, int.MaxValue);
            }
        }

        /// <summary>
        /// Gets or sets the end of the level.
        /// </summary>
        internal Rectangle LevelEnd
        {
            get { return _levelEnd; }
            set { _levelEnd = value; }
        }

        /// <summary>
        /// Determines whether the animation being played is finished or not.
        /// </summary>
        public bool FinishedAnimation
        {
            // Assumes CurrentAnimation is a loaded key. The constructor starts "idle", so this
            // holds from construction on.
            get { return Animations[CurrentAnimation].FinishedPlaying; }
        }

        #endregion

        #region Initialization

        public Player(Game game, LevelManager levelManager)
        {
            GameReference = game;
            LevelManager = levelManager;

            FrameWidth = 48;
            FrameHeight = 48;

            // Relative to the 48x48 frame this leaves a 9-pixel margin on each side (9 + 30 + 9 =
            // 48) and one pixel at the top and bottom.
            CollisionRectangle = new Rectangle(9, 1, 30, 46); // this makes things easier

            DrawDepth = 0.825f; // a simple depth so we draw after our level, but before our objects

            Enabled = true;

            CodeBasedBlocks = false; // no need for this here with collision rectangle

            LoadContent();

            PlayAnimation("idle"); // default playanimation = idle
        }

        // load all the content
        private void LoadContent()
        {
            // set up our animations
            Animations.Add("idle", new Animation(GameReference.Content.Load<Texture2D>(@"Sprites\Player\Idle"), FrameWidth, "idle"));
            Animations["idle"].LoopAnimation = true;

            Animations.Add("run", new Animation(GameReference.Content.Load<Texture2D>(@"Sprites\Player\Run"), FrameWidth, "run"));
            Animations["run"].LoopAnimation = true;

            Animations.Add("jump", new Animation(GameReference.Content.Load<Texture2D>(@"Sprites\Player\Jump"), FrameWidth, "jump"));
            Animations["jump"].LoopAnimation = false;

            // slow the jump animation down a bit, and make it force back into idle when it's done
            Animations["jump"].FrameLength = 0.08f;
            // When the jump finishes, UpdateAnimation switches to idle. Until then, Update keeps
            // forcing "jump".
            Animations["jump"].NextAnimation = "idle";

            Animations.Add("die", new Animation(GameReference.Content.Load<Texture2D>(@"Sprites\Player\Die"), FrameWidth, "die"));
            Animations["die"].LoopAnimation = false;

            Animations.Add("celebrate", new Animation(GameReference.Content.Load<Texture2D>(@"Sprites\Player\Celebrate"), FrameWidth, "celebrate"));
            Animations["celebrate"].LoopAnimation = false;
            Animations["celebrate"].FrameLength = 0.08f;
            Animations["celebrate"].NextAnimation = "idle";
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Update the player
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            // A dead player gets no input, but gravity, the camera and base movement below still
            // run.
            if (!Dead) // if we're dead, don't give us character control
            {
                string anim = "idle";
                // Horizontal speed is rebuilt from input every frame. Vertical speed carries over
                // so that gravity accumulates.
                Velocity = new Vector2(0, Velocity.Y); // Reset Velocity


                var keyboardState = Keyboard.GetState();

                // if we're celebrating, we can't change our state
                if (CurrentAnimation != "celebrate")
                {
                    if (keyboardState.IsKeyDown(Keys.Left))
                    {
                        Flipped = false;
                        anim = "run";
                        Velocity = new Vector2(-moveScale, Velocity.Y);
                    }

                    // Right is checked after Left, so with both keys held the player faces and
                    // runs right.
                    if (keyboardState.IsKeyDown(Keys.Right))
                    {
                        Flipped = true;
                        anim = "run";
                        Velocity = new Vector2(moveScale, Velocity.Y);
                    }

                    // OnGround reflects last frame's vertical collision. The downward pull added
                    // every frame is what lets it be set again while standing.
                    if (keyboardState.IsKeyDown(Keys.Space) && OnGround)
                    {
                        Jump();
                        anim = "jump";
                    }


                    // && short-circuits, so the next level is loaded only while Up is held over
                    // the level end.
                    if (keyboardState.IsKeyDown(Keys.Up) && CheckLevelTransition())
                    {
                        anim = "celebrate";
                    }
                }

                // if we are doing a jump animation, we can't stay in idle/run animation until jump animation is done
                if (CurrentAnimation == "jump")
                    anim = "jump";
                else if (CurrentAnimation == "celebrate")
                {
                    anim = "celebrate";
                }

                // switch states if we need to
                if (anim != CurrentAnimation)
                {
                    PlayAnimation(anim);
                }
            }
            // Apply the player's fall speed
            Velocity += fallSpeed;

            // Keeps the player's screen X between 200 and 500, using the position from before this
            // frame's move. At screen X 520 the camera moves 20 pixels right.
            RepositionCamera();

            // The gravity added above is 25 per update and is not scaled by elapsed time, so a
            // -500 jump stops rising after 20 updates.
            base.Update(gameTime);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Makes the player jump.
        /// </summary>
        /// <remarks>
        /// We set our upward velocity when we decide to 
        /// jump.
        /// </remarks>
        public void Jump()
        {
            // we wish we could fly...
            Velocity.Y = -500f;
        }

        /// <summary>
        /// Kills the player.
        /// </summary>
        /// <remarks>
        /// This is how we kill the player.  We'll go to
        /// death animation, and adjust lives.
        /// </remarks>
        public void Kill()
        {
            PlayAnimation("die");
            LivesRemaining--;
            Velocity.X = 0;
            // Only horizontal speed is zeroed; Update still applies gravity while dead.
            _dead = true;
        }

        /// <summary>
        /// Revives the player.
        /// </summary>
        /// <remarks>
        /// This recovers the player.
        /// </remarks>
        public void Revive()
        {
            PlayAnimation("idle");
            // Lives and position are left unchanged.
            _dead = false;
        }

        /// <summary>
        /// Reposition our camera.
        /// </summary>
        /// <remarks>
        /// This represents the positioning of the in-game
        /// camera.  We need to move it as the character moves.
        /// </remarks>
        private void RepositionCamera()
        {
            int pos = (int)Camera.WorldToScreen(WorldLocation).X;
            if (pos > 500)
                Camera.Move(new Vector2(pos - 500, 0));

            if (pos < 200)
                Camera.Move(new Vector2(pos - 200, 0));
        }

        /// <summary>
        /// If we intersect the level end.
        /// </summary>
        /// <returns></returns>
        private bool CheckLevelTransition()
        {
            // Tests the full frame rectangle, not the collision rectangle.
            if (WorldRectangle.Intersects(LevelEnd))
            {
                LevelManager.LoadNextLevel();
                return true;
            }
            return false;
        }

        #endregion

        internal void ApplyEffect(Effect effect)
        {
            Score += effect.Score;
            // Goes through the LivesRemaining setter, so a negative effect cannot drop lives below
            // zero.
            LivesRemaining += effect.Lives;
        }
    }
}
