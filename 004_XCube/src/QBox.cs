/*
 * Builds a box from eight coloured corners and twelve triangles, and draws it with a BasicEffect
 * whose matrices the caller sets. The full constructor runs SetVectors, SetVertices, SetIndices
 * and SetEffects in that order, since each vertex takes its position from the corner array. The
 * device-only constructor leaves all of these unset, so they must be called before Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XCube
{
    class QBox
    {
        public BasicEffect Effekt;
        protected GraphicsDevice Grafik;
        protected Vector3[] Eck;
        protected VertexPositionColor[] Vertex;
        protected int[] Index;

        public QBox(GraphicsDevice Gdevice)
        {
            Grafik = Gdevice;
        }
        public QBox(GraphicsDevice Gdevice,Vector3 Faktor,Color[] Farbe)
        {
            Grafik = Gdevice;
            SetVectors(Faktor);
            SetVertices(Farbe);
            SetIndices();
            SetEffects();
        }
        public void Draw()
        {
            // Draws 8 vertices and 12 triangles, read from the 36 indices.
            Grafik.DrawUserIndexedPrimitives<VertexPositionColor>(
                PrimitiveType.TriangleList, Vertex, 0, 8, Index, 0, 12);
        }
        /// <summary>
        /// Faktor gives the half-extents: (1,1,1) places the corners at ±1, making a cube of side
        /// 2. Corners 0–3 lie at +z and corners 4–7 at -z.
        /// </summary>
        public void SetVectors(Vector3 Faktor)
        {
            float x=Faktor.X;
            float y=Faktor.Y;
            float z=Faktor.Z;
            Eck = new Vector3[8];
            Eck[0] = new Vector3(-x, -y, z);
            Eck[1] = new Vector3(x, -y, z);
            Eck[2] = new Vector3(x, y, z);
            Eck[3] = new Vector3(-x, y, z);
            Eck[4] = new Vector3(-x, -y, -z);
            Eck[5] = new Vector3(x, -y, -z);
            Eck[6] = new Vector3(x, y, -z);
            Eck[7] = new Vector3(-x, y, -z);
        }
        /// <summary>
        /// A null array gives white corners; otherwise Farbe needs at least eight entries.
        /// </summary>
        public void SetVertices(Color[] Farbe)
        {
            Vertex = new VertexPositionColor[8];
            int x;
            if (Farbe == null)
                for (x = 0; x < 8; x++)
                    Vertex[x] = new VertexPositionColor(Eck[x], Color.White);
            else
                for (x = 0; x < 8; x++)
                    Vertex[x] = new VertexPositionColor(Eck[x],Farbe[x]);
        }
        public void SetIndices()
        {
            // Six faces, each two triangles of three indices, clockwise seen from outside, so
            // the default culling keeps the outer faces.
            Index = new int[] {2, 1, 0, 0, 3, 2, 4, 5, 6, 6, 7, 4, 6, 2, 3, 3, 7,       
                6, 4, 0, 1, 1, 5, 4, 3, 0, 4, 4, 7, 3, 5, 1, 2, 2, 6, 5 };
        }
        public void SetEffects()
        {
            Effekt = new BasicEffect(Grafik);
            // Lets the per-vertex colours blend across each face.
            Effekt.VertexColorEnabled = true;
        }
    }
}
