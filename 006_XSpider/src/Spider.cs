/*
 * Moves the spider one fixed step in a D-pad direction (1 left, 2 right, 3 up, 4 down), clamps it
 * to the limits from Creature.SetLimits and turns it to face the move. It also offers a rectangle
 * collision test and a step-back for blocked tiles.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XSpider
{
  public class Spider : Creature
    {
       protected bool isRanged;

       public bool IsRanged
       {
           get { return isRanged; }
           set { isRanged = value; }
       }

      public Spider()
       {
           IsRanged = false;
       }

      public Spider(int xx, int yy, int bb, int hh) : base(xx, yy, bb, hh) 
      {    
           IsRanged  = false;
      }

      /// <summary>
      /// Clamping runs before the step, so the step can still leave the sprite one step past a
      /// bound. For example, with left bound 50, X at 45 and Diff.X 10, the call clamps to 50, sets
      /// IsRanged, then moves to 40.
      /// </summary>
      public void Update(int Nr)
      {
          IsRanged = false;
          if (Figur.X <= Grenzen.X) 
          {
              Figur.X = (int)Grenzen.X;
              if (Nr == 1) IsRanged = true;
          }
          if (Figur.X >= Grenzen.W) 
          {
              Figur.X = (int)Grenzen.W; 
              if (Nr == 2) IsRanged = true;
          }
          if (Figur.Y <= Grenzen.Y) 
          { 
              Figur.Y = (int)Grenzen.Y; 
              if (Nr == 3) IsRanged = true;
          }
          if (Figur.Y >= Grenzen.Z) 
          { 
              Figur.Y = (int)Grenzen.Z;
              if (Nr == 4) IsRanged = true;
          }

          int AngF = 0;
          if (Nr == 1) { Figur.X -= (int)Diff.X; AngF = 2; }
          if (Nr == 2) { Figur.X += (int)Diff.X; AngF = 4; }
          if (Nr == 3) { Figur.Y -= (int)Diff.Y; AngF = 3; }
          if (Nr == 4) { Figur.Y += (int)Diff.Y; AngF = 1; }

          // The angle is AngF quarter turns: down π/2, left π, up 3π/2, right 2π (the same as 0).
          Winkel = (float)(AngF * Math.PI / 2);
      }

      public void Draw(SpriteBatch spriteBatch)
      {
          Dpunkt = new Vector2(3 * Figur.Width / 4, 3 * Figur.Height / 4);
          spriteBatch.Draw(Textur, Figur, null, Color.White, Winkel, Dpunkt, SpriteEffects.None, 0);
      }

      public bool Collision(Rectangle XY, bool Modus)
      {
          // True tests whether the other rectangle's centre lies inside this one; false tests for
          // any overlap.
          if(Modus)
             if (Figur.Contains(XY.Center)) return true; else return false;
          else
             if (Figur.Intersects(XY)) return true; else return false;
      }

      /// <summary>
      /// Moves sDiff steps opposite to direction Nr, so Stop(Nr, 1) undoes one Update(Nr) step at
      /// the same speed.
      /// </summary>
      public void Stop(int Nr, int sDiff)
      {
          if (Nr == 1) Figur.X += (int)(sDiff * Diff.X);
          if (Nr == 2) Figur.X -= (int)(sDiff * Diff.X);
          if (Nr == 3) Figur.Y += (int)(sDiff * Diff.Y);
          if (Nr == 4) Figur.Y -= (int)(sDiff * Diff.Y);
      }

    }
}
