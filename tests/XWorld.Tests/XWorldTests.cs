/*
 * Tests the XWorld 3D scene through a Spielhelfer running Game1 and through its classes built on
 * their own. The window frame is read as an 800-pixel-wide colour array to check sky, terrain
 * textures and the three info panels. Key taps are replayed against a separately built reference
 * Camera, whose matrices must match the game's exactly. Other tests check XControl text layout,
 * Plain's index order, Terrain's height and colour rules, Landscape's texture slots, and that
 * BTerrain and BXTerrain draw the same pixels as their Plain base.
 */
using System.Globalization;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XWorld;
using Xunit;

public class XWorldTests
{
    /// <summary>
    /// Invariant culture makes number formatting use a decimal point, which the exact XControl
    /// strings depend on.
    /// </summary>
    public XWorldTests() { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }

    /// <summary>
    /// Grey: brighter than 100 red, with all three channels within 12 of each other.
    /// </summary>
    static bool Grau(Color c) { return c.R > 100 && System.Math.Abs(c.R - c.G) < 12 && System.Math.Abs(c.G - c.B) < 12; }
    /// <summary>
    /// Green: the green channel exceeds both red and blue by more than 30.
    /// </summary>
    static bool Gruen(Color c) { return c.G > c.R + 30 && c.G > c.B + 30; }

    [Fact]
    public void Fenster_zeigt_Landschaft_nach_Hoehe_texturiert_unter_dem_Himmel_mit_drei_Tafeln()
    {
        var h = new Spielhelfer(() => new Game1());
        Color[] Bild = h.Bild();
        // The sky box covers the clear colour above the horizon.
        Assert.NotEqual(Color.CornflowerBlue, Bild[150 * 800 + 700]);
        // The land below: stones on the high far rows, grass nearer.
        var Spalte = Enumerable.Range(200, 280).Select(y => Bild[y * 800 + 100]).ToArray();
        Assert.Contains(Spalte, Grau);
        Assert.Contains(Spalte, Gruen);
        // Black text in each of the three panels.
        foreach (Rectangle Tafel in new[] { new Rectangle(10, 10, 300, 120), new Rectangle(410, 10, 300, 50), new Rectangle(410, 80, 300, 50) })
            Assert.Contains(Enumerable.Range(Tafel.Y, Tafel.Height).SelectMany(y => Enumerable.Range(Tafel.X, Tafel.Width).Select(x => Bild[y * 800 + x])), c => c == Color.Black);
        h.Taste(Keys.Escape);
        h.Ende();
    }

    [Fact]
    public void Tasten_bewegen_und_drehen_die_Kamera_Tafeln_folgen_Escape_beendet()
    {
        var h = new Spielhelfer(() => new Game1());
        var Kamera = h.Feld<Camera>("Kamera");
        var Vorbild = new Camera(Vector3.Zero, Vector3.Forward, new Vector3(10f, 5f, 10f));
        // Key n is expected to act like Camera.Update(n), for n from 1 to 8, on a reference camera
        // with the same start values.
        Keys[] Tasten = { Keys.Delete, Keys.End, Keys.Up, Keys.Down, Keys.PageUp, Keys.PageDown, Keys.Left, Keys.Right };
        for (int n = 1; n <= 8; n++)
        {
            h.Tippe(Tasten[n - 1]);
            Vorbild.Update(n);
            Assert.Equal(Vorbild.ViewMatrix, h.Frage(() => Kamera.ViewMatrix));
            Assert.Equal(Vorbild.GetPosition(), h.Frage(() => Kamera.GetPosition()));
            Assert.Equal(Vorbild.GetDirection(), h.Frage(() => Kamera.GetDirection()));
        }
        // The game's panels must hold the same text as new XControls built from the reference
        // camera's final position and view matrix.
        Assert.Equal(Spielhelfer.Feld<string>(new XControl(Vorbild.GetPosition(), "Position", Vector2.Zero), "InfoText"),
            h.Frage(() => Spielhelfer.Feld<string>(h.Feld<XControl>("PosInfo"), "InfoText")));
        Assert.Equal(Spielhelfer.Feld<string>(new XControl(Vorbild.ViewMatrix, "ViewMatrix", Vector2.Zero), "InfoText"),
            h.Frage(() => Spielhelfer.Feld<string>(h.Feld<XControl>("ViewInfo"), "InfoText")));
        h.Taste(Keys.Escape);
        h.Ende();
    }

    [Fact]
    public void Camera_Update_bewegt_dreht_oder_laesst_die_Kamera()
    {
        var k = new Camera(Vector3.Zero, Vector3.Forward, new Vector3(10f, 5f, 10f));
        Matrix v = k.ViewMatrix;
        k.Update(1);
        // Update(1) appends a translation of 10 on x, the x component of the speed vector.
        Assert.Equal(v * Matrix.CreateTranslation(10f, 0, 0), k.ViewMatrix);
        k.Update(5);
        Assert.Equal(new Vector3(10f, -5f, 0), k.GetPosition());
        v = k.ViewMatrix;
        k.Update(7);
        // Update(7) turns by the y speed times 0.02, which is 5 × 0.02 = 0.1 radians, and tilts
        // the direction to (0,-0.1,-1).
        Assert.Equal(v * Matrix.CreateRotationY(-(5f * 0.02f)), k.ViewMatrix);
        Assert.Equal(new Vector3(0, -(5f * 0.02f), -1f), k.GetDirection());
        v = k.ViewMatrix;
        // Update(0) must change neither the view nor the position.
        k.Update(0);
        Assert.Equal(v, k.ViewMatrix);
        Assert.Equal(new Vector3(10f, -5f, 0), k.GetPosition());
    }

    [Fact]
    public void XControl_schreibt_Matrix_zeilenweise_und_Vektor_in_eine_Zeile()
    {
        var m = new XControl(Matrix.CreateTranslation(1.5f, -2f, 0.25f), "M", Vector2.Zero);
        // Each matrix row is one line with three decimals per value, each value preceded by two
        // spaces; the translation sits in row 4.
        Assert.Equal("  1.000  0.000  0.000  0.000\n  0.000  1.000  0.000  0.000\n  0.000  0.000  1.000  0.000\n  1.500  -2.000  0.250  1.000\n",
            Spielhelfer.Feld<string>(m, "InfoText"));
        var v = new XControl(new Vector3(1f, -0.5f, 2.25f), "V", Vector2.Zero);
        // Update replaces the text with the new vector, rounded to three places, so 0.1234 becomes
        // 0.123.
        v.Update(new Vector3(0.1234f, 0, -3f));
        Assert.Equal("  0.123  0.000  -3.000\n", Spielhelfer.Feld<string>(v, "InfoText"));
    }

    [Fact]
    public void Plain_SetIndices_zwei_Dreiecke_je_Zelle()
    {
        var p = new Plain(null);
        // xDiff and zDiff are private, so they are set by reflection to make a grid 4 vertices
        // wide and 3 deep.
        typeof(Plain).GetField("xDiff", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p, 4);
        typeof(Plain).GetField("zDiff", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p, 3);
        p.SetIndices();
        int[] Index = Spielhelfer.Feld<int[]>(p, "Index");
        // That grid has 3 × 2 = 6 cells, with two triangles of three indices each per cell, giving
        // 36 indices.
        Assert.Equal(6 * 3 * 2, Index.Length);
        for (int Zelle = 0; Zelle < 6; Zelle++)
        {
            int x = Zelle % 3, z = Zelle / 3;
            // Vertex numbers run along x, so a cell's corners are x+z*4, its right neighbour, and
            // the same two one row further on.
            int[] Ecken = { x + z * 4, x + 1 + z * 4, x + (z + 1) * 4, x + 1 + (z + 1) * 4 };
            int[] Sechs = Index.Skip(6 * Zelle).Take(6).ToArray();
            // Each cell's six indices must use exactly its four corners, and each of its triangles
            // must have three different vertices.
            Assert.Equal(Ecken, Sechs.Distinct().OrderBy(i => i));
            Assert.Equal(3, Sechs.Take(3).Distinct().Count());
            Assert.Equal(3, Sechs.Skip(3).Distinct().Count());
        }
    }

    [Fact]
    public void Terrain_Hoehen_aus_dem_Rotkanal_Farbregeln_und_Landscape_Texturplaetze()
    {
        var h = new Spielhelfer(() => new Game1());
        h.Tue(() =>
        {
            var Karte = new Texture2D(h.Spiel.GraphicsDevice, 2, 2);
            // Heights come from the red channel: 102 gives 20 and 153 gives 30.
            Karte.SetData(new[] { new Color(0, 9, 9), new Color(102, 9, 9), new Color(153, 9, 9), new Color(255, 9, 9) });
            var t = new Terrain(h.Spiel.GraphicsDevice);
            t.SetAllData(Karte, new Color(1, 2, 3), "XoX");
            var Orte = Spielhelfer.Feld<Vector3[,]>(t, "Positions");
            // Positions are indexed [x,z] with z = -row, so pixel (1,0) lies at (1,20,0) and pixel
            // (0,1) at (0,30,-1).
            Assert.Equal(new Vector3(1, 20, 0), Orte[1, 0]);
            Assert.Equal(new Vector3(0, 30, -1), Orte[0, 1]);
            var Ecken = Spielhelfer.Feld<VertexPositionColor[]>(t, "Vertex");
            // With "XoX", red and blue take the red value and green comes from the colour
            // argument.
            Assert.Equal(new Color(102, 2, 102), Ecken[1].Color);
            Assert.Equal(new Color(255, 2, 255), Ecken[3].Color);
            t.SetVertices(Color.White, "Zoo");
            // With "Zoo", the colours follow the heights 0, 20, 30 and 50 in ascending bands:
            // blue, green, lime green and dim grey.
            Assert.Equal(new[] { Color.Blue, Color.Green, Color.LimeGreen, Color.DimGray }, Spielhelfer.Feld<VertexPositionColor[]>(t, "Vertex").Select(e => e.Color));

            var Land = h.Feld<Landscape>("Ugrund1");
            var Namen = new[] { "Wasser1", "Wiese1", "Wiese2", "Steine1" };
            // Landscape must hold the four content textures in this order.
            Assert.Equal(Namen.Select(n => h.Spiel.Content.Load<Texture2D>(n)), Spielhelfer.Feld<Texture2D[]>(Land, "Textur"));
            Land.AddTexture(Karte);
            // AddTexture must not put this map into the texture array.
            Assert.DoesNotContain(Karte, Spielhelfer.Feld<Texture2D[]>(Land, "Textur"));
        });
        h.Taste(Keys.Escape);
        h.Ende();
    }

    [Fact]
    public void BTerrain_und_BXTerrain_zeichnen_aus_ihren_Puffern_wie_ihre_Grundklassen()
    {
        var h = new Spielhelfer(() => new Game1());
        h.Tue(() =>
        {
            GraphicsDevice g = h.Spiel.GraphicsDevice;
            var Karte = new Texture2D(g, 3, 3);
            Karte.SetData(Enumerable.Range(0, 9).Select(i => new Color(20 * i, 255, 255)).ToArray());
            var Ziel = new RenderTarget2D(g, 32, 32, false, SurfaceFormat.Color, DepthFormat.Depth24);
            // Renders one terrain into a 32 by 32 target, seen straight down through an
            // orthographic 3 by 3 view centred over (1,-1), and returns its pixels.
            System.Func<Plain, System.Action, Color[]> Zeichne = (p, Malen) =>
            {
                g.SetRenderTarget(Ziel);
                g.Clear(Color.Blue);
                g.RasterizerState = RasterizerState.CullNone;
                g.DepthStencilState = DepthStencilState.Default;
                p.Effekt.View = Matrix.CreateLookAt(new Vector3(1, 60, -1), new Vector3(1, 0, -1), Vector3.Forward);
                p.Effekt.Projection = Matrix.CreateOrthographic(3, 3, 1, 100);
                p.Effekt.CurrentTechnique.Passes[0].Apply();
                Malen();
                g.SetRenderTarget(null);
                var Bild = new Color[32 * 32];
                Ziel.GetData(Bild);
                return Bild;
            };
            var b = new BTerrain(g);
            b.SetAllData(Karte, Color.White, "Xoo");
            b.SetVertices(Color.White, "Xoo");
            b.SetIndices();
            // Casting to Plain reaches Plain's Draw only when the derived Draw hides it with new;
            // with an override, both calls reach the same method.
            Color[] Vorbild = Zeichne(b, () => ((Plain)b).Draw());
            // The picture must draw something over the blue clear colour, so comparing pictures is
            // not trivially true.
            Assert.Contains(Vorbild, c => c != Color.Blue);
            Assert.Equal(Vorbild, Zeichne(b, () => b.Draw()));
            var bx = new BXTerrain(g);
            bx.SetAllData(Karte, Karte);
            bx.SetVertices();
            bx.SetIndices();
            Assert.Equal(Zeichne(bx, () => ((Plain)bx).Draw()), Zeichne(bx, () => bx.Draw()));
        });
        h.Taste(Keys.Escape);
        h.Ende();
    }
}
