/*
 * Exercises the XSpider game through a Spielhelfer wrapper around a running Game1, which also
 * reads and writes private game fields by name. The spider, map and fly objects are fetched from
 * the game. Input is driven by pressing and releasing numbered buttons and waiting a number of
 * frames, and the resulting positions, score and state flags are asserted. The last three tests
 * build Tilemap, Spider and Scrollground directly to pin down file loading, edge handling and
 * scroll limits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XSpider;
using Xunit;

public class XSpiderTests
{
    /// <summary>
    /// Button numbers passed to h.Knopf; the tests use A to restart, B at the end of each game
    /// test, and Hoch and Rechts to steer.
    /// </summary>
    const int A = 0, B = 1, Hoch = 11, Rechts = 14;

    /// <summary>
    /// Scans the 8 by 6 tile grid row by row and returns the cells whose tile is filled, in reading
    /// order, so callers can assert that exactly one exists.
    /// </summary>
    static List<Point> Gefuellt(Tilemap Karte)
    {
        var Liste = new List<Point>();
        for (int y = 0; y < 6; y++)
            for (int x = 0; x < 8; x++)
                if (Karte.Kachelfeld[y][x].IsFilled) Liste.Add(new Point(x, y));
        return Liste;
    }

    [Fact]
    public void Steuerkreuz_lenkt_die_Spinne_ueber_die_Kacheln_blockierte_halten_auf()
    {
        var h = new Spielhelfer(() => new Game1());
        var Spinne = h.Feld<ASpider>("Spinne1");
        h.Knopf(Rechts, true);
        h.Warte(20);
        h.Knopf(Rechts, false);
        Vector2 p = h.Frage(() => Spinne.GetPosition());
        // Holding Rechts for 20 frames from the start must carry the spider past x 200 while it
        // stays on the centre line of row 0, since rows are 80 high.
        Assert.True(p.X > 200);
        Assert.Equal(40, p.Y);
        // The heading must have turned to a full circle, 2π, compared to 4 decimal places.
        Assert.Equal(2 * Math.PI, h.Frage(() => Spielhelfer.Feld<float>(Spinne, "Winkel")), 4);
        Assert.NotEqual(Point.Zero, h.Frage(() => Spielhelfer.Feld<Point>(Spinne, "Aktuell")));

        // Row 1: tile 0 is free, tile 1 blocked.
        h.Tue(() => Spinne.SetPosition(50, 130));
        h.Knopf(Rechts, true);
        h.Warte(20);
        h.Knopf(Rechts, false);
        p = h.Frage(() => Spinne.GetPosition());
        // Starting at x 50, the centre of tile 0, the spider may advance but must stop short of x
        // 100, where blocked tile 1 begins, and stay at y 120, the centre of row 1.
        Assert.InRange(p.X, 80, 99);
        Assert.Equal(120, p.Y);
        h.Knopf(B, true);
        h.Ende();
    }

    [Fact]
    public void Fliege_fangen_bringt_100_Punkte_und_eine_neue_Fliege()
    {
        var h = new Spielhelfer(() => new Game1());
        var Spinne = h.Feld<ASpider>("Spinne1");
        var Karte = h.Feld<Tilemap>("Hgrund1");
        var Fliege = h.Feld<Creature>("Fliege1");
        // Exactly one tile is filled at a time, the one holding the fly; tile centres are x*100+50
        // and y*80+40.
        Point Ziel = h.Frage(() => Gefuellt(Karte)).Single();
        h.Tue(() => Spinne.SetPosition(Ziel.X * 100 + 50, Ziel.Y * 80 + 40));
        h.Knopf(Hoch, true);
        h.Knopf(Hoch, false);
        // One press of Hoch on the fly's tile scores 100 and writes the total into the window
        // title.
        Assert.Equal(100, h.Feld<int>("Punkte"));
        Assert.Contains("Punkte:  100", h.Frage(() => h.Spiel.Window.Title));
        // The catch moves the filled mark to one new tile, which must be unblocked, and the fly is
        // placed at that tile's centre.
        Point Neu = h.Frage(() => Gefuellt(Karte)).Single();
        Assert.False(h.Frage(() => Karte.Kachelfeld[Neu.Y][Neu.X].IsBlocked));
        Assert.Equal(new Vector2(Neu.X * 100 + 50, Neu.Y * 80 + 40), h.Frage(() => Fliege.GetPosition()));
        h.Knopf(B, true);
        h.Ende();
    }

    [Fact]
    public void Nach_30_Sekunden_GameOver_dann_startet_A_neu()
    {
        var h = new Spielhelfer(() => new Game1());
        h.Setze("Punkte", 300);
        // The round started 29 seconds ago.
        h.Setze("XZeit", (int)h.Zeit.TotalGameTime.TotalSeconds - 29);
        // With only one second left, 5 frames must not end the round, but 150 frames must.
        h.Warte(5);
        Assert.False(h.Feld<bool>("GameOver"));
        h.Warte(150);
        Assert.True(h.Feld<bool>("GameOver"));
        // A does nothing while GAME OVER fades.
        h.Knopf(A, true);
        h.Warte(5);
        h.Knopf(A, false);
        int Alfa = h.Feld<int>("Alfa");
        // Alfa is mid-fade here, so A must leave GameOver set.
        Assert.InRange(Alfa, 1, 509);
        Assert.True(h.Feld<bool>("GameOver"));
        // Every 60 frames Alfa must strictly drop until it reaches 0; only then does A restart the
        // game with the score reset to 0.
        while (Alfa > 0)
        {
            h.Warte(60);
            Assert.True(h.Feld<int>("Alfa") < Alfa);
            Alfa = h.Feld<int>("Alfa");
        }
        h.Knopf(A, true);
        h.Knopf(A, false);
        Assert.False(h.Feld<bool>("GameOver"));
        Assert.Equal(0, h.Feld<int>("Punkte"));
        h.Knopf(B, true);
        h.Ende();
    }

    [Fact]
    public void LoadTiles_liest_Typen_Sperren_und_Fuellungen()
    {
        string Datei = Path.GetTempFileName();
        // Map file layout: width, height, then three titled sections of rows with two-digit values
        // per tile for types, blocks and fills.
        File.WriteAllLines(Datei, new[] { "3", "2", "Typen", "01 00 02", "00 01 00", "Sperren", "01 00 00", "00 00 01", "Fuellung", "00 01 00", "00 00 00" });
        var Karte = new Tilemap(300, 160, 3, 2);
        Karte.LoadTiles(Datei);
        File.Delete(Datei);
        // Kachelfeld is indexed [row][column], so flattening reads row 0 then row 1, matching the
        // file's line order.
        Assert.Equal(new[] { 1, 0, 2, 0, 1, 0 }, Karte.Kachelfeld.SelectMany(z => z.Select(k => k.Kacheltyp)));
        Assert.Equal(new[] { true, false, false, false, false, true }, Karte.Kachelfeld.SelectMany(z => z.Select(k => k.IsBlocked)));
        Assert.Equal(new[] { false, true, false, false, false, false }, Karte.Kachelfeld.SelectMany(z => z.Select(k => k.IsFilled)));
    }

    [Fact]
    public void Spider_Update_haelt_am_Rand_und_meldet_ihn_nur_in_Fahrtrichtung_Stop_setzt_zurueck()
    {
        var s = new Spider(0, 0, 100, 100);
        s.SetViewport(new Viewport(0, 0, 800, 600));
        s.SetLimits(true);
        s.SetSpeed(10, 10);
        // Directions 1 to 4 are paired with edge points left, right, top and bottom of the 800 by
        // 600 viewport, 40 in from the edge.
        int[] Nr = { 1, 2, 3, 4 };
        Point[] Rand = { new Point(40, 300), new Point(760, 300), new Point(400, 40), new Point(400, 560) };
        Vector2[] Danach = { new Vector2(40, 300), new Vector2(760, 300), new Vector2(400, 40), new Vector2(400, 560) };
        for (int i = 0; i < 4; i++)
        {
            s.SetPosition(Rand[i].X, Rand[i].Y);
            // Moving toward the edge must report IsRanged and leave the spider where it was.
            s.Update(Nr[i]);
            Assert.True(s.IsRanged);
            Assert.Equal(Danach[i], s.GetPosition());
            s.SetPosition(Rand[i].X, Rand[i].Y);
            // The opposite direction, 1↔2 or 3↔4, must not report the edge; odd numbers add 1 and
            // even numbers subtract 1.
            s.Update(Nr[i] % 2 == 1 ? Nr[i] + 1 : Nr[i] - 1);
            Assert.False(s.IsRanged);
        }
        s.SetPosition(100, 100);
        s.Stop(1, 2);
        s.Stop(4, 1);
        // From (100,100) the two Stop calls must leave the spider at (120,90).
        Assert.Equal(new Vector2(120, 90), s.GetPosition());
    }

    [Fact]
    public void Kachelrechteck_und_Scrollground_Grenzen()
    {
        var Karte = new Tilemap(800, 480, 8, 6);
        // Tiles are 800/8 = 100 wide and 480/6 = 80 high, so tile (2,3) starts at (200,240);
        // setting a viewport and limits must not change this.
        Assert.Equal(new Rectangle(200, 240, 100, 80), Karte.GetTileRect(2, 3));
        Karte.SetViewport(new Viewport(0, 0, 400, 240));
        Karte.SetLimits(2f);
        Assert.Equal(new Rectangle(200, 240, 100, 80), Karte.GetTileRect(2, 3));

        var Boden = new Scrollground(800, 600);
        Boden.SetViewport(new Viewport(0, 0, 800, 600));
        Boden.SetLimits(1.5f);
        // A 1.5 limit on an 800 by 600 viewport gives 1200 by 900, centred at (-200,-150).
        Assert.Equal(new Rectangle(-200, -150, 1200, 900), Boden.GetLimits());
        // Each Scroll returns a flag and moves the limits; the asserts fix both for horizontal and
        // vertical steps.
        Assert.False(Boden.Scroll(-10, true));
        Assert.Equal(-210, Boden.GetLimits().X);
        Assert.True(Boden.Scroll(-300, true));
        Assert.Equal(-100, Boden.GetLimits().X);
        Assert.True(Boden.Scroll(100, false));
        Assert.Equal(-100, Boden.GetLimits().Y);
    }
}
