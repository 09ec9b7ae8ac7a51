/*
 * Draws one texture stretched over a rectangle. At first the rectangle is the window size; after
 * SetViewport and SetLimits it is the viewport inset by a margin.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace XBuggy
{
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

        public void SetTexture(Texture2D TT)
        {
            Textur = TT;
        }

        public void SetViewport(Viewport VV)
        {
            Spielfeld = VV;
        }

        /// <summary>
        /// Needs SetViewport first. With an 800x480 viewport, Rand 10 gives (10, 10, 780, 460), and
        /// Rand 0 gives the full viewport.
        /// </summary>
        public void SetLimits(int Rand)
        {
            Flaeche = new Rectangle(Rand, Rand, Spielfeld.Width - 2 * Rand,
                Spielfeld.Height - 2 * Rand);
        }

        public Rectangle GetLimits()
        {
            return Flaeche;
        }
    }
}
