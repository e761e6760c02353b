    namespace Project_Zaldazo.Screens
    {
        using System;

        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Graphics;

        using Project_Zaldazo.GameObjects;
        using Project_Zaldazo.LevelManagement;
        using Project_Zaldazo.ScreenManagement;
        using Project_Zaldazo.UserManagement;

        /// <summary>
        /// Plays the levels for the chosen user. Esc pauses it under a PauseMenuScreen.
        /// </summary>
        class PlayingScreen : GameScreen
        {
            private User user;

            /// <summary>
            /// Runs the levels; made in LoadContent.
            /// </summary>
            public LevelManager LevelManager { get; private set; }

            /// <summary>
            /// Set while the pause menu is up; PauseMenuScreen clears it.
            /// </summary>
            public bool Paused { get; set; }

            /// <summary>
            /// Makes the screen for the user who plays.
            /// </summary>
            public PlayingScreen(GameClass game, User user)
            {
                this.game = game;
                this.user = user;
                TransitionOnTime = TimeSpan.FromSeconds(0.5);
                TransitionOffTime = TimeSpan.FromSeconds(0.5);
            }

            /// <summary>
            /// Creates the LevelManager and starts the first level.
            /// </summary>
            public override void LoadContent()
            {
                LevelManager = new LevelManager(game, user);
                LevelManager.LoadNextLevel();
            }

            /// <summary>
            /// The level stays drawn under the pause menu, and moves only while this screen is
            /// active: after a game end it is exiting, so EndGame runs once.
            /// </summary>
            public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
            {
                base.Update(gameTime, otherScreenHasFocus, false);

                if (IsActive && !Paused)
                    LevelManager.Update(gameTime);
            }

            /// <summary>
            /// Esc pauses under the pause menu.
            /// </summary>
            public override void HandleInput(InputState input)
            {
                if (input.IsMenuCancel())
                {
                    Paused = true;
                    ScreenManager.AddScreen(new PauseMenuScreen(game, this));
                }
            }

            /// <summary>
            /// Draws the background, the map, then the objects and the score and lives.
            /// </summary>
            public override void Draw(GameTime gameTime)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

                spriteBatch.Begin();
                LevelManager.DrawBackground(spriteBatch);
                spriteBatch.End();

                // The map draws in world pixels, so the camera's offset moves it on screen.
                spriteBatch.Begin(transformMatrix: Matrix.CreateTranslation(-(int)Camera.Position.X, -(int)Camera.Position.Y, 0));
                LevelManager.DrawMap(spriteBatch);
                spriteBatch.End();

                // Back to front by DrawDepth: collectibles and enemies behind the player, the text in front.
                spriteBatch.Begin(SpriteSortMode.BackToFront);
                LevelManager.DrawObjects(spriteBatch);
                spriteBatch.End();
            }
        }
    }
