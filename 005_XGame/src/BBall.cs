/*
 * Moves a rectangular sprite by a fixed step on each Update and reverses that step on any axis
 * whose field limit it has passed. SetViewport must come before SetLimits, because SetLimits reads
 * the viewport size. Until SetLimits runs, all four limits are 0. SetTexture must come before
 * Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XGame
{
    public class BBall
    {
        protected Rectangle Figur;
        protected Texture2D Textur;
        protected Viewport Spielfeld;
        protected int xDiff;
        protected int yDiff;
        protected int xLeft, xRight, yTop, yBottom;

        public BBall()
        {
            Figur = new Rectangle(0, 0, 50, 50);
            xDiff = 10; 
            yDiff = 5;
        }

        public BBall(int xx, int yy, int bb, int hh) // neuer Konstruktor
        {
            Figur = new Rectangle(xx, yy, bb, hh);
            xDiff = 10;
            yDiff = 5;
        }

        public void Update() // kehrt die Bewegung des Balles am Spielfeldrand um.
        {
            // The limit check runs before the move, so the ball can pass a limit by up to one
            // step: with xRight 750, X 755 and xDiff 10, xDiff becomes -10 and X goes back to 745.
            if (Figur.X < xLeft) xDiff = -xDiff;
            if (Figur.X > xRight) xDiff = -xDiff;
            if (Figur.Y < yTop) yDiff = -yDiff;
            if (Figur.Y > yBottom) yDiff = -yDiff;
            Figur.X += xDiff;
            Figur.Y += yDiff;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Textur, Figur, Color.White);
        }

        public void SetTexture(Texture2D TT)
        {
            Textur = TT;
        }

        public void SetViewport(Viewport VV)
        {
            Spielfeld = VV;
        }

        public void SetLimits()
        {
            xLeft = 0;
            // Subtracting the sprite size keeps the whole rectangle on the field: a width of 800
            // minus 50 gives 750.
            xRight = Spielfeld.Width - Figur.Width;
            yTop = 0;
            yBottom = Spielfeld.Height - Figur.Height;
        }

        public void SetSpeed(int xx, int yy)
        {
            xDiff = xx;
            yDiff = yy;
        }
    }
}
