    /*
     * Shows the main menu with four entries at fixed screen positions: play, scoreboard, options
     * and exit. Play and scoreboard go through LoadingScreen to the user selection and scoreboard
     * screens, each with its own background, while options opens as an extra screen on top.
     * Cancelling asks for confirmation before quitting. The entries are built in LoadContent
     * instead of the constructor because they need the font, which is loaded there from the screen
     * manager's content.
     */
    namespace Project_Zaldazo.Screens
    {
        using System;

        using Microsoft.Xna.Framework;
        using Microsoft.Xna.Framework.Content;
        using Microsoft.Xna.Framework.Graphics;
        using Microsoft.Xna.Framework.Input;

        using Project_Zaldazo.ScreenManagement;
        using Project_Zaldazo.UserManagement;
        using Project_Zaldazo.GameObjects.GameObjectsData;
        using Project_Zaldazo.Serialization;

        #region EventArgs
        /// <summary>
        /// An EventArgs type that carries no data of its own.
        /// </summary>
        class PlayerIndexEventArgs : EventArgs
        {
            public PlayerIndexEventArgs()
            {
            }
        }
        #endregion

        class MainMenuScreen : MenuScreen
        {
            public MainMenuScreen(GameClass game)
                : base(game, "Main Menu")
            {
              
            }

            void Initialize()
            {
                MenuEntry playGameMenuEntry = new MenuEntry("Play Game", Font);
                MenuEntry scoreboardMenuEntry = new MenuEntry("Scoreboard", Font);
                MenuEntry optionsMenuEntry = new MenuEntry("Options", Font);
                MenuEntry exitMenuEntry = new MenuEntry("Exit", Font);

                // Positions are fixed pixel coordinates and do not follow the viewport size.
                menuTitle.Position = new Vector2(280, 0);
                menuTitle.TextColor = Color.SandyBrown;

                playGameMenuEntry.Customized = true;
                playGameMenuEntry.Position = new Vector2(900, 200);
                scoreboardMenuEntry.Customized = true;
                scoreboardMenuEntry.Position = new Vector2(900, 270);
                optionsMenuEntry.Customized = true;
                optionsMenuEntry.Position = new Vector2(900, 320);
                exitMenuEntry.Customized = true;
                exitMenuEntry.Position = new Vector2(950, 370);

                playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
                scoreboardMenuEntry.Selected += ScoreboardMenuEntrySelected;
                optionsMenuEntry.Selected += OptionsMenuEntrySelected;
                // Exit is hooked to OnCancel instead of having a handler of its own.
                exitMenuEntry.Selected += OnCancel;

                MenuEntries.Add(playGameMenuEntry);
                MenuEntries.Add(scoreboardMenuEntry);
                MenuEntries.Add(optionsMenuEntry);
                MenuEntries.Add(exitMenuEntry);
            }

            public override void LoadContent()
            {
                // Font must be set before Initialize builds the entries, because each entry takes
                // the font when it is constructed.
                Font = ScreenManager.Game.Content.Load<SpriteFont>("Fonts/mainFont");

                Initialize();

                base.LoadContent();
            }

            #region Menu Events
            private void PlayGameMenuEntrySelected(object sender, EventArgs e)
            {
                LoadingScreen.Load(ScreenManager, true, new BackgroundScreen("Backgrounds/5"), new UsersScreen(ScreenManager, game));
            }

            private void OptionsMenuEntrySelected(object sender, EventArgs e)
            {
                // The options screen is added straight on top without a loading screen, so the
                // main menu stays in the list beneath it.
                ScreenManager.AddScreen(new OptionsMenuScreen(game, ScreenManager));
            }

            private void ScoreboardMenuEntrySelected(object sender, EventArgs e)
            {
                ScoreboardScreen scoreboard = new ScoreboardScreen(game, ScreenManager);
                LoadingScreen.Load(ScreenManager, true, new BackgroundScreen("Backgrounds/Scores"), scoreboard);

            }

            protected override void OnCancel()
            {
                MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen("Are you sure you want to exit?", ScreenManager);

                ScreenManager.AddScreen(confirmExitMessageBox);

                // Attaching the handler after adding the box is enough, because acceptance only
                // happens on later user input.
                confirmExitMessageBox.Accepted += new EventHandler<EventArgs>(ConfirmExitMessageBoxAccepted);
            }

            void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
            {
                // Quits the whole game through the screen manager's Game reference.
                ScreenManager.Game.Exit();
            }
            #endregion

        }
    }
