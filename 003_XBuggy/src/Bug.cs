/*
 * Moves a Creature until it reaches any limit, then respawns it at a random spot near the border
 * with a new direction chosen by Typ. IsKilled is set from outside. Once it is set, Draw stops the
 * bug and lowers its alpha by one per call until it is transparent; a live bug faces its direction
 * of travel.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace XBuggy
{
    public class Bug : Creature
    {
        public bool IsKilled;
        protected Random Zufall;
        protected byte Alfa;

        public Bug() : base()
        {
            Zufall = new Random();
            IsKilled = false;
            Alfa = 255;
        }

        public Bug(int xx, int yy, int bb, int hh) : base(xx, yy, bb, hh)
        {
            Zufall = new Random();
            IsKilled = false;
            Alfa = 255;
        }

        public void Update(int Typ)
        {
            // Grenzen holds left in X, right in W, top in Y and bottom in Z. Touching a limit
            // counts as leaving.
            if (Figur.X <= Grenzen.X || Figur.X >= Grenzen.W || Figur.Y <= Grenzen.Y || Figur.Y >= Grenzen.Z)
                SetRandPos(Typ);
            Figur.X += (int)Diff.X;
            Figur.Y += (int)Diff.Y;
        }

        public new void Draw(SpriteBatch spriteBatch)
        {
            if (IsKilled)
            {
                SetSpeed(0, 0);
                if (Alfa > 0)
                    Alfa--;
            }
            else
            {
                Winkel = (float)Math.Atan2(Diff.Y, Diff.X);
                Alfa = 255;
            }
            Dpunkt = new Vector2(3 * Figur.Width / 4, 3 * Figur.Height / 4);
            spriteBatch.Draw(Textur, Figur, null, new Color(255, 255, 255, (int)Alfa),
                Winkel, Dpunkt, SpriteEffects.None, 0);
        }

        public void SetRandPos(int Typ)
        {
            int zufDir; float xx, yy;
            float XMin = Grenzen.X + Figur.Width / 4;
            float XMax = Grenzen.W - Figur.Width / 4;
            float YMin = Grenzen.Y + Figur.Height / 4;
            float YMax = Grenzen.Z - Figur.Height / 4;

            // Random.Next excludes the upper bound. The loop only accepts spots outside the inner
            // band that lies a quarter sprite size in from the limits.
            do
            {
                Figur.X = Zufall.Next((int)Grenzen.X, (int)Grenzen.W);
                Figur.Y = Zufall.Next((int)Grenzen.Y, (int)Grenzen.Z);
            } while (Figur.X >= XMin && Figur.X <= XMax && Figur.Y >= YMin && Figur.Y <= YMax);
            if (Typ == 1)
            {
                // Next(3) gives 0, 1 or 2: keep the direction, mirror it horizontally, or mirror
                // it vertically.
                zufDir = Zufall.Next(3);
                if (zufDir == 1)
                    SetSpeed(-Diff.X, Diff.Y);
                if (zufDir == 2)
                    SetSpeed(Diff.X, -Diff.Y);
            }
            if (Typ == 2)
            {
                do
                {
                    // X is even in -12..10 and Y is even in -8..6; the loop rejects any zero
                    // component.
                    Diff.X = 2 * Zufall.Next(-6, 6);
                    Diff.Y = 2 * Zufall.Next(-4, 4);
                } while (Diff.X == 0 || Diff.Y == 0);
                SetSpeed(Diff.X, Diff.Y);
            }
            if (Typ == 3)
            {
                xx = (float)Math.Sqrt(Diff.X * Diff.X + Diff.Y * Diff.Y);
                do
                {
                    Diff.X = 2 * Zufall.Next(-6, 6);
                    Diff.Y = 2 * Zufall.Next(-4, 4);
                } while (Diff.X == 0 && Diff.Y == 0);
                // Keeps the old speed: from (6, 4), with length about 7.21, a new Y of -4 gives
                // |X| = 6. If |Y| is larger than the old length, the Abs yields a different speed.
                yy = (float)Math.Sqrt(Math.Abs(xx * xx - Diff.Y * Diff.Y));
                if (Diff.X > 0)
                    Diff.X = yy;
                else
                    Diff.X = -yy;
                SetSpeed(Diff.X, Diff.Y);
            }
        }

    }
}
