using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Project_Zaldazo.ScreenManagement;

namespace Project_Zaldazo.Screens
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        int selectedEntry;

        protected MenuEntry menuTitle;
        protected SpriteFont Font;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list of menu entries, so derived classes can add
        /// or change the menu contents.
        /// </summary>
        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }
        /// <summary>
        /// Index into MenuEntries of the highlighted entry; it starts at 0, so the first entry
        /// added is selected by default.
        /// </summary>
        public Int32 SelectedEntry
        {
            get { return selectedEntry; }
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public MenuScreen(GameClass game, string MenuTitle)
        {
            menuTitle = new MenuEntry(MenuTitle, Font);
            this.game = game;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// or cancelling the menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Move to the previous menu entry?
            if (input.IsMenuUp())
            {
                selectedEntry--;

                // Moving up from the first entry wraps to the last one.
                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            // Move to the next menu entry?
            if (input.IsMenuDown())
            {
                selectedEntry++;

                // Moving down from the last entry wraps back to the first one.
                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            // Select is tested before cancel, so if both register in the same frame only the
            // selection runs.
            if (input.IsMenuSelect())
            {
                OnSelectEntry(selectedEntry);
            }
            else if (input.IsMenuCancel())
            {
                OnCancel();
            }
        }


        /// <summary>
        /// Handler for when the user has chosen a menu entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex)
        {
            menuEntries[entryIndex].OnSelectEntry();
        }


        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected virtual void OnCancel()
        {
            ExitScreen();
        }


        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, EventArgs e)
        {
            OnCancel();
        }


        #endregion

        #region Update and Draw

        /// <summary>
        /// Allows the screen to create the hit bounds for a particular menu entry.
        /// </summary>
        protected virtual void UpdateMenuEntryLocations()
        {
            // Start at Y = 175; each X value is generated per entry
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            // TransitionPosition is squared so the slide eases in. At 0.5 the offset is 0.25,
            // which moves entries 64 pixels left while transitioning on or 128 pixels right while
            // transitioning off.
            Vector2 position = new Vector2(0f, 175f);

            // update each menu entry's location in turn
            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];
                // Customized entries keep the Position their screen gave them and take no vertical
                // space here, so automatic entries stack as if the customized ones were absent.
                if (!menuEntry.Customized)
                {
                    // each entry is to be centered horizontally
                    position.X = (ScreenManager.GraphicsDevice.Viewport.Width / 2) - (menuEntry.GetWidth(this) / 2);

                    if (ScreenState == ScreenState.TransitionOn)
                        position.X -= transitionOffset * 256;
                    else
                        position.X += transitionOffset * 512;

                    // set the entry's position
                    menuEntry.Position = position;

                    // move down for the next entry the size of this entry
                    position.Y += menuEntry.GetHeight(this);
                }
            }
        }

        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update each nested MenuEntry object.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                // Entries show as selected only while this screen is active, so a covered menu
                // shows no highlight.
                bool isSelected = IsActive && (i == selectedEntry);

                menuEntries[i].Update(this, isSelected, gameTime);
            }
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // make sure our entries are in the right place before we draw them
            UpdateMenuEntryLocations();

            GraphicsDevice graphics = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // Falls back to the screen manager's font when a derived screen has loaded none. Font
            // must be set before MeasureString is called below.
            if (Font == null)
            {
                Font = ScreenManager.Font;
            }
           
            spriteBatch.Begin();

            // Draw each menu entry
            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                menuEntry.Draw(this, isSelected, gameTime);
            }

            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            Vector2 titlePosition = new Vector2(this.ScreenManager.GraphicsDevice.Viewport.Width / 2, 80);
            // An origin at half the measured text centres the title on (viewport width / 2, 80),
            // plus any offset in menuTitle.Position.
            Vector2 titleOrigin = Font.MeasureString(menuTitle.Text) / 2;
            float titleScale = 1.25f;

            // During a transition the title slides up by at most 100 pixels.
            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(Font, menuTitle.Text, titlePosition + menuTitle.Position, menuTitle.TextColor, 
                0, titleOrigin, titleScale, SpriteEffects.None, 0);

            spriteBatch.End();
        }


        #endregion
    }
}
