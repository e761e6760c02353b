    namespace Project_Zaldazo.Screens
    {
        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Graphics;

        using Project_Zaldazo.ScreenManagement;

        /// <summary>
        /// Moves from one set of screens to another: every screen exits, and once they have gone
        /// the new screens are added in order.
        /// </summary>
        class LoadingScreen : GameScreen
        {
            private bool loadingIsSlow;
            private GameScreen[] screensToLoad;

            private LoadingScreen(bool loadingIsSlow, GameScreen[] screensToLoad)
            {
                this.loadingIsSlow = loadingIsSlow;
                this.screensToLoad = screensToLoad;
            }

            /// <summary>
            /// A slow load shows "Loading..." while the old screens go.
            /// </summary>
            public static void Load(ScreenManager screenManager, bool loadingIsSlow, params GameScreen[] screensToLoad)
            {
                foreach (GameScreen screen in screenManager.GetScreens())
                    screen.ExitScreen();

                screenManager.AddScreen(new LoadingScreen(loadingIsSlow, screensToLoad));
            }

            /// <summary>
            /// Adds the new screens once the old ones have gone.
            /// </summary>
            public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
            {
                base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                // Only this screen is left once the others have transitioned off.
                if (ScreenManager.GetScreens().Length == 1)
                {
                    ScreenManager.RemoveScreen(this);

                    foreach (GameScreen screen in screensToLoad)
                        ScreenManager.AddScreen(screen);

                    // A long load must not count as time passed in the next frame.
                    ScreenManager.Game.ResetElapsedTime();
                }
            }

            /// <summary>
            /// Shows "Loading..." for a slow load.
            /// </summary>
            public override void Draw(GameTime gameTime)
            {
                if (loadingIsSlow)
                {
                    const string message = "Loading...";
                    SpriteFont font = ScreenManager.Font;
                    Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                    Vector2 position = (new Vector2(viewport.Width, viewport.Height) - font.MeasureString(message)) / 2;

                    ScreenManager.SpriteBatch.Begin();
                    ScreenManager.SpriteBatch.DrawString(font, message, position, Color.White * TransitionAlpha);
                    ScreenManager.SpriteBatch.End();
                }
            }
        }
    }
