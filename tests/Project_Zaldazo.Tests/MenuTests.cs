/*
 * Drives the main menu of the shared test game with keys. Selection starts on the first entry and
 * wraps both ways over four entries. Escape opens an exit confirmation that a second Escape
 * dismisses. Choosing the last entry and then pressing Enter in its confirmation flags the game to
 * exit.
 */
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Zaldazo.Screens;
using Xunit;

namespace Project_Zaldazo.Tests
{
    /// <summary>
    /// Classes in the Game collection share the GameFixture's game, and xUnit runs them one at a
    /// time, so each test resets the screen list before use.
    /// </summary>
    [Collection("Game")]
    public class MenuTests
    {
        private readonly GameClass game;

        public MenuTests(GameFixture fixture)
        {
            game = fixture.Game;
        }

        [Fact]
        public void MainMenuStartsOnPlayGameWrapsAndAsksBeforeExit()
        {
            game.ScreenManager.ClearList();
            MainMenuScreen menu = new MainMenuScreen(game);
            game.ScreenManager.AddScreen(menu);
            Drive.Frames(game, 40);

            Assert.Equal(0, menu.SelectedEntry);
            menu.HandleInput(Drive.Press(Keys.Up));
            // Up from index 0 wraps to 3, the last of four entries, and Down from 3 wraps back to
            // 0.
            Assert.Equal(3, menu.SelectedEntry);
            menu.HandleInput(Drive.Press(Keys.Down));
            Assert.Equal(0, menu.SelectedEntry);

            // Esc asks; Esc again declines and the menu stays.
            menu.HandleInput(Drive.Press(Keys.Escape));
            MessageBoxScreen box = game.ScreenManager.GetScreens().OfType<MessageBoxScreen>().Single();
            Assert.StartsWith("Are you sure you want to exit?", Drive.Field<string>(box, "message"));
            box.HandleInput(Drive.Press(Keys.Escape));
            Drive.Frames(game, 20);
            Assert.Equal(new[] { menu }, game.ScreenManager.GetScreens());

            // Exit asks too, and Enter closes the game.
            menu.HandleInput(Drive.Press(Keys.Up));
            menu.HandleInput(Drive.Press(Keys.Enter));
            box = game.ScreenManager.GetScreens().OfType<MessageBoxScreen>().Single();
            box.HandleInput(Drive.Press(Keys.Enter));
            FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True((bool)shouldExit.GetValue(game));
            // Clears the flag so that later tests can keep using the shared game.
            shouldExit.SetValue(game, false);
        }
    }
}
