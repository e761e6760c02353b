/*
 * Checks that scores reach both the scoreboard and the saved file. Ending a game records the
 * player's score, the board lists the highest score first and keeps ties, and clearing the scores
 * persists. A fresh ScoreManager built from the non-public constructor plays the next run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Project_Zaldazo.ScoreManagement;
using Project_Zaldazo.Screens;
using Project_Zaldazo.UserManagement;
using Xunit;

namespace Project_Zaldazo.Tests
{
    [Collection("Game")]
    public class ScoreTests
    {
        private readonly GameClass game;

        public ScoreTests(GameFixture fixture)
        {
            game = fixture.Game;
            ScoreManager.Instance.ClearScores();
        }

        /// <summary>The score rows that a new scoreboard lists, top to bottom.</summary>
        private List<string> ScoreboardRows()
        {
            ScoreboardScreen scoreboard = new ScoreboardScreen(game, game.ScreenManager);
            // Skip(2) drops the first two entries, which are not score rows. Each row reads name,
            // then the HighScore's second argument, then score, two spaces apart, so HighScore(90,
            // "2", "a") shows as "a  2  90".
            return Drive.Field<List<MenuEntry>>(scoreboard, "menuEntries").Skip(2).Select(e => e.Text).ToList();
        }

        private static ScoreManager NextRun()
        {
            return (ScoreManager)Activator.CreateInstance(typeof(ScoreManager), true);
        }

        [Fact]
        public void GameEndRecordsTheScoreOnTheScoreboard()
        {
            game.ScreenManager.ClearList();
            User user = new User("eve");
            PlayingScreen screen = new PlayingScreen(game, user);
            game.ScreenManager.AddScreen(screen);
            // Sets the level manager's private player score so that EndGame(false) has 42 to
            // record.
            Drive.Field<Project_Zaldazo.GameObjects.Player>(screen.LevelManager, "_player").Score = 42;

            screen.LevelManager.EndGame(false);

            Assert.Equal(new[] { "eve  1  42" }, ScoreboardRows());
            // There is no SaveData call here, so one score in a fresh manager means that ending
            // the game wrote it.
            Assert.Single(NextRun().GetScores());
        }

        [Fact]
        public void ScoreboardListsTheHighestFirstAndKeepsEqualScores()
        {
            ScoreManager.Instance.AddScore(new HighScore(30, "1", "b"));
            ScoreManager.Instance.AddScore(new HighScore(90, "2", "a"));
            ScoreManager.Instance.AddScore(new HighScore(30, "1", "c"));

            // Both 30s stay, and c, which was added later, is listed ahead of b.
            Assert.Equal(new[] { "a  2  90", "c  1  30", "b  1  30" }, ScoreboardRows());
        }

        [Fact]
        public void ClearedScoresStayClearedInTheNextRun()
        {
            ScoreManager.Instance.AddScore(new HighScore(10, "1", "f"));
            ScoreManager.Instance.SaveData();

            ScoreManager.Instance.ClearScores();

            Assert.Empty(ScoreboardRows());
            Assert.Empty(NextRun().GetScores());
        }
    }
}
