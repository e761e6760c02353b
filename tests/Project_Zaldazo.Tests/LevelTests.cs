/*
 * Plays the real levels through a PlayingScreen on the shared game of the "Game" collection,
 * checking movement, stomps, deaths, pickups, level changes and the game end. xUnit makes a new
 * LevelTests for each test, so each test starts from a fresh "tester" game, and NewGame can start
 * another one partway through. Each step moves time by Drive.Frame's 1/60 s, so frame counts are
 * times: 60 frames is one second.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Project_Zaldazo.GameObjects;
using Project_Zaldazo.LevelManagement;
using Project_Zaldazo.ScoreManagement;
using Project_Zaldazo.ScreenManagement;
using Project_Zaldazo.Screens;
using Project_Zaldazo.UserManagement;
using Xunit;

namespace Project_Zaldazo.Tests
{
    [Collection("Game")]
    public class LevelTests
    {
        private readonly GameClass game;
        private PlayingScreen screen;
        private LevelManager levels;
        private Player player;

        public LevelTests(GameFixture fixture)
        {
            game = fixture.Game;
            NewGame("tester");
        }

        /// <summary>Starts play as UsersScreen does, and lets the player land.</summary>
        private void NewGame(string name)
        {
            // Drops the screens left by earlier tests, such as a WinLoseScreen or LoadingScreen,
            // so only this PlayingScreen runs.
            game.ScreenManager.ClearList();
            screen = new PlayingScreen(game, new User(name));
            game.ScreenManager.AddScreen(screen);
            // LevelManager is made in LoadContent, so this relies on AddScreen having loaded the
            // screen's content.
            levels = screen.LevelManager;
            // The player is held in a non-public field, so it is read by reflection; Drive.Field
            // also searches base types.
            player = Drive.Field<Player>(levels, "_player");
            Drive.Frames(game, 40);
        }

        [Fact]
        public void PlayingScreenPlaysLevelOne()
        {
            Enemy enemy = levels.CurrentLevel.Enemies.Single();
            float enemyStart = enemy.WorldLocation.X;
            Drive.Frames(game, 30);

            Assert.Equal(new Rectangle(0, 0, 1280, 640), Camera.WorldRectangle);
            Assert.Equal(2, levels.CurrentLevel.Collectibles.Count);
            Assert.False(player.Dead);
            // Standing on the floor, whose top is at y = 576.
            Assert.InRange(player.WorldLocation.Y + 48, 560, 580);
            Assert.NotEqual(enemyStart, enemy.WorldLocation.X);
        }

        [Fact]
        public void StompKillsTheEnemyWhileSideContactKillsThePlayer()
        {
            Enemy enemy = levels.CurrentLevel.Enemies.Single();
            // Eight pixels left of the enemy and 40 up puts the player on top of it, so the
            // contact counts as a stomp worth 5 points.
            player.WorldLocation = enemy.WorldLocation + new Vector2(-8, -40);
            Drive.Frames(game, 1);
            Assert.True(enemy.Dead);
            Assert.Equal(5, player.Score);
            Assert.False(player.Dead);
            Drive.Frames(game, 60);
            Assert.Empty(levels.CurrentLevel.Enemies);

            NewGame("side");
            enemy = levels.CurrentLevel.Enemies.Single();
            // Twenty pixels left and only 16 up is side contact: the player dies and goes from 3
            // lives to 2.
            player.WorldLocation = enemy.WorldLocation + new Vector2(-20, -16);
            Drive.Frames(game, 1);
            Assert.False(enemy.Dead);
            Assert.True(player.Dead);
            Assert.Equal(2, player.LivesRemaining);
        }

        [Fact]
        public void CollectiblesApplyTheirEffectAndGo()
        {
            // The first collectible adds 10 points.
            player.WorldLocation = new Vector2(240, 528);
            Drive.Frames(game, 1);
            Assert.Equal(10, player.Score);
            Assert.Single(levels.CurrentLevel.Collectibles);

            // Off screen until the camera follows the player there.
            player.WorldLocation = new Vector2(944, 528);
            Drive.Frames(game, 1);
            // The second collectible adds a life, taking 3 lives to 4.
            Assert.Equal(4, player.LivesRemaining);
            Assert.Empty(levels.CurrentLevel.Collectibles);
        }

        [Fact]
        public void DeathTilesCostOneLifeAndTheLevelRestartsAfterTheDelay()
        {
            // Over the gap, whose bottom row holds two death tiles.
            player.WorldLocation = new Vector2(456, 560);
            Drive.Frames(game, 10);
            Assert.True(player.Dead);
            Assert.Equal(2, player.LivesRemaining);

            // The restart comes between 70 and 110 frames after the player was moved over the gap,
            // and the level starts the player near x = 64.
            Drive.Frames(game, 60);
            Assert.True(player.Dead);
            Drive.Frames(game, 40);
            Assert.False(player.Dead);
            Assert.InRange(player.WorldLocation.X, 64, 65);
            Assert.Equal(2, player.LivesRemaining);
        }

        [Fact]
        public void LosingTheLastLifeEndsTheGameOnceAsALoss()
        {
            // A fresh game keeps the first test game's enemy and score out of this test.
            NewGame("last");
            player.LivesRemaining = 1;
            player.Score = 33;
            Enemy enemy = levels.CurrentLevel.Enemies.Single();
            player.WorldLocation = new Vector2(456, 560);
            Drive.Frames(game, 10);

            Assert.Equal(0, player.LivesRemaining);
            // ScoreManager is a singleton kept across tests and Data/ is cleared only once per
            // fixture, so this checks that the entry is present, not that the list is exact.
            Assert.Contains(ScoreManager.Instance.GetScores(), s => s.Name == "last" && s.Score == 33);
            LoadingScreen loading = game.ScreenManager.GetScreens().OfType<LoadingScreen>().Single();
            // The game end hands a Lose background to a LoadingScreen; its non-public
            // screensToLoad field shows which screens it will load.
            BackgroundScreen background = Drive.Field<GameScreen[]>(loading, "screensToLoad").OfType<BackgroundScreen>().Single();
            Assert.Equal("Lose", Drive.Field<string>(background, "texturePath"));

            // Nothing updates the level after the game end.
            Vector2 frozen = enemy.WorldLocation;
            Drive.Frames(game, 10);
            // The PlayingScreen is exiting after the game end, so it is no longer active and
            // LevelManager.Update no longer runs.
            Assert.Equal(frozen, enemy.WorldLocation);
        }

        [Fact]
        public void LevelEndLoadsTheNextLevelAndTheLastLevelWins()
        {
            levels.LoadNextLevel();
            // The test relies on the celebrate animation ending the level: 60 frames later a
            // different level is current.
            player.PlayAnimation("celebrate");
            Level first = levels.CurrentLevel;
            Drive.Frames(game, 60);
            Assert.NotSame(first, levels.CurrentLevel);
            Assert.Equal(1600, Camera.WorldRectangle.Width);

            levels.LoadNextLevel();
            player.PlayAnimation("celebrate");
            Drive.Frames(game, 60);
            // After the last level, the Win background and a WinLoseScreen replace the play
            // screen.
            BackgroundScreen background = game.ScreenManager.GetScreens().OfType<BackgroundScreen>().Single();
            Assert.Equal("Win", Drive.Field<string>(background, "texturePath"));
            Assert.Single(game.ScreenManager.GetScreens().OfType<WinLoseScreen>());
        }

        [Fact]
        public void EnemyTurnsAtTheWallAndAtTheLedge()
        {
            Enemy enemy = levels.CurrentLevel.Enemies.Single();
            float min = enemy.WorldLocation.X, max = min;
            // 600 frames is ten seconds, long enough for the enemy to reach both turning points.
            for (int i = 0; i < 600; i++)
            {
                Drive.Frames(game, 1);
                min = System.Math.Min(min, enemy.WorldLocation.X);
                max = System.Math.Max(max, enemy.WorldLocation.X);
            }

            // The wall is the tile at x = 768; the gap ends at x = 512.
            Assert.InRange(max + 32, 736, 772);
            Assert.InRange(min, 480, 530);
        }

        [Fact]
        public void JumpAnimationHandsOverToIdle()
        {
            player.Jump();
            player.PlayAnimation("jump");
            Drive.Frames(game, 5);
            Assert.Equal("jump", Drive.Field<string>(player, "CurrentAnimation"));
            // Thirty more frames let the jump end, and the animation goes back to idle.
            Drive.Frames(game, 30);
            Assert.Equal("idle", Drive.Field<string>(player, "CurrentAnimation"));
        }
    }
}
