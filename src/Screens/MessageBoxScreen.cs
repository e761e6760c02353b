    namespace Project_Zaldazo.Screens
    {
        using System;

        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Graphics;

        using Project_Zaldazo.ScreenManagement;

        /// <summary>
        /// A popup question over the screen that opened it: Enter accepts, Esc declines, and
        /// either closes it.
        /// </summary>
        class MessageBoxScreen : GameScreen
        {
            private string message;

            /// <summary>
            /// Raised when the question is answered yes.
            /// </summary>
            public event EventHandler<EventArgs> Accepted;

            /// <summary>
            /// Makes the box; the message is shown with how to answer.
            /// </summary>
            public MessageBoxScreen(string message, ScreenManager screenManager)
            {
                this.message = message + "\nEnter = yes, Esc = no";
                ScreenManager = screenManager;

                IsPopup = true;
                TransitionOnTime = TimeSpan.FromSeconds(0.2);
                TransitionOffTime = TimeSpan.FromSeconds(0.2);
            }

            /// <summary>
            /// Enter accepts and closes; Esc closes.
            /// </summary>
            public override void HandleInput(InputState input)
            {
                if (input.IsMenuSelect())
                {
                    if (Accepted != null)
                        Accepted(this, EventArgs.Empty);
                    ExitScreen();
                }
                else if (input.IsMenuCancel())
                {
                    ExitScreen();
                }
            }

            /// <summary>
            /// Darkens the screens underneath and shows the message.
            /// </summary>
            public override void Draw(GameTime gameTime)
            {
                // Darkens the screens underneath, then centres the text.
                ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

                SpriteFont font = ScreenManager.Font;
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Vector2 position = (new Vector2(viewport.Width, viewport.Height) - font.MeasureString(message)) / 2;

                ScreenManager.SpriteBatch.Begin();
                ScreenManager.SpriteBatch.DrawString(font, message, position, Color.White * TransitionAlpha);
                ScreenManager.SpriteBatch.End();
            }
        }
    }
