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

            public KeyboardState CurrentKeyboardState;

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

            public bool IsMenuUp()
            {
                return IsNewKeyPress(Keys.Up);
            }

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
