    namespace Project_Zaldazo.ScreenManagement
    {
        using System;

        using Microsoft.Xna.Framework;

        /// <summary>
        /// A layer of the game that ScreenManager updates and draws: it transitions on, is
        /// active, transitions off, and is hidden while covered.
        /// </summary>
        public abstract class GameScreen
        {
            #region Fields

            /// <summary>
            /// The game every screen belongs to.
            /// </summary>
            protected GameClass game;

            private bool otherScreenHasFocus;
            #endregion

            #region Properties
            /// <summary>
            /// The manager that holds this screen; AddScreen sets it.
            /// </summary>
            public ScreenManager ScreenManager { get; set; }

            /// <summary>
            /// A popup leaves the screens under it uncovered.
            /// </summary>
            public bool IsPopup { get; protected set; }

            /// <summary>
            /// Set by ExitScreen: the screen transitions off and then removes itself.
            /// </summary>
            public bool IsExiting { get; set; }

            /// <summary>
            /// Where the screen is in its lifecycle.
            /// </summary>
            public ScreenState ScreenState { get; protected set; } = ScreenState.TransitionOn;

            /// <summary>
            /// How long the screen takes to transition on.
            /// </summary>
            public TimeSpan TransitionOnTime { get; protected set; } = TimeSpan.Zero;

            /// <summary>
            /// How long the screen takes to transition off.
            /// </summary>
            public TimeSpan TransitionOffTime { get; protected set; } = TimeSpan.Zero;

            /// <summary>
            /// 0 when fully on, 1 when fully off.
            /// </summary>
            public float TransitionPosition { get; protected set; } = 1;

            /// <summary>
            /// 1 when fully on, 0 when fully off.
            /// </summary>
            public float TransitionAlpha
            {
                get { return 1f - TransitionPosition; }
            }

            /// <summary>
            /// Has the focus and is transitioning on or active.
            /// </summary>
            public bool IsActive
            {
                get
                {
                    return !otherScreenHasFocus &&
                           (ScreenState == ScreenState.TransitionOn || ScreenState == ScreenState.Active);
                }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Loads what the screen draws; AddScreen calls it.
            /// </summary>
            public virtual void LoadContent()
            {
            }

            /// <summary>
            /// Releases what LoadContent loaded; RemoveScreen calls it.
            /// </summary>
            public virtual void UnloadContent()
            {
            }

            /// <summary>
            /// Handles input; only the screen with the focus gets it.
            /// </summary>
            public virtual void HandleInput(InputState input)
            {
            }

            /// <summary>
            /// Draws the screen.
            /// </summary>
            public virtual void Draw(GameTime gameTime)
            {
            }

            /// <summary>
            /// Runs the transitions. Unlike HandleInput, it is called for every screen, covered
            /// or not.
            /// </summary>
            public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
            {
                this.otherScreenHasFocus = otherScreenHasFocus;

                if (IsExiting)
                {
                    ScreenState = ScreenState.TransitionOff;
                    if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                        ScreenManager.RemoveScreen(this);
                }
                else if (coveredByOtherScreen)
                {
                    ScreenState = UpdateTransition(gameTime, TransitionOffTime, 1) ? ScreenState.TransitionOff : ScreenState.Hidden;
                }
                else
                {
                    ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1) ? ScreenState.TransitionOn : ScreenState.Active;
                }
            }

            /// <summary>
            /// Moves TransitionPosition towards its end; false once it is there.
            /// </summary>
            private bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
            {
                float delta = time == TimeSpan.Zero ? 1 : (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

                TransitionPosition += delta * direction;

                if ((direction < 0 && TransitionPosition <= 0) || (direction > 0 && TransitionPosition >= 1))
                {
                    TransitionPosition = MathHelper.Clamp(TransitionPosition, 0, 1);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Transitions the screen off and removes it; with no off transition it goes at once.
            /// </summary>
            public void ExitScreen()
            {
                if (TransitionOffTime == TimeSpan.Zero)
                    ScreenManager.RemoveScreen(this);
                else
                    IsExiting = true;
            }
            #endregion
        }
    }
