    namespace Project_Zaldazo.Screens
    {
        using System;

        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Graphics;

        using Project_Zaldazo.ScreenManagement;

        /// <summary>
        /// Draws a texture over the whole viewport, behind the screens above it.
        /// </summary>
        class BackgroundScreen : GameScreen
        {
            private string texturePath;
            private Texture2D backgroundTexture;

            /// <summary>
            /// Makes a background of the texture at that content path.
            /// </summary>
            public BackgroundScreen(string texturePath)
            {
                this.texturePath = texturePath;
                TransitionOnTime = TimeSpan.FromSeconds(0.5);
                TransitionOffTime = TimeSpan.FromSeconds(0.5);
            }

            /// <summary>
            /// Loads the texture.
            /// </summary>
            public override void LoadContent()
            {
                backgroundTexture = ScreenManager.Game.Content.Load<Texture2D>(texturePath);
            }

            /// <summary>
            /// Never counts as covered, so it stays drawn while other screens are on top.
            /// </summary>
            public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
            {
                base.Update(gameTime, otherScreenHasFocus, false);
            }

            /// <summary>
            /// Stretches the texture over the viewport.
            /// </summary>
            public override void Draw(GameTime gameTime)
            {
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

                ScreenManager.SpriteBatch.Begin();
                ScreenManager.SpriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, viewport.Width, viewport.Height),
                                               new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
                ScreenManager.SpriteBatch.End();
            }
        }
    }
