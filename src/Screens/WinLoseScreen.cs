    namespace Project_Zaldazo.Screens
    {
        /// <summary>
        /// Shown over the Win or Lose background when a game ends; it leads back to the main menu.
        /// </summary>
        class WinLoseScreen : MenuScreen
        {
            public WinLoseScreen(GameClass game)
                : base(game, " ")
            {
                MenuEntry mainMenuEntry = new MenuEntry("Main Menu", Font);
                mainMenuEntry.Selected += OnCancel;
                MenuEntries.Add(mainMenuEntry);
            }

            protected override void OnCancel()
            {
                LoadingScreen.Load(ScreenManager, true, new BackgroundScreen("Backgrounds/MainBackground"), new MainMenuScreen(game));
            }
        }
    }
