/*
 * Plays the shared game through its pause and options menus. The first test pauses a PlayingScreen
 * with Escape and checks that the lone enemy holds still while paused and moves after resuming. It
 * then quits from the pause menu and expects a score saved under the player's name and a Lose
 * background. The second test opens options from the main menu's third entry, cycles the up key's
 * name with Enter, leaves with Escape and checks a newly built options screen.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Zaldazo.GameObjects;
using Project_Zaldazo.ScoreManagement;
using Project_Zaldazo.Screens;
using Project_Zaldazo.UserManagement;
using Xunit;

namespace Project_Zaldazo.Tests
{
    [Collection("Game")]
    public class PauseAndOptionsTests
    {
        private readonly GameClass game;

        public PauseAndOptionsTests(GameFixture fixture)
        {
            game = fixture.Game;
            // xUnit builds a new instance for each test, so every test here starts with no
            // screens.
            game.ScreenManager.ClearList();
        }

        private static List<MenuEntry> Entries(MenuScreen screen)
        {
            return Drive.Field<List<MenuEntry>>(screen, "menuEntries");
        }

        [Fact]
        public void EscPausesResumeGoesOnAndQuitEndsTheGameAsALoss()
        {
            PlayingScreen playing = new PlayingScreen(game, new User("gus"));
            game.ScreenManager.AddScreen(playing);
            Drive.Frames(game, 40);
            // Single throws unless the first level has exactly one enemy.
            Enemy enemy = playing.LevelManager.CurrentLevel.Enemies.Single();

            playing.HandleInput(Drive.Press(Keys.Escape));
            PauseMenuScreen pause = game.ScreenManager.GetScreens().OfType<PauseMenuScreen>().Single();
            // The position is taken as the game pauses. It must be unchanged after 30 frames,
            // which shows the enemy is frozen, and different after resuming, which shows it moves
            // again.
            Vector2 stopped = enemy.WorldLocation;
            Drive.Frames(game, 30);
            Assert.True(playing.Paused);
            Assert.Equal(stopped, enemy.WorldLocation);

            pause.HandleInput(Drive.Press(Keys.Escape));
            Assert.False(playing.Paused);
            Assert.DoesNotContain(pause, game.ScreenManager.GetScreens());
            Drive.Frames(game, 10);
            Assert.NotEqual(stopped, enemy.WorldLocation);

            playing.HandleInput(Drive.Press(Keys.Escape));
            pause = game.ScreenManager.GetScreens().OfType<PauseMenuScreen>().Single();
            // Down from the first entry selects the second, which this test treats as quit.
            pause.HandleInput(Drive.Press(Keys.Down));
            pause.HandleInput(Drive.Press(Keys.Enter));
            Drive.Frames(game, 60);
            Assert.Contains(ScoreManager.Instance.GetScores(), s => s.Name == "gus");
            BackgroundScreen background = game.ScreenManager.GetScreens().OfType<BackgroundScreen>().Single();
            Assert.Equal("Lose", Drive.Field<string>(background, "texturePath"));
        }

        [Fact]
        public void OptionsOpensFromTheMainMenuAndKeepsTheChosenNames()
        {
            MainMenuScreen menu = new MainMenuScreen(game);
            game.ScreenManager.AddScreen(menu);
            menu.HandleInput(Drive.Press(Keys.Down));
            menu.HandleInput(Drive.Press(Keys.Down));
            menu.HandleInput(Drive.Press(Keys.Enter));
            OptionsMenuScreen options = game.ScreenManager.GetScreens().OfType<OptionsMenuScreen>().Single();

            List<string> upNames = new List<string>();
            // Each Enter on the first entry steps the up key to its next name: W, then 8, then Up
            // Arrow.
            for (int i = 0; i < 3; i++)
            {
                options.HandleInput(Drive.Press(Keys.Enter));
                upNames.Add(Entries(options)[0].Text);
            }
            Assert.Equal(new[] { "Up Key: W", "Up Key: 8", "Up Key: Up Arrow" }, upNames);

            // A fourth Enter is expected to come back to W, which the newly constructed screen
            // must then show.
            options.HandleInput(Drive.Press(Keys.Enter));
            options.HandleInput(Drive.Press(Keys.Escape));
            Drive.Frames(game, 40);
            Assert.DoesNotContain(options, game.ScreenManager.GetScreens());

            OptionsMenuScreen reopened = new OptionsMenuScreen(game, game.ScreenManager);
            Assert.Equal("Up Key: W", Entries(reopened)[0].Text);
        }
    }
}
