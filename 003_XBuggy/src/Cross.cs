/*
 * A fixed 30x30 crosshair. Its position is the top-left corner, and since it is drawn without
 * rotation or origin, its rectangle is also the area Game1 tests for hits. SetTexture must run
 * before Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace XBuggy
{
    public class Cross
    {
        private Rectangle Figur;
        private Texture2D Textur;

        public Cross()
        {
            Figur = new Rectangle(0, 0, 30, 30);
        }

        /// <summary>
        /// Places the top-left corner, not the centre, at (xx, yy).
        /// </summary>
        public Cross(int xx, int yy)
        {
            Figur = new Rectangle(xx, yy, 30, 30);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Textur, Figur, Color.White);
        }

        public void SetTexture(Texture2D TT)
        {
            Textur = TT;
        }

        public void SetPosition(int xx, int yy)
        {
            Figur.X = xx;
            Figur.Y = yy;
        }

        public Rectangle GetFigur()
        {
            return Figur;
        }

        public int GetX()
        {
            return Figur.X;
        }

        public int GetY()
        {
            return Figur.Y;
        }
    }
}
