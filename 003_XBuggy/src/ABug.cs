/*
 * Adds sprite-sheet animation to Bug. SetAnimation sets the sheet layout and the frame time.
 * Update(Typ, zDiff) steps the frame and then runs Bug's movement. Draw cuts the current frame out
 * of the texture.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace XBuggy
{
    public class ABug : Bug
    {
        protected Rectangle Film;
        protected Rectangle? Bild;
        protected Point Aktuell;
        protected float Dauer, Zeit;

        public ABug() : base()
        {
        }

        public ABug(int xx, int yy, int bb, int hh) : base(xx, yy, bb, hh)
        {
        }

        public void Update(int Typ, float zDiff)
        {
            Zeit += zDiff;
            // With zSpeed 2, Dauer is 0.5, so at zDiff 0.1 the frame steps once Zeit passes 0.5. A
            // zSpeed of 0 gives an infinite Dauer, and the frame never changes.
            if (Zeit > Dauer)
            {
                Aktuell.X++;
                if (Aktuell.X >= Film.X)
                {
                    Aktuell.X = 0; Aktuell.Y++;
                    if (Aktuell.Y >= Film.Y)
                        Aktuell.Y = 0;
                }
                Zeit = 0;
            }
            Update(Typ);
           
        }

        public new void Draw(SpriteBatch spriteBatch)
        {
            if (IsKilled)
            {
                SetSpeed(0, 0);
                if (Alfa > 0)
                    Alfa--;
                // A null source rectangle draws the whole texture, so the killed texture is not
                // cut into frames.
                Bild = null;
            }
            else
            {
                Winkel = (float)Math.Atan2(Diff.Y, Diff.X);
                // Film holds the column and row counts in X and Y and the frame size in Width and
                // Height. Frame (2, 0) of a 150-pixel sheet gives (300, 0, 150, 150).
                Bild = new Rectangle(Aktuell.X * Film.Width, Aktuell.Y * Film.Height,
                    Film.Width, Film.Height);
                Alfa = 255;
            }
            Dpunkt = new Vector2(3 * Figur.Width / 4, 3 * Figur.Height / 4);
            spriteBatch.Draw(Textur, Figur, Bild, new Color(255, 255, 255, (int)Alfa),
                Winkel, Dpunkt, SpriteEffects.None, 0);   
        }

        public void SetAnimation(int Spalten, int Zeilen, int bb, int hh, float zSpeed)
        {
            Film = new Rectangle(Spalten, Zeilen, bb, hh);
            Aktuell = new Point(0, 0);
            Dauer = 1 / zSpeed;
            Zeit = 0;
        }

    }
}
