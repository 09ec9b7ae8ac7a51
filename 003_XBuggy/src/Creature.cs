/*
 * Holds a sprite rectangle, a per-update velocity and a set of limits. Update moves the sprite by
 * that velocity, either bouncing off the limits or wrapping to the opposite side. SetViewport and
 * SetSize must come before SetLimits, and SetCenter reads the limits. Draw rotates the texture to
 * face the velocity.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace XBuggy
{
    public class Creature
    {
        protected Rectangle Figur;
        protected Texture2D Textur;
        protected Viewport Spielfeld;
        protected Vector2 Diff, Dpunkt;
        /// <summary>
        /// Used as bounds: X is left, W is right, Y is top, Z is bottom.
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
        public void Update(bool Modus)
        {
            // Bounce mode flips a velocity component once the sprite is past a limit; it does not
            // move the sprite back inside.
            if (Modus)
            {
                if (Figur.X < Grenzen.X)
                    Diff.X = -Diff.X;
                if (Figur.X > Grenzen.W)
                    Diff.X = -Diff.X;
                if (Figur.Y < Grenzen.Y)
                    Diff.Y = -Diff.Y;
                if (Figur.Y > Grenzen.Z)
                    Diff.Y = -Diff.Y;
            }
            else
            {
                // Wrap mode sets the position to the opposite limit, so a sprite leaving past the
                // right edge reappears at the left.
                if (Figur.X < Grenzen.X)
                    Figur.X = (int)Grenzen.W;
                if (Figur.X > Grenzen.W)
                    Figur.X = (int)Grenzen.X;
                if (Figur.Y < Grenzen.Y)
                    Figur.Y = (int)Grenzen.Z;
                if (Figur.Y > Grenzen.Z)
                    Figur.Y = (int)Grenzen.Y;
            }
            Figur.X += (int)Diff.X;
            Figur.Y += (int)Diff.Y;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Winkel = (float)Math.Atan2(Diff.Y, Diff.X);
            // The rotation origin sits at three quarters of the size, which is (75, 75) for a
            // 100x100 sprite (integer division).
            Dpunkt = new Vector2(3 * Figur.Width / 4, 3 * Figur.Height / 4);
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

        public void SetLimits(bool Modus)
        {
            if (Modus)
            {
                // Bounce limits sit half a sprite inside the viewport: 800 wide with a 100-wide
                // sprite gives X from 50 to 750.
                Grenzen.X = Figur.Width / 2;
                Grenzen.W = Spielfeld.Width - Figur.Width / 2;
                Grenzen.Y = Figur.Height / 2;
                Grenzen.Z = Spielfeld.Height - Figur.Height / 2;
            }
            else
            {
                // Wrap limits lie a full sprite outside the viewport, so the sprite leaves the
                // screen before wrapping: -100 to 900 in the same case.
                Grenzen.X = -Figur.Width;
                Grenzen.W = Spielfeld.Width + Figur.Width;
                Grenzen.Y = -Figur.Height;
                Grenzen.Z = Spielfeld.Height + Figur.Height;
            }
        }

        public void SetCenter(bool Modus)
        {
            if (Modus)
            {
                // The cast binds before the division, so this is integer division. With W = 750
                // and width 100, bounce mode gives X = 400.
                Figur.X = (int)Grenzen.W/2 + Figur.Width/4;
                Figur.Y = (int)Grenzen.Z/2 + Figur.Height/4;
            }
            else
            {
                Figur.X = (int)Grenzen.W/2 - Figur.Width/2;
                Figur.Y = (int)Grenzen.Z/2 - Figur.Height/2;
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

        /// <summary>
        /// The getters return copies of struct fields, so changing the result does not move the
        /// creature.
        /// </summary>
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
