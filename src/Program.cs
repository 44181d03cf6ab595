namespace Zombie_Hunters
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // Disposing the game on exit frees its graphics and content resources.
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
