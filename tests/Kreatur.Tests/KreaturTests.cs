/*
 * Tests the creature classes against real Windows Forms controls. Each test writes one-colour JPEG
 * files into a shared temporary folder, builds a creature, calls Init with the test's text boxes
 * and picture box, and then checks the texts and the colour at the centre of the picture shown.
 * xUnit makes a new instance of the class for every test, so the controls are fresh each time,
 * while the folder and its files are shared between tests.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Kreatur;
using Xunit;

public class KreaturTests
{
    readonly TextBox Name = new TextBox(), Typ = new TextBox(), Zusatz = new TextBox();
    readonly PictureBox Leinwand = new PictureBox();
    /// <summary>
    /// CreateDirectory returns the existing folder if it is already there, so repeated runs reuse
    /// it.
    /// </summary>
    static readonly string Ordner = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Kreatur")).FullName;

    /// <summary>A one-colour picture file, as the example's placeholders are.</summary>
    static string Bild(string Datei, Color Farbe)
    {
        string Pfad = Path.Combine(Ordner, Datei);
        using (var b = new Bitmap(20, 20))
        {
            using (var g = Graphics.FromImage(b)) g.Clear(Farbe);
            // JPEG is lossy, so the colour checks use thresholds such as R > 200 rather than exact
            // colours.
            b.Save(Pfad, ImageFormat.Jpeg);
        }
        return Pfad;
    }

    /// <summary>
    /// Pixel (10,10) is the centre of the 20×20 picture; if no picture is shown, Image is null and
    /// this throws.
    /// </summary>
    static Color Farbe(PictureBox p) { return ((Bitmap)p.Image).GetPixel(10, 10); }

    [Fact]
    public void XCreature_zeigt_Name_Typ_und_Bild_und_verbirgt_sie_wieder()
    {
        var k = new XCreature("Fauchi", "Drache", Bild("fauchi.jpg", Color.Red));
        k.Init(Name, Typ, Leinwand);
        k.Show();
        Assert.Equal("Fauchi", Name.Text);
        Assert.Equal("Drache", Typ.Text);
        Assert.True(Farbe(Leinwand).R > 200);
        k.Hide();
        Assert.Equal("", Name.Text);
        Assert.Equal("", Typ.Text);
        Assert.Null(Leinwand.Image);
    }

    [Fact]
    public void Show_mit_fehlendem_Bild_schreibt_die_Texte_trotzdem()
    {
        // This file is never written, so the test expects the texts to appear anyway and the
        // picture box to stay empty.
        var k = new XCreature("Nemo", "Fisch", Path.Combine(Ordner, "fehlt.jpg"));
        k.Init(Name, Typ, Leinwand);
        k.Show();
        Assert.Equal("Nemo", Name.Text);
        Assert.Equal("Fisch", Typ.Text);
        Assert.Null(Leinwand.Image);
    }

    [Fact]
    public void ZCreature_Animate_wechselt_die_Bilder_und_endet_auf_Bild_1()
    {
        // Only drache1's path is passed in; drache2 and drache3 are written beside it, and a final
        // red pixel means Animate must finish on drache1.
        Bild("drache2.jpg", Color.Lime);
        Bild("drache3.jpg", Color.Blue);
        var k = new ZCreature("Fauchi", "Drache", Bild("drache1.jpg", Color.Red));
        k.Init(Name, Typ, Leinwand);
        k.Animate();
        Color c = Farbe(Leinwand);
        Assert.True(c.R > 200 && c.G < 60 && c.B < 60);
    }

    [Fact]
    public void Ameise_und_Wanze_zeigen_ihr_Typwort_und_ihren_Zusatztext()
    {
        var a = new Ant("Anton", Bild("anton.jpg", Color.Brown), "krabbelt");
        a.Init(Name, Typ, Zusatz, Leinwand);
        a.Show();
        // Neither constructor is given a type, yet the test expects "Ameise" and "Wanze", so each
        // class supplies its own type word.
        Assert.Equal(new[] { "Anton", "Ameise", "krabbelt" }, new[] { Name.Text, Typ.Text, Zusatz.Text });
        Assert.NotNull(Leinwand.Image);
        var w = new Bug("Wanda", Bild("wanda.jpg", Color.Green), "sitzt");
        w.Init(Name, Typ, Zusatz, Leinwand);
        w.Show();
        Assert.Equal(new[] { "Wanda", "Wanze", "sitzt" }, new[] { Name.Text, Typ.Text, Zusatz.Text });
    }
}
