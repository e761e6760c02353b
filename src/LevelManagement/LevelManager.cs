/*
 * Loads every map in the content Maps folder keyed by its integer ID, then runs play one level at
 * a time. A single Player is shared across levels, so score and lives carry over. In the playing
 * state, Update advances the player and level, then checks contact with death tiles, collectibles
 * and enemies, or runs the respawn delay after a death. After LoadNextLevel marks a level or the
 * game as finished, Update waits for the player's animation to end, then starts the next ID or
 * ends the game. EndGame saves high scores and switches to the win or lose screen.
 */
namespace Project_Zaldazo.LevelManagement
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    using TiledLib;

    using Project_Zaldazo.GameObjects;
    using Project_Zaldazo.ScoreManagement;
    using Project_Zaldazo.ScreenManagement;
    using Project_Zaldazo.Screens;
    using Project_Zaldazo.UserManagement;

    /// <summary>
    /// Manages the variation from one level to the other as well as 
    /// the high scores manager and death and game over messages.
    /// </summary>
    public class LevelManager
    {
        // fields
        private const int NotSet = -1;
        /// <summary>
        /// Seconds the player stays dead before the level is rebuilt and the player revived.
        /// </summary>
        private const float DeathDelay = 1.5f;

        private GameClass game;
        private Level _currentLevel;
        private Player _player;
        private User user;

        private SortedDictionary<int, string> _mapsDictionary;

        private SpriteFont _hudFont;
        private float _deathTimer;
        /// <summary>
        /// Stays NotSet until the first LoadNextLevel call picks the lowest map ID.
        /// </summary>
        private int _currentLevelId = NotSet;

        /// <summary>
        /// StillPlaying runs the collision and death handling; the two finished states only wait
        /// for the player's animation before moving on.
        /// </summary>
        private LevelManagerState _levelManagerState;

        private enum LevelManagerState
        {
            StillPlaying,
            FinishedLevel,
            FinishedGame
        }

        /// <summary>
        /// HUD text positions in screen pixels, within the 800 pixel wide back buffer set by the
        /// constructor.
        /// </summary>
        private Vector2 scorePosition = new Vector2(20, 0);
        private Vector2 livesPosition = new Vector2(600, 0);

        // properties
        public Level CurrentLevel { get { return _currentLevel; } }

        public LevelManager(GameClass game, User user)
        {
            this.game = game;
            this.user = user;

            _levelManagerState = LevelManagerState.StillPlaying;

            // The back buffer and the camera viewport are both set to 800 by 624, so the camera's
            // visibility tests match what is shown; EndGame later switches back to the display
            // mode size.
            game.Graphics.PreferredBackBufferWidth = Camera.ViewPortWidth = 800;
            game.Graphics.PreferredBackBufferHeight = Camera.ViewPortHeight = 624;
            game.Graphics.ApplyChanges();

            LoadLevels();
        }

        private void LoadLevels()
        {
            DirectoryInfo directory;
            FileInfo[] filesInfo;

            // The one Player instance is created here and reused by every level, which keeps score
            // and lives across levels and deaths.
            _player = new Player(game, this);

            _mapsDictionary = new SortedDictionary<int, string>();

            _hudFont = game.Content.Load<SpriteFont>(@"Fonts\Pericles11");

            string folderName = "Maps";

            directory = new DirectoryInfo(Path.Combine(game.Content.RootDirectory, folderName));
            if (!directory.Exists)
            {
                throw new DirectoryNotFoundException();
            }
            // Each file in the folder, whatever its extension, is loaded through the content
            // manager as a Map, using its name without the extension.
            filesInfo = directory.GetFiles("*.*");

            Map map;
            string levelName, locationInContentPipe;
            int id;

            foreach (FileInfo f in filesInfo)
            {
                levelName = Path.GetFileNameWithoutExtension(f.Name);
                locationInContentPipe = folderName + "\\" + levelName;
                map = game.Content.Load<Map>(locationInContentPipe);
                // Only maps with an ID property are registered, so a map without one is loaded but
                // never played. A non-integer ID throws InvalidDataException, and a repeated ID
                // makes SortedDictionary.Add throw ArgumentException.
                foreach (Property p in map.Properties)
                {
                    if (p.Name == "ID")
                    {
                        if (!int.TryParse(p.RawValue, out id))
                            throw new InvalidDataException();
                        _mapsDictionary.Add(id, locationInContentPipe);
                    }
                }
            }
        }

        // Next Level
        public void LoadNextLevel()
        {
            // The first call starts the lowest ID, since SortedDictionary keeps its keys in
            // ascending order. Later calls only set a finished state, and Update then waits for
            // the player's animation before acting on it.
            if (_currentLevelId == NotSet)
            {
                _currentLevelId = _mapsDictionary.First().Key;
                InitializeLevel();
                return;
            }
            else if (_currentLevelId == _mapsDictionary.Last().Key)
            {
                // The last key is the highest ID, so finishing that level ends the game instead of
                // starting another.
                _levelManagerState = LevelManagerState.FinishedGame;
                return;
            }
            _levelManagerState = LevelManagerState.FinishedLevel;
        }

        private void InitializeLevel()
        {
            Map map = game.Content.Load<Map>(_mapsDictionary[_currentLevelId]);
            // Recorded on the user so the high-score entry names the level reached.
            user.CurrentLevel = _currentLevelId;
            
            int x;
            int y;
            // PlayerPosX and PlayerPosY count tiles from 1: with x at 3 and 32 pixel tiles, the
            // player starts at X 64. A value that fails to parse leaves 0, which places the player
            // one tile left of or above the map origin.
            int.TryParse(map.Properties["PlayerPosX"].RawValue, out x);
            int.TryParse(map.Properties["PlayerPosY"].RawValue, out y);
            _player.WorldLocation = new Vector2((x - 1) * map.TileWidth, (y - 1) * map.TileHeight);

            int endX;
            int endY;
            int.TryParse(map.Properties["EndPosX"].RawValue, out endX);
            int.TryParse(map.Properties["EndPosY"].RawValue, out endY);
            // EndPosX and EndPosY count tiles from 0, unlike the start position: endX 10 with 32
            // pixel tiles gives a one-tile end rectangle starting at X 320.
            _player.LevelEnd = new Rectangle(endX * map.TileWidth, endY * map.TileHeight, map.TileWidth, map.TileHeight);

            // A new Level is built from the map on every call, including each respawn after a
            // death, and it replaces the previous one.
            _currentLevel = new Level(game, this, map);
        }

        private void StartNextLevel()
        {
            // The next ID is the current one plus one, so map IDs need to be consecutive; a gap
            // makes the dictionary lookup in InitializeLevel throw KeyNotFoundException.
            _currentLevelId = GetNextLevel(_currentLevelId);
            InitializeLevel();
        }

        private int GetNextLevel(int levelID)
        {
            return levelID + 1;
        }

        // Game over/completely beaten
        internal void EndGame(bool win)
        {
            // Scores are recorded first, then the back buffer goes back to the full display mode
            // size before the result screen loads.
            UpdateHighScores();

            game.Graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            game.Graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            game.Graphics.ApplyChanges();

            if (win)
                LoadingScreen.Load(game.ScreenManager, false, new BackgroundScreen("Win"), new WinLoseScreen(game));
            else
                LoadingScreen.Load(game.ScreenManager, false, new BackgroundScreen("Lose"), new WinLoseScreen(game));
        }

        public void Update(GameTime gameTime)
        {
            // The player and level are updated every frame in every state, so animations keep
            // running while the finished states wait.
            _player.Update(gameTime);
            CurrentLevel.Update(gameTime);

            if (_levelManagerState == LevelManagerState.StillPlaying)
            {
                if (!_player.Dead)
                {
                    foreach (Rectangle bounds in CurrentLevel.DeathTiles)
                    {
                        if (bounds.Intersects(_player.WorldRectangle))
                        {
                            // One touch costs one life, however many death tiles it meets.
                            _player.Kill();
                            break;
                        }
                    }

                    // The loop runs backwards so that removing a collectible does not skip the
                    // next one. Only collectibles inside the camera view are tested, and each one
                    // touched applies its effect once and is then removed.
                    for (int i = CurrentLevel.Collectibles.Count - 1; i >= 0; --i)
                    {
                        if (Camera.ObjectIsVisible(CurrentLevel.Collectibles[i].WorldRectangle))
                        {
                            if (_player.CollisionRectangle.Intersects(CurrentLevel.Collectibles[i].CollisionRectangle))
                            {
                                _player.ApplyEffect(CurrentLevel.Collectibles[i].EffectOnPlayer);
                                CurrentLevel.Collectibles.Remove(CurrentLevel.Collectibles[i]);

                            }
                        }
                    }
                    for (int j = CurrentLevel.Enemies.Count - 1; j >= 0; --j)
                    {
                        // Enemies outside the camera view are neither checked for contact nor
                        // removed, even when they are already dead.
                        if (Camera.ObjectIsVisible(CurrentLevel.Enemies[j].WorldRectangle))
                        {
                            if (!CurrentLevel.Enemies[j].Dead)
                            {
                                if (_player.CollisionRectangle.Intersects(CurrentLevel.Enemies[j].CollisionRectangle))
                                {
                                    // Screen Y grows downward, so a player center above the
                                    // enemy's location Y counts as a stomp: a center Y of 100
                                    // against an enemy Y of 110 kills the enemy, while a center Y
                                    // of 120 kills the player.
                                    if (_player.WorldCenter.Y < CurrentLevel.Enemies[j].WorldLocation.Y)
                                    {
                                        //cause player to bounce off enemy
                                        _player.Jump();
                                        _player.PlayAnimation("jump");
                                        _player.Score += 5;

                                        CurrentLevel.Enemies[j].PlayAnimation("die");

                                        // Dead stops the enemy's walking and any further contact
                                        // checks; the enemy's own Update disables it when the die
                                        // animation ends, and the branch below then removes it.
                                        CurrentLevel.Enemies[j].Dead = true;
                                    }
                                    else
                                    {
                                        _player.Kill();
                                    }
                                }
                            }
                            else if (!CurrentLevel.Enemies[j].Enabled)
                            {
                                CurrentLevel.Enemies.RemoveAt(j);
                            }
                        }
                    }
                }
                else
                {
                    // The timer runs only while the player is dead, and it is reset to zero when
                    // the level restarts.
                    _deathTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (_player.LivesRemaining > 0)
                    {
                        if (_deathTimer > DeathDelay)
                        {
                            _deathTimer = 0.0f;
                            // With lives left, once more than DeathDelay seconds have passed, the
                            // level is rebuilt and the player is placed back at the map start
                            // before being revived.
                            InitializeLevel();
                            _player.Revive();
                        }
                    }
                    else
                    {
                        // With no lives left the game ends at once, without waiting for the death
                        // delay.
                        EndGame(false);
                        _deathTimer = 0.0f;
                    }
                }
            }
            else if (_levelManagerState == LevelManagerState.FinishedLevel
                 || _levelManagerState == LevelManagerState.FinishedGame)
            {
                // Moving on waits for the player's current animation to finish, so it can play out
                // before the level changes.
                if (_player.FinishedAnimation)
                {
                    if (_levelManagerState == LevelManagerState.FinishedGame)
                    {
                        EndGame(true);
                    }
                    else if (_levelManagerState == LevelManagerState.FinishedLevel)
                    {
                        StartNextLevel();

                        // Returning to StillPlaying lets the next frame resume collision checks
                        // against the new level.
                        _levelManagerState = LevelManagerState.StillPlaying;
                    }
                }
            }
        }

        internal void DrawBackground(SpriteBatch spriteBatch)
        {
            CurrentLevel.DrawBackground(spriteBatch);
        }

        public void DrawMap(SpriteBatch spriteBatchReference)
        {
            CurrentLevel.DrawMap(spriteBatchReference);
        }

        public void DrawObjects(SpriteBatch spriteBatchReference)
        {
            // The player is drawn before the level's objects, and the HUD text is drawn after
            // both.
            _player.Draw(spriteBatchReference);
            CurrentLevel.DrawObjects(spriteBatchReference);
            spriteBatchReference.DrawString(_hudFont, "Score: " + _player.Score.ToString(), scorePosition, Color.Black);
            spriteBatchReference.DrawString(_hudFont, "Lives Remaining: " + _player.LivesRemaining.ToString(), livesPosition, Color.Black);
        }

        //Updates High Scores ONLY when game is over
        private void UpdateHighScores()
        {
            // Keeps the user's best score: best 120 and current 90 gives 120.
            user.HighScore = MathHelper.Max(user.HighScore, _player.Score);

            // The entry uses the user's best score, which is not necessarily this run's score,
            // along with the level reached, and then the whole board is saved.
            ScoreManager.Instance.AddScore(new HighScore(user.HighScore, user.CurrentLevel.ToString(), user.Name));
            ScoreManager.Instance.SaveData();
        }
    }
}
