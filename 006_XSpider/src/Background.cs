/*
 * Holds the per-tile record used by the tile map, and a plain background that draws one texture
 * over a rectangle which can be inset from the viewport.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XSpider
{
  /// <summary>
  /// Kacheltyp indexes the tile map's texture list, IsBlocked makes Game1 push the spider back, and
  /// IsFilled marks the tile holding the fly.
  /// </summary>
  public class Tile
     {
      public int Kacheltyp;
      public bool IsBlocked;
      public bool IsFilled;

      public Tile() 
      {
          Kacheltyp = 0;
          IsBlocked = false;
          IsFilled = false;
      }

      public Tile(int kk, bool bb, bool ff)
      {
          Kacheltyp = kk;
          IsBlocked = bb;
          IsFilled = ff;
      }

     }

  public class Background
   {
       protected Rectangle Flaeche;
       protected Texture2D Textur;
       protected Viewport Spielfeld;

       public Background(int bb, int hh)
       {
           Flaeche = new Rectangle(0, 0, bb, hh);
       }

       public void Draw(SpriteBatch spriteBatch)
       {
           spriteBatch.Draw(Textur, Flaeche, Color.White);
       }

       public void SetTexture(Texture2D TT) { Textur = TT; }
       public void SetViewport(Viewport VV) { Spielfeld = VV; }
       /// <summary>
       /// Needs SetViewport first. For example, an 800×480 viewport with Rand 10 gives (10, 10,
       /// 780, 460).
       /// </summary>
       public void SetLimits(int Rand) { Flaeche = new Rectangle(Rand, Rand, Spielfeld.Width - 2*Rand, Spielfeld.Height - 2*Rand); }
       public Rectangle GetLimits() { return Flaeche; }

   }
}
