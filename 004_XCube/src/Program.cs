/*
 * Entry point: runs the game and disposes of it when it ends.
 */
namespace XCube
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
                game.Run();
        }
   }
}
