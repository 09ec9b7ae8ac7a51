/*
 * Moves a sprite rectangle by a fixed velocity each update, and either bounces it off or wraps it
 * around limits taken from the viewport. It draws the sprite turned toward its heading. The
 * viewport and size must be set before SetLimits, and SetLimits must run before Update or
 * SetCenter, since both read the Grenzen it fills.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XSpider
{
  public class Creature
   {
      protected Rectangle Figur;
      protected Texture2D Textur;
      protected Viewport Spielfeld;

      protected Vector2 Diff;
      protected Vector2 Dpunkt;
      /// <summary>
      /// X is the left bound, W the right, Y the top and Z the bottom.
      /// </summary>
      protected Vector4 Grenzen;

      protected float Winkel;

     public Creature()
      {
          Figur = new Rectangle(0, 0, 50, 50);
          Diff = new Vector2(6, 4);
      }

     public Creature(int xx, int yy, int bb, int hh)
     {
         Figur = new Rectangle(xx, yy, bb, hh);
         Diff = new Vector2(6, 4);
     }

     /// <summary>
     /// Limits are checked before the move, so one step can still carry the sprite past a bound.
     /// The next call then reverses the velocity (true) or wraps the sprite (false).
     /// </summary>
     public void Update(bool Modus)
     {
         if (Modus)
         {
             if (Figur.X < Grenzen.X) Diff.X = -Diff.X;
             if (Figur.X > Grenzen.W) Diff.X = -Diff.X;
             if (Figur.Y < Grenzen.Y) Diff.Y = -Diff.Y;
             if (Figur.Y > Grenzen.Z) Diff.Y = -Diff.Y;
         }
         else
         {
             if (Figur.X < Grenzen.X) Figur.X = (int)Grenzen.W;
             if (Figur.X > Grenzen.W) Figur.X = (int)Grenzen.X;
             if (Figur.Y < Grenzen.Y) Figur.Y = (int)Grenzen.Z;
             if (Figur.Y > Grenzen.Z) Figur.Y = (int)Grenzen.Y;
         }
         // Velocity is truncated to int on each step, so a speed below 1 in magnitude does not
         // move the sprite.
         Figur.X += (int)Diff.X;
         Figur.Y += (int)Diff.Y;
     }

     public void Draw(SpriteBatch spriteBatch)
      {
         // The heading comes from the velocity: Diff (6,4) gives about 0.59 rad, and zero velocity
         // gives 0.
         Winkel = (float)Math.Atan2(Diff.Y, Diff.X);
         Dpunkt = new Vector2(3*Figur.Width/4, 3*Figur.Height/4); 
         spriteBatch.Draw(Textur, Figur, null, Color.White, Winkel, Dpunkt, SpriteEffects.None, 0);
      }

     public void SetTexture(Texture2D TT)
     {
         Textur = TT;
     }

     public void SetViewport(Viewport VV)
     {
         Spielfeld = VV;
     }

     /// <summary>
     /// Take an 800×480 viewport and a 100×100 sprite. True gives X 50..750 and Y 50..430. False
     /// gives -100..900 and -100..580, so wrapping happens only once the sprite is fully off
     /// screen.
     /// </summary>
     public void SetLimits(bool Modus)
     {
         if (Modus)
         {
             Grenzen.X = Figur.Width / 2;                        // xMin
             Grenzen.W = Spielfeld.Width - Figur.Width / 2;      // xMax           
             Grenzen.Y = Figur.Height / 2;                       // yMin          
             Grenzen.Z = Spielfeld.Height - Figur.Height / 2;    // yMax
         }
         else
         {
             Grenzen.X = -Figur.Width;                        // xOut
             Grenzen.W = Spielfeld.Width + Figur.Width;       // wOut
             Grenzen.Y = -Figur.Height;                       // yOut
             Grenzen.Z = Spielfeld.Height + Figur.Height;     // zOut
         }
     }

     /// <summary>
     /// With matching limits, both branches land on the viewport centre. Using the example limits,
     /// true gives 750/2+25 = 400 and 430/2+25 = 240, and false gives 900/2-50 = 400 and 580/2-50 =
     /// 240. The int cast comes before the division, so the division is on integers.
     /// </summary>
     public void SetCenter(bool Modus)
     {
         if (Modus)
         {
             Figur.X = (int)Grenzen.W / 2 + Figur.Width / 4;
             Figur.Y = (int)Grenzen.Z / 2 + Figur.Height / 4;
         }
         else
         {
             Figur.X = (int)Grenzen.W / 2 - Figur.Width / 2;
             Figur.Y = (int)Grenzen.Z / 2 - Figur.Height / 2;
         }
     }

     public void SetSpeed(float xx, float yy)
     {
         Diff.X = xx;
         Diff.Y = yy;
     }

     public void SetPosition(int xx, int yy)
     {
         Figur.X = xx;
         Figur.Y = yy;
     }

     public void SetSize(int xx, int yy)
     {
         Figur.Width = xx;
         Figur.Height = yy;
     }

     public Vector2 GetSpeed()
     {
         return Diff;
     }

     public Vector2 GetPosition()
     {
         return new Vector2(Figur.X, Figur.Y);
     }

     public Vector2 GetSize()
     {
         return new Vector2(Figur.Width, Figur.Height);
     }

     public float GetAngle()
     {
         return (float)Math.Atan2(Diff.Y, Diff.X);
     }

     public Rectangle GetFigur()
     {
         return Figur;
     }

   }
}
