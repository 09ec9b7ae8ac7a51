/*
 * Builds a heightmap terrain whose vertices carry texture coordinates and draws it with a textured
 * BasicEffect. SetAllData stores the heightmap and texture, then builds heights, vertices, indices
 * and the effect in that order. Its calls reach this class's SetVertices and SetEffects. Draw does
 * not apply the effect itself.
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
    public class XTerrain : Terrain
    {
        protected Texture2D Textur;

        protected VertexPositionNormalTexture[] XVertex;

        public XTerrain(GraphicsDevice Gdevice) : base(Gdevice)
        {
        }

        public void SetAllData(Texture2D HM, Texture2D TT)
        {
            HeightMap = HM;
            Textur = TT;
            xDiff = HeightMap.Width;
            zDiff = HeightMap.Height;
            SetHeights();
            SetVertices();
            SetIndices();
            SetEffects();
        }

        public override void Draw()
        {
            Grafik.DrawUserIndexedPrimitives<VertexPositionNormalTexture>
            (PrimitiveType.TriangleList, XVertex, 0, XVertex.Length, Index, 0, Index.Length / 3);
        }

        public void SetVertices()
        {
            XVertex = new VertexPositionNormalTexture[xDiff * zDiff];

            for (int x = 0; x < xDiff; x++)
            {
                for (int z = 0; z < zDiff; z++)
                {
                    // The coordinates grow by 1 every 25.5 grid points. A map 256 wide reaches
                    // about 10, so the texture repeats about ten times when it is sampled with
                    // wrapping.
                    Vector2 TexCoord = new Vector2(x / 25.50f, z / 25.50f);
                    XVertex[x + z * xDiff] = new VertexPositionNormalTexture(Positions[x, z],
                        Vector3.Zero, TexCoord);

                }
            }
        }

        public new void SetEffects()
        {
            // BasicEffect lighting is off by default, so the zero normals do not darken the
            // surface.
            effekt = new BasicEffect(Grafik);
            effekt.Texture = Textur;
            effekt.TextureEnabled = true;
        }
    }
}
