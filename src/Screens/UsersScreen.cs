    namespace Project_Zaldazo.Screens
    {
        using System;

        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Input;

        using Project_Zaldazo.ScreenManagement;
        using Project_Zaldazo.UserManagement;

        /// <summary>
        /// Lists the saved profiles. Choosing one plays with it; a new one is named by typing
        /// while its entry is selected.
        /// </summary>
        class UsersScreen : MenuScreen
        {
            #region Fields
            private MenuEntry newUserEntry;
            private string typedName = string.Empty;

            /// <summary>
            /// Says why a new profile was not added.
            /// </summary>
            private string message = string.Empty;
            #endregion

            #region Initialization
            /// <summary>
            /// Lists the saved profiles, then New Profile, Clear Users and Back.
            /// </summary>
            public UsersScreen(ScreenManager screenManager, GameClass game)
                : base(game, "Profiles")
            {
                ScreenManager = screenManager;

                foreach (string name in UserManager.Instance.GetUserNames())
                {
                    MenuEntry userEntry = new MenuEntry(name, Font);
                    userEntry.Selected += UserEntrySelected;
                    MenuEntries.Add(userEntry);
                }

                newUserEntry = new MenuEntry(string.Empty, Font);
                newUserEntry.Selected += NewUserEntrySelected;
                MenuEntries.Add(newUserEntry);
                SetNewUserText();

                MenuEntry clear = new MenuEntry("Clear Users", Font);
                clear.Selected += ClearUsersSelected;
                MenuEntries.Add(clear);

                MenuEntry back = new MenuEntry("Back", Font);
                back.Selected += OnCancel;
                MenuEntries.Add(back);
            }

            /// <summary>
            /// Starts taking the window's text input.
            /// </summary>
            public override void LoadContent()
            {
                game.Window.TextInput += TextTyped;
                base.LoadContent();
            }

            /// <summary>
            /// Stops taking the window's text input.
            /// </summary>
            public override void UnloadContent()
            {
                game.Window.TextInput -= TextTyped;
                base.UnloadContent();
            }
            #endregion

            #region Events
            /// <summary>
            /// Letters and digits go into the new profile's name while its entry is selected;
            /// Backspace takes one off.
            /// </summary>
            private void TextTyped(object sender, TextInputEventArgs e)
            {
                if (MenuEntries[SelectedEntry] != newUserEntry)
                    return;

                if (e.Key == Keys.Back && typedName.Length > 0)
                    typedName = typedName.Substring(0, typedName.Length - 1);
                else if (char.IsLetterOrDigit(e.Character))
                    typedName += e.Character;

                SetNewUserText();
            }

            private void SetNewUserText()
            {
                newUserEntry.Text = "New Profile: " + typedName + "_";
            }

            private void UserEntrySelected(object sender, EventArgs e)
            {
                Play(((MenuEntry)sender).Text);
            }

            private void NewUserEntrySelected(object sender, EventArgs e)
            {
                if (typedName.Length == 0)
                {
                    message = "Type a name for the new profile first.";
                }
                else if (!UserManager.Instance.AddUser(typedName))
                {
                    message = "The name " + typedName + " is taken.";
                }
                else
                {
                    // AddUser does not save.
                    UserManager.Instance.SaveData();
                    Play(typedName);
                }
            }

            private void Play(string name)
            {
                LoadingScreen.Load(ScreenManager, true, new PlayingScreen(game, UserManager.Instance.GetUser(name)));
            }

            private void ClearUsersSelected(object sender, EventArgs e)
            {
                UserManager.Instance.ClearUsers();
                // A fresh UsersScreen lists the now empty profiles.
                LoadingScreen.Load(ScreenManager, true, new BackgroundScreen("Backgrounds/5"), new UsersScreen(ScreenManager, game));
            }

            /// <summary>
            /// Goes back to the main menu.
            /// </summary>
            protected override void OnCancel()
            {
                LoadingScreen.Load(ScreenManager, true, new BackgroundScreen("Backgrounds/MainBackground"), new MainMenuScreen(game));
            }
            #endregion

            /// <summary>
            /// Draws the menu and why a new profile was not added.
            /// </summary>
            public override void Draw(GameTime gameTime)
            {
                base.Draw(gameTime);

                Vector2 position = new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - Font.MeasureString(message).X) / 2, 120);

                ScreenManager.SpriteBatch.Begin();
                ScreenManager.SpriteBatch.DrawString(Font, message, position, Color.OrangeRed * TransitionAlpha);
                ScreenManager.SpriteBatch.End();
            }
        }
    }
