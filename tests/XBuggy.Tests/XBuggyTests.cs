/*
 * Plays XBuggy through a Spielhelfer: every change to the game goes through h.Tue and every read
 * through h.Frage, and private fields such as Wanze, Spinne1, XKreis1, Punkte, GameOver and Alfa
 * are read by name. The play tests check bug movement, stick steering, hits, the hit sound, the
 * score, and game over with its fade-out and restart. The later tests drive Creature, Bug and ABug
 * directly on an 800×600 viewport without a running game.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using XBuggy;
using Xunit;

public class XBuggyTests
{
    static int Punkte(Spielhelfer h) { return h.Feld<int>("Punkte"); }

    /// <summary>Stops the bugs and the spider at known places, the cross off them.</summary>
    static void Stelle(Spielhelfer h, ABug[] Wanzen, ABug Spinne)
    {
        h.Tue(() =>
        {
            // Bugs stop at x 100, 220, 340, … on row 100 and the spider at (600,300), so a cross
            // placed at (110,110) can only be over Wanzen[0].
            for (int k = 0; k < Wanzen.Length; k++) { Wanzen[k].SetSpeed(0, 0); Wanzen[k].SetPosition(100 + 120 * k, 100); }
            Spinne.SetSpeed(0, 0); Spinne.SetPosition(600, 300);
        });
    }

    /// <summary>Sound instances playing the game's hit sound, looked at in the frame of the hit.</summary>
    static int Toene(SoundEffect Ton)
    {
        // Reads MonoGame's non-public instance pool by reflection; if those member names are
        // absent, GetField gives null and the call throws.
        var Pool = typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");
        var Spielend = (IList)Pool.GetField("_playingInstances", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        return Spielend.Cast<object>().Count(i => Spielhelfer.Feld<SoundEffect>(i, "_effect") == Ton);
    }

    [Fact]
    public void Jagd_Bewegung_Treffer_Ton_und_Spinne()
    {
        var h = new Spielhelfer(() => new Game1());
        var Wanzen = h.Feld<ABug[]>("Wanze");
        var Spinne = h.Feld<ABug>("Spinne1");
        var Kreuz = h.Feld<Cross>("XKreis1");
        Assert.Equal(5, Wanzen.Length);

        Vector2 Vorher = h.Frage(() => Wanzen[0].GetPosition());
        h.Warte(10);
        Assert.NotEqual(Vorher, h.Frage(() => Wanzen[0].GetPosition()));

        int x = h.Frage(() => Kreuz.GetX());
        // A full left stick on axis 0 must move the cross left; the axis is set back to 0
        // afterwards so later steps are not dragged along.
        h.Achse(0, short.MinValue);
        Assert.True(h.Frage(() => Kreuz.GetX()) < x);
        h.Achse(0, 0);

        Stelle(h, Wanzen, Spinne);
        h.Tue(() => Kreuz.SetPosition(110, 110));
        var Ton = h.Feld<SoundEffect>("Sound1");
        h.Knopf(0, true);
        Assert.Equal(1, h.Frage(() => Toene(Ton)));
        // The button is held for 5 frames, yet the score must be 100 and not 500, so a held button
        // scores only once.
        h.Warte(5);
        h.Knopf(0, false);
        Assert.True(h.Frage(() => Wanzen[0].IsKilled));
        Assert.False(h.Frage(() => Wanzen[1].IsKilled));
        Assert.Equal(100, Punkte(h));
        Assert.Contains("Punkte:  100", h.Frage(() => h.Spiel.Window.Title));

        h.Tue(() => Kreuz.SetPosition(610, 310));
        h.Knopf(0, true);
        h.Knopf(0, false);
        // The score falls from 100 to -100: hitting the spider costs 200 points.
        Assert.Equal(-100, Punkte(h));
        h.Knopf(1, true);
        h.Ende();
    }

    [Fact]
    public void Rundenende_GameOver_blendet_aus_dann_neues_Spiel_und_B_beendet()
    {
        var h = new Spielhelfer(() => new Game1());
        var Wanzen = h.Feld<ABug[]>("Wanze");
        var Spinne = h.Feld<ABug>("Spinne1");
        var Kreuz = h.Feld<Cross>("XKreis1");
        h.Tue(() =>
        {
            // All five bugs are stacked under the cross, so one press kills all of them for 500
            // points and ends the round.
            foreach (ABug w in Wanzen) { w.SetSpeed(0, 0); w.SetPosition(300, 200); }
            Spinne.SetSpeed(0, 0); Spinne.SetPosition(600, 300);
            Kreuz.SetPosition(310, 210);
        });
        h.Knopf(0, true);
        h.Knopf(0, false);
        Assert.Equal(500, Punkte(h));
        Assert.True(h.Feld<bool>("GameOver"));
        int Alfa = h.Feld<int>("Alfa");
        Assert.InRange(Alfa, 1, 509);
        // A press while Alfa is still above 0 must not restart the game.
        h.Knopf(0, true);
        h.Knopf(0, false);
        Assert.True(h.Feld<bool>("GameOver"));
        // Each 60-frame wait must lower Alfa; if it stops falling, the assertion fails instead of
        // the loop running forever.
        while (Alfa > 0)
        {
            h.Warte(60);
            Assert.True(h.Feld<int>("Alfa") < Alfa);
            Alfa = h.Feld<int>("Alfa");
        }
        h.Tue(() => Kreuz.SetPosition(10, 10));
        h.Knopf(0, true);
        h.Knopf(0, false);
        Assert.False(h.Feld<bool>("GameOver"));
        // The score starts from 0: only what the cross hits in the frame of the restart counts.
        int Tote = h.Frage(() => Wanzen.Count(w => w.IsKilled));
        Assert.InRange(Tote, 0, 2);
        // For example, two bugs and the spider hit in that frame give 2×100 − 200 = 0.
        Assert.Equal(100 * Tote - (h.Frage(() => Spinne.IsKilled) ? 200 : 0), Punkte(h));
        h.Knopf(1, true);
        h.Ende();
    }

    static Viewport Feld800x600 = new Viewport(0, 0, 800, 600);

    [Fact]
    public void Creature_Update_prallt_ab_oder_springt_an_die_Gegenseite()
    {
        var c = new Creature(790, 300, 50, 50);
        c.SetViewport(Feld800x600);
        c.SetLimits(true);
        c.Update(true);
        // Started at x 790, past the right limit, the x step flips and is then applied: 790 − 6 =
        // 784 and 300 + 4 = 304.
        Assert.Equal(new Vector2(-6, 4), c.GetSpeed());
        Assert.Equal(new Vector2(784, 304), c.GetPosition());
        c.SetPosition(10, 610);
        c.Update(true);
        Assert.Equal(new Vector2(6, -4), c.GetSpeed());

        // Without bouncing, a creature leaving an edge is placed one width past the opposite edge
        // and then steps: −60 becomes 850 + 6 = 856, and y 660 becomes −50 − 4 = −54.
        c.SetLimits(false);
        c.SetPosition(-60, 300);
        c.Update(false);
        Assert.Equal(new Vector2(856, 296), c.GetPosition());
        c.SetPosition(400, 660);
        c.Update(false);
        Assert.Equal(new Vector2(406, -54), c.GetPosition());
    }

    [Fact]
    public void Bug_SetRandPos_setzt_in_den_Randstreifen_und_waehlt_die_Geschwindigkeit_nach_Typ()
    {
        var b = new Bug(400, 300, 100, 100);
        b.SetViewport(Feld800x600);
        b.SetLimits(false);
        for (int i = 0; i < 200; i++)
        {
            b.SetSpeed(6, 8);
            b.SetRandPos(i % 3 + 1);
            Vector2 p = b.GetPosition(), v = b.GetSpeed();
            // The place must lie in the strip between −100 and −75 outside the field (or the
            // matching strip past 875 and 675), never inside it.
            Assert.InRange(p.X, -100, 899);
            Assert.InRange(p.Y, -100, 699);
            Assert.False(p.X >= -75 && p.X <= 875 && p.Y >= -75 && p.Y <= 675);
            // Type 1 keeps (6,8) or flips one component, type 2 draws even, non-zero steps in the
            // given ranges, and type 3 gives a step of length 10.
            if (i % 3 == 0) Assert.Contains(v, new[] { new Vector2(6, 8), new Vector2(-6, 8), new Vector2(6, -8) });
            if (i % 3 == 1)
            {
                Assert.True(v.X != 0 && v.Y != 0 && v.X % 2 == 0 && v.Y % 2 == 0);
                Assert.InRange(v.X, -12, 10);
                Assert.InRange(v.Y, -8, 6);
            }
            if (i % 3 == 2) Assert.Equal(10, v.Length(), 3);
        }
    }

    [Fact]
    public void ABug_Update_schaltet_das_Bild_beim_sechsten_Schritt_weiter_und_kehrt_zum_ersten_zurueck()
    {
        var a = new ABug(400, 300, 100, 100);
        a.SetViewport(Feld800x600);
        a.SetLimits(false);
        a.SetAnimation(4, 1, 150, 150, 2);
        // The frame moves on at the sixth Update, so 4 frames × 6 updates = 24 updates bring it
        // back to (0,0).
        for (int i = 0; i < 5; i++) a.Update(1, 0.1f);
        Assert.Equal(new Point(0, 0), Spielhelfer.Feld<Point>(a, "Aktuell"));
        a.Update(1, 0.1f);
        Assert.Equal(new Point(1, 0), Spielhelfer.Feld<Point>(a, "Aktuell"));
        for (int i = 0; i < 18; i++) a.Update(1, 0.1f);
        Assert.Equal(new Point(0, 0), Spielhelfer.Feld<Point>(a, "Aktuell"));
    }
}
