/*
 * Builds a box centred on the origin from eight coloured corners and draws it as twelve triangles
 * with a vertex-colour BasicEffect. The full constructor runs SetVectors, SetVertices, SetIndices
 * and SetEffects in that order. The order matters because SetVertices reads the corners that
 * SetVectors creates. The device-only constructor leaves every array and the effect null, so these
 * four methods must run before Draw is called or before Camera reads Effekt.
 */
#region Using-Anweisungen
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace XWorld
{
    public class QBox
    {
        // Gibt einige Referenzen und Effekt in Zusammenhang mit dem Quader.
        protected BasicEffect effekt;
        protected GraphicsDevice Grafik;
        // Ecken, Vertex und Gitter
        protected Vector3[] Eck;
        protected VertexPositionColor[] Vertex;
        protected int[] Index;
        public BasicEffect Effekt { get { return effekt; } }

        #region Konstruktoren
        public QBox(GraphicsDevice Gdevice)
        {
            Grafik = Gdevice;
        }

        public QBox(GraphicsDevice Gdevice, Vector3 Faktor, Color[] Farbe)
        {
            Grafik = Gdevice;
            SetVectors(Faktor);
            SetVertices(Farbe);
            SetIndices();
            SetEffects();
        }
        #endregion

        public void Draw()
        {
            // Draws straight from the arrays: 8 vertices and 12 triangles taken from the 36
            // indices, starting at index 0.
            Grafik.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, Vertex, 0, 8, Index, 0, 12);

        }

        /// <summary>
        /// Faktor gives half of each side length, so (1, 2, 3) yields a box 2 by 4 by 6.
        /// </summary>
        public void SetVectors(Vector3 Faktor)
        {
            float X = Faktor.X;
            float Y = Faktor.Y;
            float Z = Faktor.Z;
            // Ecken des Quaders
            Eck = new Vector3[8];
            // Corners 0 to 3 form the face at +Z and corners 4 to 7 the face at -Z, each listed in
            // the same order around its face.
            Eck[0] = new Vector3(-X, -Y, Z);
            Eck[1] = new Vector3(X, -Y, Z);
            Eck[2] = new Vector3(X, Y, Z);
            Eck[3] = new Vector3(-X, Y, Z);
            Eck[4] = new Vector3(-X, -Y, -Z);
            Eck[5] = new Vector3(X, -Y, -Z);
            Eck[6] = new Vector3(X, Y, -Z);
            Eck[7] = new Vector3(-X, Y, -Z);
        }

        public void SetVertices(Color[] Farbe)
        {
            Vertex = new VertexPositionColor[8];
            // Without colours every corner is white; otherwise Farbe needs at least eight entries,
            // one per corner in Eck order.
            if (Farbe == null)
            {
                for (int i = 0; i < 8; i++)
                {
                    Vertex[i] = new VertexPositionColor(Eck[i], Color.White);
                }
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    Vertex[i] = new VertexPositionColor(Eck[i], Farbe[i]);
                }
            }
        }

        public void SetIndices()
        {
            // Two triangles per face, clockwise seen from outside, so the default culling keeps
            // the outer faces.
            Index = new int[] 
            {
                2, 1, 0, 0, 3, 2,    // vorne 
                4, 5, 6, 6, 7, 4,    // hinten
                6, 2, 3, 3, 7, 6,    // oben
                4, 0, 1, 1, 5, 4,    // unten
                3, 0, 4, 4, 7, 3,    // links
                5, 1, 2, 2, 6, 5     // rechts
            };
        }

        public void SetEffects()
        {
            effekt = new BasicEffect(Grafik);
            // Makes the per-vertex colours show, since the vertices carry no texture or normals.
            effekt.VertexColorEnabled = true;
        }
    }
}
