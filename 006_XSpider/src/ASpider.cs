/*
 * Adds sprite-sheet animation to the spider. Each update adds to a frame timer and, once enough
 * time has built up, steps to the next cell of the sheet. Movement itself is left to
 * Spider.Update. SetAnimation must run before Update or Draw, because it sets the grid, frame size
 * and frame time that both read.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XSpider
{
   public class ASpider : Spider
    {
        /// <summary>
        /// X and Y hold the sheet's column and row counts; Width and Height hold the pixel size of
        /// one frame.
        /// </summary>
        protected Rectangle Film;
        protected Rectangle? Bild;
        protected Point Aktuell;
        protected float Dauer;
        protected float Zeit;

        public ASpider()
         { }

        public ASpider(int xx, int yy, int bb, int hh) : base(xx, yy, bb, hh)
        { }

        /// <summary>
        /// Game1 passes 0.1 per pressed direction, and SetAnimation(…, 5f) sets Dauer to 0.2. Two
        /// steps only reach 0.2, so the frame changes on the third call, and Zeit then restarts at
        /// zero without keeping the excess.
        /// </summary>
        public void Update(int Nr, float zDiff, bool Modus)
        {
            Zeit += zDiff; 
            if (Zeit > Dauer)
            {
                Aktuell.X += 1;
                if (Aktuell.X >= Film.X)
                {
                    Aktuell.X = 0;
                    Aktuell.Y += 1;
                    if (Aktuell.Y >= Film.Y) Aktuell.Y = 0;
                }
                Zeit = 0f;
            }
            // True moves and clamps through Spider.Update; false only turns the sprite, with the
            // same angle per direction.
            if (Modus) Update(Nr);
            else
            {
                int AngF = 0;
                if (Nr == 1) AngF = 2;
                if (Nr == 2) AngF = 4;
                if (Nr == 3) AngF = 3;
                if (Nr == 4) AngF = 1;
                Winkel = (float)(AngF * Math.PI / 2);
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Bild = new Rectangle(Aktuell.X * Film.Width, Aktuell.Y * Film.Height, Film.Width, Film.Height);
            // XNA reads the origin in source-frame pixels, so with a 100×100 Figur and 150×150
            // frames it is (75,75), the frame's centre.
            Dpunkt = new Vector2(3 * Figur.Width / 4, 3 * Figur.Height / 4);
            spriteBatch.Draw(Textur, Figur, Bild, Color.White, Winkel, Dpunkt, SpriteEffects.None, 0);
        }

        public void SetAnimation(int Spalten, int Zeilen, int bb, int hh, float zSpeed)
        {
            Film = new Rectangle(Spalten, Zeilen, bb, hh);
            Aktuell = new Point(0, 0);
            Dauer = 1 / zSpeed;
            Zeit = 0f;
        }
    }
}
