/*
 * Runs XCube and checks pixels of the rendered frame, compares the game's camera with a Camera
 * driven directly through its Update codes, and checks the corners and faces that QBox builds.
 * Private fields are read by name through Spielhelfer.Feld.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using XCube;
using Xunit;

public class XCubeTests
{
    static Matrix Sicht(Camera k) { return Spielhelfer.Feld<Matrix>(k, "ViewMatrix"); }

    [Fact]
    public void Fenster_zeigt_den_bunten_Wuerfel()
    {
        var h = new Spielhelfer(() => new Game1());
        Color[] Bild = h.Bild();
        Assert.Equal(Color.Chocolate, Bild[0]);
        // Index 240 × 800 + 400 is row 240, column 400: the centre of an 800×480 frame.
        Color Mitte = Bild[240 * 800 + 400];
        Assert.NotEqual(Color.Chocolate, Mitte);
        Assert.NotEqual(Color.Black, Mitte);
        // The near corner (1,1,1), green, lies on the line of sight: the outer faces are shown.
        Assert.True(Mitte.G > 100 && Mitte.R < 40 && Mitte.B < 40, Mitte.ToString());
        // The corner colours blend across the faces: many shades, not one flat colour.
        Assert.True(Bild.Distinct().Count() > 100);
        h.Taste(Keys.Escape);
        h.Ende();
    }

    [Fact]
    public void Tasten_bewegen_und_drehen_die_Kamera_Escape_beendet()
    {
        var h = new Spielhelfer(() => new Game1());
        var Kamera = h.Feld<Camera>("Kamera");
        var Vorbild = new Camera(new Vector3(5f, 5f, 5f));
        Keys[] Tasten = { Keys.Left, Keys.Up, Keys.Right, Keys.Down, Keys.PageUp, Keys.PageDown, Keys.Delete, Keys.End };
        // Key n−1 in the list must act like Camera.Update(n): Left is 1, Up is 2, and so on up to
        // End as 8. The matrices are compared exactly, so both cameras must do the same float
        // operations.
        for (int n = 1; n <= 8; n++)
        {
            h.Tippe(Tasten[n - 1]);
            Vorbild.Update(n);
            Assert.Equal(Sicht(Vorbild), h.Frage(() => Sicht(Kamera)));
        }
        h.Taste(Keys.Escape);
        h.Ende();
    }

    [Fact]
    public void Camera_Update_verschiebt_dreht_oder_laesst_die_Sicht()
    {
        var k = new Camera(new Vector3(5f, 5f, 5f));
        Matrix v = Sicht(k);
        // The view is multiplied by the change, so each step applies after the current view: code
        // 1 moves 0.2 in x, 6 moves 0.2 in y, 2 moves 0.5 in z, 8 turns −0.05 about y, and 9
        // leaves the view unchanged.
        k.Update(1);
        Assert.Equal(v * Matrix.CreateTranslation(0.2f, 0, 0), Sicht(k));
        v = Sicht(k);
        k.Update(6);
        Assert.Equal(v * Matrix.CreateTranslation(0, 0.2f, 0), Sicht(k));
        v = Sicht(k);
        k.Update(2);
        Assert.Equal(v * Matrix.CreateTranslation(0, 0, 0.5f), Sicht(k));
        v = Sicht(k);
        k.Update(8);
        Assert.Equal(v * Matrix.CreateRotationY(-0.05f), Sicht(k));
        v = Sicht(k);
        k.Update(9);
        Assert.Equal(v, Sicht(k));
    }

    [Fact]
    public void QBox_hat_acht_Ecken_und_sechs_Seiten_aus_je_zwei_Dreiecken()
    {
        // No graphics device is passed, so these set-up calls must work without one.
        var q = new QBox(null);
        q.SetVectors(new Vector3(1f, 2f, 3f));
        Color[] Farben = { Color.Blue, Color.Red, Color.Green, Color.Gray, Color.Cyan, Color.Magenta, Color.Yellow, Color.Black };
        q.SetVertices(Farben);
        q.SetIndices();
        var Ecken = Spielhelfer.Feld<Microsoft.Xna.Framework.Graphics.VertexPositionColor[]>(q, "Vertex");
        Assert.Equal(8, Ecken.Select(e => e.Position).Distinct().Count());
        // Every corner is ±(1,2,3), so SetVectors takes half sizes: the box spans 2×4×6.
        Assert.All(Ecken, e => Assert.Equal(new Vector3(1f, 2f, 3f), new Vector3(System.Math.Abs(e.Position.X), System.Math.Abs(e.Position.Y), System.Math.Abs(e.Position.Z))));
        Assert.Equal(Farben, Ecken.Select(e => e.Color));
        int[] Index = Spielhelfer.Feld<int[]>(q, "Index");
        Assert.Equal(36, Index.Length);
        // Faces are read as consecutive groups of six indices, two triangles each.
        var Seiten = Enumerable.Range(0, 6).Select(s => Index.Skip(6 * s).Take(6).Select(i => Ecken[i].Position).ToArray()).ToArray();
        foreach (Vector3[] Seite in Seiten)
        {
            Assert.Equal(4, Seite.Distinct().Count());
            // Both triangles share the diagonal: their first and third corners are swapped.
            Assert.Equal(Seite[2], Seite[3]);
            Assert.Equal(Seite[0], Seite[5]);
        }
        // The six faces lie in six different planes: one axis fixed at +/- its half size.
        Assert.Equal(6, Seiten.Select(Ebene).Distinct().Count());
    }

    static float Achse(Vector3 p, int a) { return a == 0 ? p.X : a == 1 ? p.Y : p.Z; }

    /// <summary>The plane of a face: its fixed axis and that axis' sign.</summary>
    static int Ebene(Vector3[] Seite)
    {
        // Single throws unless exactly one axis is constant over the face. For example, the face
        // at z = −3 gives 2×2 + 0 = 4; the results run from 0 to 5.
        int a = Enumerable.Range(0, 3).Single(x => Seite.All(p => Achse(p, x) == Achse(Seite[0], x)));
        return 2 * a + (Achse(Seite[0], a) > 0 ? 1 : 0);
    }
}
