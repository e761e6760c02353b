namespace Project_Zaldazo
{
    /// <summary>
    /// Starts the game.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Creates the game and runs it.
        /// </summary>
        public static void Main()
        {
            using (GameClass game = new GameClass())
            {
                game.Run();
            }
        }
    }
}
