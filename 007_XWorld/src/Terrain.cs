/*
 * Turns a heightmap texture into a grid of heights, positions and colored vertices. SetAllData
 * takes the grid size from the texture and then runs SetHeights, SetVertices, SetIndices and
 * SetEffects. SetHeights has to come first, because both this class's and subclasses' vertex
 * builders read HeightData and Positions. Only the red channel of the heightmap sets the height.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XWorld
{
    public class Terrain : Plain
    {
        protected Texture2D HeightMap;

        protected float[,] HeightData;

        protected Vector3[,] Positions;

        public Terrain(GraphicsDevice Gdevice) : base(Gdevice)
        {
        }

        public void SetAllData(Texture2D HM, Color Farbe, string RGB)
        {
            HeightMap = HM;
            xDiff = HeightMap.Width;
            zDiff = HeightMap.Height;
            SetHeights();
            SetVertices(Farbe, RGB);
            SetIndices();
            SetEffects();
        }

        protected void SetHeights()
        {
            Color[] Level = new Color[xDiff * zDiff];
            // Level holds width * height colors, which is one per pixel, so the whole texture is
            // read. Pixel (x, z) sits at index x + z * xDiff.
            HeightMap.GetData<Color>(Level);
            HeightData = new float[xDiff, zDiff];
            Positions = new Vector3[xDiff, zDiff];

            for (int x = 0; x < xDiff; x++)
            {
                for (int z = 0; z < zDiff; z++)
                {
                    // Dividing by 5.1 maps red 0 to 255 onto heights 0 to 50. For example, red 102
                    // gives a height of 20.
                    HeightData[x, z] = Level[x + z * xDiff].R / 5.10f;
                    Positions[x, z] = new Vector3(x, HeightData[x, z], (-z));
                }
            }
        }

        public void SetVertices(Color Farbe, string RGB)
        {
            Vertex = new VertexPositionColor[xDiff * zDiff];

            for (int x = 0; x < xDiff; x++)
            {
                for (int z = 0; z < zDiff; z++)
                {
                    // RGB needs at least three characters. An 'X' replaces that channel with the
                    // height scaled back to a byte, which is the map's red value. "XXX" therefore
                    // gives grey shading, while channels without 'X' keep Farbe's value.
                    if (RGB[0] == 'X') Farbe.R = (byte)(5.10f * HeightData[x, z]);
                    if (RGB[1] == 'X') Farbe.G = (byte)(5.10f * HeightData[x, z]);
                    if (RGB[2] == 'X') Farbe.B = (byte)(5.10f * HeightData[x, z]);

                    Vertex[x + z * xDiff] = new VertexPositionColor(Positions[x, z], Farbe);
                    // A 'Z' in the first position overrides the color with height bands. For
                    // example, height 25 falls below 30 and becomes Green, and height 45 becomes
                    // DimGray.
                    if (RGB[0] == 'Z')
                    {
                        if (HeightData[x, z] < 10.00f) Vertex[x + z * xDiff].Color = Color.Blue;
                        else if (HeightData[x, z] < 20.00f) Vertex[x + z * xDiff].Color = Color.DarkGreen;
                        else if (HeightData[x, z] < 30.00f) Vertex[x + z * xDiff].Color = Color.Green;
                        else if (HeightData[x, z] < 40.00f) Vertex[x + z * xDiff].Color = Color.LimeGreen;
                        else Vertex[x + z * xDiff].Color = Color.DimGray;
                    }
                }
            }
        }
    }
}
