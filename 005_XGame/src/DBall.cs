/*
 * Extends the colliding ball with an edge rule chosen on each call and with Hop, which reverses
 * vertical motion only. Like the base Update, it relies on SetLimits having been called first.
 */
using Microsoft.Xna.Framework;

namespace XGame
{

    class DBall : CBall
    {

        public DBall() : base() { }

        public DBall(int xx, int yy, int bb, int hh) : base(xx, yy, bb, hh) { }

        // neue Methode mit parametrisiertem Verhalten am Spielfeldrand

        public void Update(bool Modus)
        {
            if (Modus)
            {
                // True wraps the ball to the opposite limit: with xRight 750, a ball at X 755
                // jumps to X 0 before the step is added.
                if (Figur.X < xLeft) Figur.X = xRight;
                if (Figur.X > xRight) Figur.X = xLeft;
                if (Figur.Y < yTop) Figur.Y = yBottom;
                if (Figur.Y > yBottom) Figur.Y = yTop;
            }
            else
            {
                // False moves the ball one full width or height beyond the limit it passed, which
                // puts it off the field.
                if (Figur.X < xLeft) Figur.X = xLeft - Figur.Width;
                if (Figur.X > xRight) Figur.X = xRight + Figur.Width;
                if (Figur.Y < yTop) Figur.Y = yTop - Figur.Height;
                if (Figur.Y > yBottom) Figur.Y = yBottom + Figur.Height;
            }
            Figur.X += xDiff;
            Figur.Y += yDiff;
        }

        // Bewegungsumkehr auf der Y-Achse

        public void Hop()
        {
            yDiff = -yDiff;
        }
    }
}
