/*
 * Offers resume and quit while play is paused, and keeps a reference to the playing screen it
 * covers. Resuming removes this screen and clears the playing screen's Paused flag. Quitting ends
 * the game as a loss through the level manager, which saves high scores and shows the lose screen.
 */
namespace Project_Zaldazo.Screens
{
    using Microsoft.Xna.Framework;

    using Project_Zaldazo.ScoreManagement;
    using Project_Zaldazo.ScreenManagement;
    using Project_Zaldazo.UserManagement;

    class PauseMenuScreen : MenuScreen
    {
        PlayingScreen playingScreen;

        public PauseMenuScreen(GameClass game, PlayingScreen playingScreen)
            : base(game, "Paused")
        {
            this.playingScreen = playingScreen;
            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game", Font);
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game", Font);

            resumeGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }

        #region MenuEntry Handling

        void QuitGameMenuEntrySelected(object sender, System.EventArgs e)
        {
            // Quitting counts as a loss, so the current score still goes to the high-score board.
            playingScreen.LevelManager.EndGame(false);
        }

        void ConfirmQuitMessageBoxAccepted(object sender, System.EventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true,
                               new BackgroundScreen(@"Backgrounds/MainBackground"),
                               new MainMenuScreen(game));
        }
        #endregion

        protected override void OnCancel()
        {
            // This screen is taken off the stack before the playing screen's Paused flag is
            // cleared.
            ScreenManager.RemoveScreen(this);
            //Unpauses game!
            playingScreen.Paused = false;
        }
    }
}
