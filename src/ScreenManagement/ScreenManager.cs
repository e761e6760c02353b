    /*
     * Keeps a stack of game screens as a drawable game component. The list runs from bottom to
     * top: Update walks it from the top down, and Draw walks it from the bottom up. During Update,
     * the topmost screen that is transitioning on or active gets the input, and every screen
     * beneath a non-popup screen is told it is covered. Screens added after initialization load
     * their content at once, while those added earlier load when the component's LoadContent runs.
     */
    namespace Project_Zaldazo.ScreenManagement
    {
        using System.Collections.Generic;
        using System.Linq;

        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Content;
        using Microsoft.Xna.Framework.Graphics;
        using Microsoft.Xna.Framework.Input;

        /// <summary>
        /// Handles actions of GameScreens
        /// </summary>
        public class ScreenManager : DrawableGameComponent
        {
            #region Fields

            private SpriteBatch spriteBatch;

            private SpriteFont font;

            private Texture2D blankTexture;

            /// <summary>
            /// This is set only after base.Initialize, which runs LoadContent, so screens already
            /// in the list are loaded once there and not again by AddScreen.
            /// </summary>
            private bool isInitialized;

            private List<GameScreen> screens = new List<GameScreen>();

            /// <summary>
            /// A working copy of the screens for one Update, so screens can be added or removed
            /// while others update without changing the list being walked.
            /// </summary>
            private List<GameScreen> screensToUpdate = new List<GameScreen>();

            private InputState input = new InputState();
            #endregion

            #region Properties
            public SpriteBatch SpriteBatch
            {
                get
                {
                    return spriteBatch;
                }
            }

            public SpriteFont Font
            {
                get
                {
                    return font;
                }
            }

            public Game GameReference
            {
                get
                {
                    return Game;
                }
            }
            #endregion

            public ScreenManager(Game game)
                : base(game)
            {
            }

            #region Methods
            public override void Initialize()
            {
                base.Initialize();

                isInitialized = true;
            }

            protected override void LoadContent()
            {
                ContentManager content = Game.Content;
                spriteBatch = new SpriteBatch(GraphicsDevice);
                font = content.Load<SpriteFont>("Fonts/gameFont");
                blankTexture = content.Load<Texture2D>("blank");

                foreach (GameScreen screen in screens)
                {
                    screen.LoadContent();
                }
            }

            protected override void UnloadContent()
            {
                foreach (GameScreen screen in screens)
                {
                    screen.UnloadContent();
                }
            }

            public override void Update(GameTime gameTime)
            {
                input.Update();

                // The copy is rebuilt from the current screens every frame.
                screensToUpdate.Clear();

                foreach (GameScreen screen in screens)
                    screensToUpdate.Add(screen);

                // When the game window is not active, no screen receives input this frame.
                bool otherScreenHasFocus = !Game.IsActive;
                bool coveredByOtherScreen = false;

                while (screensToUpdate.Count > 0)
                {
                    // Taking screens from the end visits the topmost screen first.
                    GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];

                    screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                    screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                    if (screen.ScreenState == ScreenState.TransitionOn ||
                        screen.ScreenState == ScreenState.Active)
                    {
                        if (!otherScreenHasFocus)
                        {
                            screen.HandleInput(input);

                            // Only the first active screen found gets input; every lower screen
                            // sees otherScreenHasFocus as true.
                            otherScreenHasFocus = true;
                        }

                        // A popup leaves the screens below it uncovered, while a full screen marks
                        // every lower screen as covered for their updates.
                        if (!screen.IsPopup)
                            coveredByOtherScreen = true;
                    }
                }
            }

            public override void Draw(GameTime gameTime)
            {
                foreach (GameScreen screen in screens)
                {
                    // Screens are drawn from bottom to top, skipping hidden ones.
                    if (screen.ScreenState == ScreenState.Hidden)
                        continue;
                    screen.Draw(gameTime);
                }
            }

            public void AddScreen(GameScreen screen)
            {
                screen.ScreenManager = this;
                screen.IsExiting = false;

                // Before Initialize, the screen is only listed, and LoadContent loads it later
                // together with the rest.
                if (isInitialized)
                {
                    screen.LoadContent();
                }

                screens.Add(screen);
            }

            public void RemoveScreen(GameScreen screen)
            {
                if (isInitialized)
                {
                    screen.UnloadContent();
                }

                screens.Remove(screen);
                // The screen is also dropped from the working copy, so a screen removed during
                // Update is not updated later in the same frame.
                screensToUpdate.Remove(screen);
            }
            #endregion

            public void ClearList()
            {
                // The screens are dropped without UnloadContent being called on them.
                screens.Clear();
                screensToUpdate.Clear();
            }

            public GameScreen[] GetScreens()
            {
                return screens.ToArray();
            }

            /// <summary>
            /// Draws the blank texture over the whole viewport, tinted black and scaled by alpha: 0
            /// leaves the frame unchanged, 1 makes it fully black, and 0.5 darkens it halfway.
            /// </summary>
            public void FadeBackBufferToBlack(float alpha)
            {
                Viewport viewport = GraphicsDevice.Viewport;

                spriteBatch.Begin();

                spriteBatch.Draw(blankTexture,
                                 new Rectangle(0, 0, viewport.Width, viewport.Height),
                                 Color.Black * alpha);

                spriteBatch.End();
            }
        }
    }
