namespace XSpider
{
   /// <summary>
   /// Die Hauptklasse zum Starten des XSpiders.
   /// </summary>
   static class Program
   {
      /// <summary>
      /// Das Hauptprogramm.
      /// </summary>
      static void Main(string[] args)
      {
         // Run returns once the game loop ends; the using block then disposes the game.
         using (Game1 game = new Game1())
         {
            game.Run();
         }
      }
   }
}
