using Microsoft.Xna.Framework;

namespace XSpider
{
   /// <summary>
   /// Klasse für einen scrollbaren Hintergrund oder besser Vordergrund.
   /// </summary>
   public class Scrollground : Background
   {
      /// <summary>
      /// Der Konstruktor
      /// </summary>
      public Scrollground(int bb, int hh) : base(bb, hh) { }
      
      /// <summary>
      /// Setze die Limits durch einen Faktor (modifiziert Flaeche).
      /// </summary>
      public void SetLimits(float Faktor)
      {
         int bb = Spielfeld.Width / 2;
         int hh = Spielfeld.Height / 2;
         // Faktor scales the playfield size about half its size, e.g. width 800, Faktor 1.5: X =
         // 400 - 600 = -200, width 1200.
         Flaeche = new Rectangle((int)(bb - bb * Faktor), (int)(hh - hh * Faktor),
                                 (int)(2 * bb * Faktor), (int)(2 * hh * Faktor));
      }

      /// <summary>
      /// Scrolle um die Differenzen auf der Spielfläche (modifiziert Flaeche).
      /// </summary>
      /// <param name="sDiff">Die Pixeldifferenz zum Scrollen.</param>
      /// <param name="Horizontal">Der Scrollmodus.</param>
      /// <returns>Die Grenzen sind erreicht.</returns>
      public bool Scroll(int sDiff, bool Horizontal)
      {
         // The clamp margin is the step size, so the layer overhangs each playfield edge by at
         // least that step.
         int d = System.Math.Abs(sDiff);
         bool ret = false;
         if (Horizontal)
         {
            Flaeche.X += sDiff;
            if (Flaeche.X > Spielfeld.X - d)
            {
               Flaeche.X = Spielfeld.X - d;
               ret = true;
            }
            // Checked after the left clamp, so this one wins when the layer is narrower than the
            // playfield plus twice d.
            if (Flaeche.X + Flaeche.Width < Spielfeld.X + Spielfeld.Width + d)
            {
               Flaeche.X = Spielfeld.X + Spielfeld.Width - Flaeche.Width + d;
               ret = true;
            }
         }
         else
         {
            Flaeche.Y += sDiff;
            if (Flaeche.Y > Spielfeld.Y - d)
            {
               Flaeche.Y = Spielfeld.Y - d;
               ret = true;
            }
            if (Flaeche.Y + Flaeche.Height < Spielfeld.Y + Spielfeld.Height + d)
            {
               Flaeche.Y = Spielfeld.Y + Spielfeld.Height - Flaeche.Height + d;
               ret = true;
            }
         }
         return ret;
      }
      
   }
}
