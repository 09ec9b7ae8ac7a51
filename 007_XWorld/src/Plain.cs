/*
 * Builds a flat grid of colored vertices and draws it as an indexed triangle list. SetAllData
 * stores the size and then runs SetVertices, SetIndices and SetEffects in that order; Draw needs
 * the first two. The vertex for grid point (x, z) is stored at x + z * xDiff and placed at (x, 0,
 * -z). Draw does not apply Effekt itself.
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
    public class Plain
    {
        protected BasicEffect effekt;
        protected GraphicsDevice Grafik;

        public BasicEffect Effekt
        { get { return effekt; } }

        protected VertexPositionColor[] Vertex;
        protected int[] Index;

        protected int xDiff, zDiff;

        public Plain(GraphicsDevice Gdevice)
        {
            Grafik = Gdevice;
        }
        public virtual void Draw()
        {
            Grafik.DrawUserIndexedPrimitives<VertexPositionColor>
        (PrimitiveType.TriangleList, Vertex, 0, Vertex.Length, Index, 0, Index.Length / 3);
        }

        public void SetAllData(int Breite, int Hoehe, Color Farbe)
        {
            xDiff = Breite;
            zDiff = Hoehe;
            SetVertices(Farbe);
            SetIndices();
            SetEffects();
        }

        public void SetVertices(Color Farbe)
        {
            Vertex = new VertexPositionColor[xDiff * zDiff];
            for (int x = 0; x < xDiff; x++)
            {
                for (int z = 0; z < zDiff; z++)
                {
                    Vertex[x + z * xDiff] = new VertexPositionColor(new Vector3(x, 0.00f, -z), Farbe);
                }
            }
        }

        public void SetIndices()
        {
            // Each cell between four grid points gets two triangles, which is six indices. A 3 by
            // 3 grid has 4 cells and so 24 indices. A size of 1 in either direction gives no
            // cells.
            Index = new int[6 * (xDiff - 1) * (zDiff - 1)];
            int INr = 0;
            for (int z = 0; z < zDiff - 1; z++)
            {
                for (int x = 0; x < xDiff - 1; x++)
                {
                    // With xDiff 3, cell (0, 0) gives triangles 3, 1, 0 and 3, 4, 1. These share
                    // the diagonal from the point at (x+1, z) to the point at (x, z+1).
                    Index[INr] = x + (z + 1) * xDiff;
                    Index[INr + 1] = x + z * xDiff + 1;
                    Index[INr + 2] = x + z * xDiff;
                    Index[INr + 3] = x + (z + 1) * xDiff;
                    Index[INr + 4] = x + (z + 1) * xDiff + 1;
                    Index[INr + 5] = x + z * xDiff + 1;
                    INr += 6;
                }
            }
        }

        public void SetEffects()
        {
            effekt = new BasicEffect(Grafik);
            effekt.VertexColorEnabled = true;
        }
    }
}
