/*
 * Shows a title and either a matrix or a vector as text on screen. The constructor overload sets
 * the mode: a Matrix sets Modus true, and a Vector3 sets it false. Both Update overloads store the
 * new value and rebuild the text, but the text follows the mode. So Update(Matrix) on a vector
 * control shows the old vector. SetData must supply the sprite batch and font before Draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XWorld
{
    class XControl
    {
        public SpriteBatch spriteBatch;
        public SpriteFont Schrift;
        protected Matrix CurrentMatrix;
        protected Vector3 CurrentVector;
        protected Vector2 Position;
        protected string InfoText;
        protected string Titel;
        protected Boolean Modus;

        public XControl(Matrix MM, string Txt, Vector2 pp)
        {
            CurrentMatrix = MM;
            Titel = Txt;
            Position = pp;
            Modus = true;
            SetString();
        }
        public XControl(Vector3 VV, string Txt, Vector2 pp)
        {
            CurrentVector = VV;
            Position = pp;
            Titel = Txt;
            Modus = false;
            SetString();
        }

        public void Update(Matrix MM)
        {
            CurrentMatrix = MM; SetString();
        }

        public void Update(Vector3 VV)
        {
            CurrentVector = VV; SetString();
        }

        public void Draw()
        {
            Vector2 Pos = Position;

            // The values are drawn 30 pixels below the title.
            Pos.Y = Position.Y + 30.00f;
            // Each control runs its own Begin and End pair, so each control is a separate batch.
            spriteBatch.Begin();
            spriteBatch.DrawString(Schrift, Titel, Position, Color.Black);
            spriteBatch.DrawString(Schrift, InfoText, Pos, Color.Black);
            spriteBatch.End();
        }

        public void SetData(SpriteBatch SB, SpriteFont SF)
        {
            spriteBatch = SB;
            Schrift = SF;
        }

        protected void SetString()
        {
            InfoText = "";
            if (Modus)
            {
                
                // The rows follow the matrix fields M11 to M44, which gives one text line per row.
                float[,] Werte = new float[4, 4] {
                {CurrentMatrix.M11,CurrentMatrix.M12,CurrentMatrix.M13,CurrentMatrix.M14},
                {CurrentMatrix.M21,CurrentMatrix.M22,CurrentMatrix.M23,CurrentMatrix.M24},
                {CurrentMatrix.M31,CurrentMatrix.M32,CurrentMatrix.M33,CurrentMatrix.M34},
                {CurrentMatrix.M41,CurrentMatrix.M42,CurrentMatrix.M43,CurrentMatrix.M44}
            };
                for (int i=0; i<4; i++)
                {
                    // Each value gets two leading spaces and three decimals, so 1 becomes "
                    // 1.000". The decimal separator follows the current culture.
                    for (int j=0; j<4; j++) InfoText += "  " + Werte[i,j].ToString("f3");
                    InfoText += "\n";
                }
            }
            else
            {
                float[] Werte = new float[3] { CurrentVector.X, CurrentVector.Y, CurrentVector.Z };

                for (int i=0; i<3; i++) InfoText += "  "+Werte[i].ToString("f3");
                InfoText += "\n";
            }
        }
    }
}
