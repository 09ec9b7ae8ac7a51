/*
 * Copies a Terrain's colored vertices and indices into write-only GPU buffers and draws from those
 * buffers. SetVertices and SetIndices run the base versions first and then upload the arrays. Draw
 * binds both buffers, so both setters must run before it. These members hide the base members
 * rather than override them, so calls through a Terrain or Plain reference, including those from
 * SetAllData, reach the base methods.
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
    public class BTerrain : Terrain
    {
        protected VertexBuffer VBuffer;
        protected IndexBuffer IBuffer;

        public BTerrain(GraphicsDevice Gdevice):base(Gdevice)
        {}

        public new void Draw()
        {
            Grafik.SetVertexBuffer(VBuffer);
            Grafik.Indices = IBuffer;
            Grafik.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, Index.Length / 3);
        }

        public new void SetVertices(Color Farbe, string RGB)
        {
            base.SetVertices(Farbe, RGB);
            VBuffer = new VertexBuffer(Grafik, typeof(VertexPositionColor), Vertex.Length, BufferUsage.WriteOnly);
            VBuffer.SetData<VertexPositionColor>(Vertex, 0, Vertex.Length);
        }
        public new void SetIndices()
        {
            base.SetIndices();
            IBuffer = new IndexBuffer(Grafik, typeof(int), Index.Length, BufferUsage.WriteOnly);
            IBuffer.SetData<Int32>(Index);
        }
    }
}
