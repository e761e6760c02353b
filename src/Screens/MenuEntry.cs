    namespace Project_Zaldazo.Screens
    {
        using System;

        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Graphics;

        /// <summary>
        /// A line of text in a MenuScreen. It is drawn at Position; the selected entry is
        /// highlighted and pulses.
        /// </summary>
        class MenuEntry
        {
            #region Fields

            /// <summary>
            /// Null when the entry was made before any font was loaded; the screen manager's
            /// font is used then.
            /// </summary>
            private SpriteFont font;

            /// <summary>
            /// Grows to 1 while the entry is selected and shrinks back to 0 when it is not.
            /// </summary>
            private float selectionFade;
            #endregion

            #region Properties
            /// <summary>
            /// The text shown.
            /// </summary>
            public string Text { get; set; }

            /// <summary>
            /// Top-left corner of the text on screen.
            /// </summary>
            public Vector2 Position { get; set; }

            /// <summary>
            /// Set when the screen places the entry itself, so MenuScreen's layout skips it.
            /// </summary>
            public bool Customized { get; set; }

            /// <summary>
            /// The colour of the text while not selected.
            /// </summary>
            public Color TextColor { get; set; } = Color.White;

            /// <summary>
            /// When set, the selected entry pulses about its middle, otherwise about its top-left
            /// corner. Either way it stays where its screen puts it.
            /// </summary>
            public bool Center { get; set; } = true;
            #endregion

            #region Events
            /// <summary>
            /// Raised when the entry is chosen.
            /// </summary>
            public event EventHandler<PlayerIndexEventArgs> Selected;

            /// <summary>
            /// Raises Selected.
            /// </summary>
            protected internal virtual void OnSelectEntry()
            {
                if (Selected != null)
                    Selected(this, new PlayerIndexEventArgs());
            }
            #endregion

            /// <summary>
            /// Makes an entry; a null font means the screen manager's font.
            /// </summary>
            public MenuEntry(string text, SpriteFont font)
            {
                Text = text;
                this.font = font;
            }

            #region Methods
            /// <summary>
            /// Fades the highlight in or out.
            /// </summary>
            public void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
            {
                float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

                if (isSelected)
                    selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
                else
                    selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
            }

            /// <summary>
            /// Draws inside the screen's SpriteBatch Begin and End.
            /// </summary>
            public void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
            {
                SpriteFont drawFont = GetFont(screen);
                Color color = (isSelected ? Color.Yellow : TextColor) * screen.TransitionAlpha;

                float pulsate = (float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 6) + 1;
                float scale = 1 + pulsate * 0.05f * selectionFade;

                Vector2 origin = Center ? drawFont.MeasureString(Text) / 2 : Vector2.Zero;

                screen.ScreenManager.SpriteBatch.DrawString(drawFont, Text, Position + origin, color, 0,
                                                            origin, scale, SpriteEffects.None, 0);
            }

            /// <summary>
            /// Width of the text in pixels.
            /// </summary>
            public int GetWidth(MenuScreen screen)
            {
                return (int)GetFont(screen).MeasureString(Text).X;
            }

            /// <summary>
            /// Height of a line of the text in pixels.
            /// </summary>
            public int GetHeight(MenuScreen screen)
            {
                return GetFont(screen).LineSpacing;
            }

            private SpriteFont GetFont(MenuScreen screen)
            {
                return font ?? screen.ScreenManager.Font;
            }
            #endregion
        }
    }
