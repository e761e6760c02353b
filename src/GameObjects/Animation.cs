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

        public string Name { get; private set; }

        public Texture2D Texture { get; private set; }

        /// <summary>
        /// Seconds each frame is shown.
        /// </summary>
        public float FrameLength { get; set; }

        public bool LoopAnimation { get; set; }

        /// <summary>
        /// The animation that follows this one once it has finished; null for none.
        /// </summary>
        public string NextAnimation { get; set; }

        /// <summary>
        /// Set when a strip that does not loop has passed its last frame.
        /// </summary>
        public bool FinishedPlaying { get; private set; }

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
