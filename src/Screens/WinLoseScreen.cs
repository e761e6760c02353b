    namespace Project_Zaldazo.Screens
    {
        /// <summary>
        /// Shown over the Win or Lose background when a game ends; it leads back to the main menu.
        /// </summary>
        class WinLoseScreen : MenuScreen
        {
            /// <summary>
            /// Makes the screen with its one entry, Main Menu.
            /// </summary>
            public WinLoseScreen(GameClass game)
                : base(game, " ")
            {
                MenuEntry mainMenuEntry = new MenuEntry("Main Menu", Font);
                mainMenuEntry.Selected += OnCancel;
                MenuEntries.Add(mainMenuEntry);
            }

            /// <summary>
            /// Goes back to the main menu.
            /// </summary>
            protected override void OnCancel()
            {
                LoadingScreen.Load(ScreenManager, true, new BackgroundScreen("Backgrounds/MainBackground"), new MainMenuScreen(game));
            }
        }
    }
