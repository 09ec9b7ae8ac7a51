/*
 * Copies an XTerrain's textured vertices and its indices into write-only GPU buffers and draws
 * from those buffers. SetVertices and SetIndices run the base versions first and then upload
 * XVertex and Index. Draw binds both buffers, so both setters must run before it. These members
 * hide the base members rather than override them, so XTerrain.SetAllData and calls through a base
 * reference reach the base methods.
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
    public class BXTerrain : XTerrain
    {
        protected VertexBuffer VBuffer;
        protected IndexBuffer IBuffer; 

        public BXTerrain(GraphicsDevice Gdevice) : base(Gdevice)
        {
        }

        public new void Draw()
        {
            Grafik.SetVertexBuffer(VBuffer);
            Grafik.Indices = IBuffer;
            Grafik.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, Index.Length / 3);
        }

        public new void SetVertices()
        {
            base.SetVertices();
            VBuffer = new VertexBuffer(Grafik, typeof(VertexPositionNormalTexture), XVertex.Length, BufferUsage.WriteOnly);
            VBuffer.SetData<VertexPositionNormalTexture>(XVertex, 0, XVertex.Length);
        }
        public new void SetIndices()
        {
            base.SetIndices();
            IBuffer = new IndexBuffer(Grafik, typeof(int), Index.Length, BufferUsage.WriteOnly);
            IBuffer.SetData<Int32>(Index);
        }
    }
}
