namespace Project_Zaldazo
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    using Project_Zaldazo.ScreenManagement;
    using Project_Zaldazo.Screens;
    using Project_Zaldazo.UserManagement;

    /// <summary>
    /// The game: it starts on the main menu over its background, at the desktop's resolution.
    /// </summary>
    public class GameClass : Game
    {
        /// <summary>
        /// The graphics device manager; LevelManager sets the back buffer through it.
        /// </summary>
        public GraphicsDeviceManager Graphics { get; private set; }

        /// <summary>
        /// Holds the screens.
        /// </summary>
        public ScreenManager ScreenManager { get; private set; }

        /// <summary>
        /// Sets up the game on the main menu.
        /// </summary>
        public GameClass()
        {
            Graphics = new GraphicsDeviceManager(this);
            Graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            Graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            Content.RootDirectory = "Content";

            ScreenManager = new ScreenManager(this);
            Components.Add(ScreenManager);

            ScreenManager.AddScreen(new BackgroundScreen("Backgrounds/MainBackground"));
            ScreenManager.AddScreen(new MainMenuScreen(this));

            // .NET runs no finalizers at exit, so UserManager's destructor would never save.
            Exiting += (sender, args) => UserManager.Instance.SaveData();
        }

        /// <summary>
        /// Clears the frame; the screens draw over it.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            base.Draw(gameTime);
        }
    }
}
