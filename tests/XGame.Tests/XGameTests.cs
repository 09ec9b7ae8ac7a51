/*
 * Runs XGame's real loop and records one ball frame by frame, reading its private Figur, xDiff and
 * yDiff by name; then drives BBall, CBall and DBall directly on an 800×600 viewport. The play
 * tests check bouncing, turning on meeting, wrapping and hopping, and the unit tests pin the exact
 * numbers at each limit.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XGame;
using Xunit;

public class XGameTests
{
    static Rectangle Figur(BBall b) { return Spielhelfer.Feld<Rectangle>(b, "Figur"); }
    static Point Schritt(BBall b) { return new Point(Spielhelfer.Feld<int>(b, "xDiff"), Spielhelfer.Feld<int>(b, "yDiff")); }

    /// <summary>Runs the game as Program does and records a ball's place and step frame by frame.</summary>
    static List<(Rectangle Figur, Point Schritt, bool Trifft)> Verlauf(string Name, int Bilder)
    {
        var h = new Spielhelfer(() => new Game1());
        var Ball = h.Feld<BBall>(Name);
        // The traced ball is left out of the others, so a CBall never counts itself as a
        // collision.
        var Andere = new[] { h.Feld<CBall>("Ball2"), h.Feld<CBall>("Ball3") }.Where(c => c != Ball).ToArray();
        var Liste = new List<(Rectangle, Point, bool)>();
        for (int i = 0; i < Bilder; i++)
            Liste.Add(h.Frage(() => (Figur(Ball), Schritt(Ball), Ball is CBall Ich && Andere.Any(c => Ich.Collision(c)))));
        h.Taste(Keys.Escape);
        h.Ende();
        return Liste;
    }

    [Fact]
    public void Ein_Ball_prallt_an_den_Fensterraendern_ab()
    {
        var v = Verlauf("Ball1", 200);
        // In the default 800×480 window the limits are 750 and 430, and the ball may overshoot by
        // one step: 10 in x, 5 in y.
        Assert.All(v, b => Assert.InRange(b.Figur.X, -10, 760));
        Assert.All(v, b => Assert.InRange(b.Figur.Y, -5, 435));
        Assert.Contains(v, b => b.Schritt.X < 0);
        Assert.Contains(v, b => b.Schritt.Y < 0);
    }

    [Fact]
    public void Zwei_Baelle_die_sich_treffen_kehren_um()
    {
        var v = Verlauf("Ball2", 60);
        int Treffen = v.FindIndex(b => b.Trifft);
        Assert.InRange(Treffen, 1, 58);
        Assert.Equal(5, v[Treffen - 1].Schritt.X);
        Assert.Equal(-5, v[Treffen + 1].Schritt.X);
        Assert.True(v[Treffen + 1].Figur.X < v[Treffen].Figur.X);
    }

    [Fact]
    public void Ein_Ball_kommt_am_Gegenrand_wieder_und_huepft_beim_Zusammenstoss()
    {
        var v = Verlauf("Ball4", 400);
        Assert.Contains(Enumerable.Range(1, 399), i => v[i - 1].Figur.X > 700 && v[i].Figur.X < 50);
        Assert.Contains(Enumerable.Range(1, 399), i => v[i - 1].Figur.Y > 380 && v[i].Figur.Y < 50);
        int Stoss = v.FindIndex(b => b.Trifft);
        // The game tests the collision before the next move: the ball hops in the frame after.
        Assert.InRange(Stoss, 0, 398);
        Assert.Equal(-v[Stoss].Schritt.Y, v[Stoss + 1].Schritt.Y);
    }

    static Viewport Feld = new Viewport(0, 0, 800, 600);

    static T Ball<T>(T b) where T : BBall
    {
        b.SetViewport(Feld);
        b.SetLimits();
        return b;
    }

    [Fact]
    public void BBall_Update_kehrt_an_jeder_Grenze_um()
    {
        // The start point lies past both 750 and 550 limits, so both steps flip and are then
        // applied: 751 − 10 = 741 and 551 − 5 = 546.
        var b = Ball(new BBall(751, 551, 50, 50));
        b.Update();
        Assert.Equal(new Point(-10, -5), Schritt(b));
        Assert.Equal(new Point(741, 546), Figur(b).Location);
        b = Ball(new BBall(-1, -1, 50, 50));
        b.SetSpeed(-10, -5);
        b.Update();
        Assert.Equal(new Point(10, 5), Schritt(b));
        // Sitting exactly on the 550 limit is not past it, so the step (10,5) stays as it is.
        b = Ball(new BBall(0, 550, 50, 50));
        b.Update();
        Assert.Equal(new Point(10, 5), Schritt(b));
    }

    [Fact]
    public void DBall_Update_springt_an_den_Gegenrand_oder_schiebt_hinaus()
    {
        // Past the right edge and above the top, the ball wraps to 0 and 550 and then steps:
        // (10,555).
        var d = Ball(new DBall(751, -3, 50, 50));
        d.Update(true);
        Assert.Equal(new Point(10, 555), Figur(d).Location);
        d = Ball(new DBall(751, -3, 50, 50));
        // With false the ball is pushed one width out instead, to 800 and −50, and then steps by
        // (10,5), which itself stays unchanged.
        d.Update(false);
        Assert.Equal(new Point(810, -45), Figur(d).Location);
        Assert.Equal(new Point(10, 5), Schritt(d));
    }

    [Fact]
    public void CBall_Collision_Turn_und_DBall_Hop()
    {
        var a = Ball(new CBall(100, 100, 50, 50));
        Assert.True(a.Collision(Ball(new CBall(149, 149, 50, 50))));
        // At x 150 the two balls only share an edge (100 + 50), which does not count as a
        // collision.
        Assert.False(a.Collision(Ball(new CBall(150, 100, 50, 50))));
        a.Turn();
        Assert.Equal(new Point(-10, -5), Schritt(a));
        var d = Ball(new DBall());
        // Hop flips only the y step, so (10,5) becomes (10,−5).
        d.Hop();
        Assert.Equal(new Point(10, -5), Schritt(d));
    }
}
