using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Project_Zaldazo.GameObjects
{
    /// <summary>
    /// A strip of frames side by side in one texture, each FrameWidth wide and as high as the
    /// texture.
    /// </summary>
    public class Animation
    {
        #region Fields and Properties

        private int _frameWidth;
        private int _currentFrame;
        private float _frameTimer;

        /// <summary>
        /// The name the animation is played by.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The strip of frames.
        /// </summary>
        public Texture2D Texture { get; private set; }

        /// <summary>
        /// Seconds each frame is shown.
        /// </summary>
        public float FrameLength { get; set; }

        /// <summary>
        /// Starts over after the last frame when set.
        /// </summary>
        public bool LoopAnimation { get; set; }

        /// <summary>
        /// The animation that follows this one once it has finished; null for none.
        /// </summary>
        public string NextAnimation { get; set; }

        /// <summary>
        /// Set when a strip that does not loop has passed its last frame.
        /// </summary>
        public bool FinishedPlaying { get; private set; }

        /// <summary>
        /// How many frames the strip holds.
        /// </summary>
        public int FrameCount
        {
            get { return Texture.Width / _frameWidth; }
        }

        /// <summary>
        /// The current frame's rectangle in the texture.
        /// </summary>
        public Rectangle FrameRectangle
        {
            get { return new Rectangle(_currentFrame * _frameWidth, 0, _frameWidth, Texture.Height); }
        }

        #endregion

        /// <summary>
        /// Makes an animation of the strip; each frame shows for 0.05 s.
        /// </summary>
        public Animation(Texture2D texture, int frameWidth, string name)
        {
            Texture = texture;
            _frameWidth = frameWidth;
            Name = name;
            FrameLength = 0.05f;
        }

        /// <summary>
        /// Starts from the first frame.
        /// </summary>
        public void Play()
        {
            _currentFrame = 0;
            _frameTimer = 0;
            FinishedPlaying = false;
        }

        /// <summary>
        /// Moves to the next frame once the current one has shown for FrameLength.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            _frameTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (_frameTimer < FrameLength)
                return;

            _frameTimer = 0;
            _currentFrame++;
            if (_currentFrame >= FrameCount)
            {
                if (LoopAnimation)
                {
                    _currentFrame = 0;
                }
                else
                {
                    // Stays on its last frame.
                    _currentFrame = FrameCount - 1;
                    FinishedPlaying = true;
                }
            }
        }
    }
}
