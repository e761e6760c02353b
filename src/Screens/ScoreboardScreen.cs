/*
 * Lists the saved high scores as horizontally centered menu rows under a fixed header, with Back
 * and Clear Scores entries at fixed positions. The constructor reads the shared ScoreManager once,
 * so the rows show only the scores that existed when the screen was built. Clearing builds a new
 * screen through LoadingScreen to refresh the list, and Back returns to the main menu the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Zaldazo.ScreenManagement;
using Project_Zaldazo.ScoreManagement;
namespace Project_Zaldazo.Screens
{
    /// <summary>
    /// The scoreboard screen.  It allows us to see the game's highscores.
    /// </summary>
    class ScoreboardScreen : MenuScreen
    {
        ScoreManager scoreManager;

        Vector2 TitleLocation;
        SpriteFont TitleFont;
        String TitleString = "Player Name  -  Level Reached  -  Score";

        public ScoreboardScreen(GameClass game, ScreenManager screenManager)
            : base(game, " ")
        {
            ScreenManager = screenManager;

            TitleFont = screenManager.Game.Content.Load<SpriteFont>(@"Fonts/ScoresFontTitles");
            // Setting Font here keeps MenuScreen.Draw from replacing it with the screen manager's
            // font.
            Font = screenManager.Game.Content.Load<SpriteFont>(@"Fonts/ScoresFont");

            TitleLocation = new Vector2(screenManager.Game.GraphicsDevice.Viewport.Width / 2 - TitleFont.MeasureString(TitleString).X / 2f, 120);

            // Back is added first, so it is index 0 and starts selected; Customized stops the base
            // layout from moving it off this fixed position.
            MenuEntry back = new MenuEntry("Back", Font);
            back.Selected += OnCancel;
            back.Customized = true;
            back.TextColor = Color.Red;
            back.Position = new Vector2(600, 610f);
            MenuEntries.Add(back);

            MenuEntry clear = new MenuEntry("Clear Scores", Font);
            clear.Selected += OnClear;
            clear.Customized = true;
            clear.TextColor = Color.Red;
            clear.Position = new Vector2(570, 650f);
            MenuEntries.Add(clear);

            scoreManager = ScoreManager.Instance;

            SortedSet<HighScore> highscores = scoreManager.GetScores();

            if (highscores != null && highscores.Count != 0)
            {
                // we have scores!  YAY!

                var orderedHighscores = highscores.ToList<HighScore>();
                // Reversing lists the rows in the opposite of the set's own sort order.
                orderedHighscores.Reverse();

                List<MenuEntry> scores = new List<MenuEntry>();

                Vector2 location = new Vector2();

                foreach (HighScore score in orderedHighscores)
                {
                    MenuEntry entry = new MenuEntry(score.Name + "  " + score.LevelName + "  " + score.Score, Font);
                    entry.Customized = true;
                    location.X = screenManager.Game.GraphicsDevice.Viewport.Width / 2 -  Font.MeasureString(entry.Text).X / 2;
                    // Rows are 50 pixels apart starting at y 191: the first row gets 190 + (0 + 1)
                    // = 191, the second 241.
                    location.Y = 190 + (50 * scores.Count + 1);
                    // Vector2 is a struct, so each entry keeps its own copy even though location
                    // is reused.
                    entry.Position = location;
                    scores.Add(entry);
                }
                foreach (MenuEntry entry in scores)
                {
                    entry.Center = false;
                    MenuEntries.Add(entry);
                }
                
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Add up a header
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.DrawString(TitleFont, TitleString, TitleLocation, Color.Wheat);
            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            LoadingScreen.Load(ScreenManager, true, new BackgroundScreen("Backgrounds/MainBackground"), new MainMenuScreen(game));
        }

        protected void OnClear()
        {
            scoreManager.ClearScores();
            // The new screen rebuilds its rows from the now empty ScoreManager.
            LoadingScreen.Load(ScreenManager, true, new BackgroundScreen("Backgrounds/Scores"), new ScoreboardScreen(game, ScreenManager));
        }

        protected void OnClear(object sender, EventArgs e)
        {
            OnClear();
        }
    }
}
