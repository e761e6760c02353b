namespace Project_Zaldazo
{
    /// <summary>
    /// Starts the game.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            using (GameClass game = new GameClass())
            {
                game.Run();
            }
        }
    }
}
