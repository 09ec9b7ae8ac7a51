/*
 * Builds a heightmap terrain with textured vertices and draws it through a custom effect that
 * takes TexMax textures. SetAllData fills every texture slot with one texture and stores the
 * parameter names. It then takes the grid size from the heightmap and builds heights, vertices and
 * indices. AddTexture then replaces slots 1 and up, in order. SetShaderData writes into XEffekt,
 * so it only works after SetAllData has set the effect. Draw binds the textures and the heightmap
 * on each call and draws from the user arrays, but it does not apply an effect pass itself.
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
    public class Landscape : Terrain
    {
        protected Effect xeffekt;
        public Effect XEffekt
        { get { return xeffekt; } set { xeffekt = value; } }

        protected Texture2D[] Textur;

        protected VertexPositionNormalTexture[] XVertex;
        protected string[] TexTxt;
        protected int TexMax, XNr;

        public Landscape(GraphicsDevice Gdevice, int Anzahl) : base(Gdevice)
        {
            TexMax = Anzahl;
            XNr = 0;
            Textur = new Texture2D[TexMax];
            TexTxt = new string[TexMax];
        }

        public void SetAllData(Texture2D HM, Texture2D TT, Effect EE, String[] SS)
        {
            HeightMap = HM;
            // SS needs at least TexMax entries, or this loop throws. Every slot starts with TT, so
            // slots that AddTexture never fills still hold a texture.
            for (int x = 0; x < TexMax; x++)
            {
                Textur[x] = TT;
                TexTxt[x] = SS[x];
            }
            XEffekt = EE;
            xDiff = HeightMap.Width;
            zDiff = HeightMap.Height;
            SetHeights();
            SetVertices();
            SetIndices();
        }

        public override void Draw()
        {
            // Each name in TexTxt must be a parameter of the effect.
            for (int x=0; x < TexMax; x++) XEffekt.Parameters[TexTxt[x]].SetValue(Textur[x]);
            XEffekt.Parameters["HeightMap"].SetValue(HeightMap);
            Grafik.DrawUserIndexedPrimitives<VertexPositionNormalTexture>
            (PrimitiveType.TriangleList, XVertex, 0, XVertex.Length, Index, 0, Index.Length / 3);
        }

        public void SetVertices()
        {
            float xMax, zMax;
            XVertex = new VertexPositionNormalTexture[xDiff * zDiff];
            xMax = xDiff; zMax = zDiff;

            for (int x = 0; x < xDiff; x++)
            {
                for (int z = 0; z < zDiff; z++)
                {
                    // The coordinates run from 0 up to just below 1. For example, a map 256 pixels
                    // wide gives x/xMax values from 0 to 255/256. Normals stay zero.
                    Vector2 TexCoord = new Vector2(x/xMax, z/zMax);
                    XVertex[x + z * xDiff] = new VertexPositionNormalTexture(Positions[x, z],
                        Vector3.Zero, TexCoord);
                    
                }
            }
        }
        public void AddTexture(Texture2D TT)
        {
            // XNr starts at 0, so slot 0 keeps the texture from SetAllData. With TexMax 4, three
            // calls fill slots 1 to 3, and any later call is ignored.
            if (XNr < TexMax - 1)
            {
                XNr++;
                Textur[XNr] = TT;
            }
        }
        public void SetShaderData(float HMax, Vector4 HStep)
        {
            XEffekt.Parameters["MapMax"].SetValue(HMax);
            XEffekt.Parameters["TexStep"].SetValue(HStep);
        }
    }
}
