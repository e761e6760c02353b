    /*
     * Shows one menu entry per direction, whose text cycles through three key choices each time it
     * is selected, plus a Back entry. The chosen indices are static, so they last for the rest of
     * the process across closing and reopening the screen. Selecting an entry changes only its
     * displayed text. Entry positions are set once in the constructor, centered on a column three
     * quarters of the way across the viewport.
     */
    namespace Project_Zaldazo.Screens
    {
        using System;

        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Graphics;
        using Microsoft.Xna.Framework.Input;

        using Project_Zaldazo.ScreenManagement;

        class OptionsMenuScreen : MenuScreen
        {

            #region Fields
            static string[] UpEntry = { "Up Arrow", "W", "8" };
            /// <summary>
            /// Indexes into UpEntry and is kept between 0 and 2 by UpSelected; the other current
            /// indices work the same way for their arrays.
            /// </summary>
            static int currentUpEntry = 0;

            static string[] DownEntry = { "Down Arrow", "S", "2" };
            static int currentDownEntry = 0;

            static string[] RightEntry = { "Right Arrow", "D", "6" };
            static int currentRightEntry = 0;

            static string[] LeftEntry = { "Left Arrow", "A", "4" };
            static int currentLeftEntry = 0;

            MenuEntry upMenuEntry, downMenuEntry, rightMenuEntry, leftMenuEntry;
            #endregion
            #region Initialization
            public OptionsMenuScreen(GameClass game, ScreenManager screenManager)
                : base(game, "Options")
            {
                this.ScreenManager = screenManager;
                // ScreenManager and Font are set in the constructor because the entries are built
                // and measured here, not in LoadContent.
                this.Font = screenManager.Game.Content.Load<SpriteFont>("Fonts/gameFont");

                //Initialize variables
                menuTitle.Customized = true;
                menuTitle.Position = new Vector2(menuTitle.Position.X + 200, menuTitle.Position.Y);
                upMenuEntry = new MenuEntry(string.Empty, Font);
                downMenuEntry = new MenuEntry(string.Empty, Font);
                rightMenuEntry = new MenuEntry(string.Empty, Font);
                leftMenuEntry = new MenuEntry(string.Empty, Font);

                // The texts are filled in before the positions are computed, so the widths below
                // measure the real labels.
                SetMenuEntryText();

                MenuEntry back = new MenuEntry("Back", Font);

                //Hook events
                upMenuEntry.Selected += UpSelected;
                downMenuEntry.Selected += DownSelected;
                rightMenuEntry.Selected += RightSelected;
                leftMenuEntry.Selected += LeftSelected;
                back.Selected += OnCancel;

                MenuEntries.Add(upMenuEntry);
                MenuEntries.Add(downMenuEntry);
                MenuEntries.Add(rightMenuEntry);
                MenuEntries.Add(leftMenuEntry);
                MenuEntries.Add(back);

                //Custom positions
                float posX = 3 * (ScreenManager.Game.GraphicsDevice.Viewport.Width / 2 / 2);
                // posX is three quarters of the viewport width, with integer division done first:
                // a width of 800 gives 800 / 2 / 2 = 200, then 3 × 200 = 600.
                int i = 1;
                foreach (MenuEntry me in MenuEntries)
                {
                    me.Customized = true;
                    float width = Font.MeasureString(me.Text).X;
                    // Each entry is centered on posX, and rows start at Y 250 with 50 pixels
                    // between them, so Back, the fifth entry, sits at Y 450. Widths are measured
                    // only here, so a label that later becomes longer is not recentered.
                    me.Position = new Vector2(posX - width / 2, 200 + 50 * i);
                    i++;
                }

            }
            #endregion
            #region MenuEntry Update or Events
            private void SetMenuEntryText()
            {
                upMenuEntry.Text = "Up Key: " + UpEntry[currentUpEntry];
                downMenuEntry.Text = "Down Key: " + DownEntry[currentDownEntry];
                rightMenuEntry.Text = "Right Key: " + RightEntry[currentRightEntry];
                leftMenuEntry.Text = "Left Key: " + LeftEntry[currentLeftEntry];
            }

            /// <summary>
            /// Each press moves to the next choice and wraps after the third: 0, 1, 2, then back to
            /// 0.
            /// </summary>
            private void UpSelected(object sender, EventArgs e)
            {
                currentUpEntry++;
                if (currentUpEntry > 2)
                {
                    currentUpEntry = 0;
                }
                // All four texts are rebuilt, even though only this one changed.
                SetMenuEntryText();
            }

            private void DownSelected(object sender, EventArgs e)
            {
                currentDownEntry++;
                if (currentDownEntry > 2)
                {
                    currentDownEntry = 0;
                }
                SetMenuEntryText();
            }

            private void RightSelected(object sender, EventArgs e)
            {
                currentRightEntry++;
                if (currentRightEntry > 2)
                {
                    currentRightEntry = 0;
                }
                SetMenuEntryText();
            }

            private void LeftSelected(object sender, EventArgs e)
            {
                currentLeftEntry++;
                if (currentLeftEntry > 2)
                {
                    currentLeftEntry = 0;
                }
                SetMenuEntryText();
            }
            #endregion
        }
    }
