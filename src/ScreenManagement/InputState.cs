    namespace Project_Zaldazo.ScreenManagement
    {
        using Microsoft.Xna.Framework.Input;

        /// <summary>
        /// Keeps this frame's and last frame's keyboard, so that a key counts once, on the frame
        /// it goes down.
        /// </summary>
        public class InputState
        {
            #region Fields

            /// <summary>
            /// The keyboard as this frame reads it.
            /// </summary>
            public KeyboardState CurrentKeyboardState;

            /// <summary>
            /// The keyboard as the frame before read it.
            /// </summary>
            public KeyboardState LastKeyboardState;
            #endregion

            #region Methods
            /// <summary>
            /// Reads the keyboard for a new frame.
            /// </summary>
            public void Update()
            {
                LastKeyboardState = CurrentKeyboardState;
                CurrentKeyboardState = Keyboard.GetState();
            }

            /// <summary>
            /// True only on the frame the key goes down.
            /// </summary>
            public bool IsNewKeyPress(Keys key)
            {
                return CurrentKeyboardState.IsKeyDown(key) && LastKeyboardState.IsKeyUp(key);
            }

            /// <summary>
            /// Up went down this frame.
            /// </summary>
            public bool IsMenuUp()
            {
                return IsNewKeyPress(Keys.Up);
            }

            /// <summary>
            /// Down went down this frame.
            /// </summary>
            public bool IsMenuDown()
            {
                return IsNewKeyPress(Keys.Down);
            }

            /// <summary>
            /// Enter or Space.
            /// </summary>
            public bool IsMenuSelect()
            {
                return IsNewKeyPress(Keys.Enter) || IsNewKeyPress(Keys.Space);
            }

            /// <summary>
            /// Escape.
            /// </summary>
            public bool IsMenuCancel()
            {
                return IsNewKeyPress(Keys.Escape);
            }
            #endregion
        }
    }
