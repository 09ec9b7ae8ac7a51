// Test helper, not part of any game: starts a game as its Program does (new Game1(), Run) on a
// thread of its own and runs the test's steps on that thread between two frames. Input goes in
// where MonoGame reads it: the keyboard's key list, and SDL's virtual game controller.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Spielhelfer : GameComponent
{
    const BindingFlags Versteckt = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
    readonly ConcurrentQueue<Action> Schritte = new ConcurrentQueue<Action>();
    readonly ManualResetEventSlim Beendet = new ManualResetEventSlim();
    Exception Fehler;
    static IntPtr Stick;
    public Game Spiel;
    public GameTime Zeit = new GameTime();

    // MonoGame keeps to the thread of the first game, so every game of a test run runs on this one.
    static readonly BlockingCollection<Action> Spiele = new BlockingCollection<Action>();
    static Spielhelfer Letzter;
    static Thread Spielfaden;
    static readonly List<Game> Alle = new List<Game>();

    public Spielhelfer(Func<Game> Neu) : base(null)
    {
        if (Letzter == null)
            (Spielfaden = new Thread(() => { foreach (Action Lauf in Spiele.GetConsumingEnumerable()) Lauf(); }) { IsBackground = true }).Start();
        else if (!Letzter.Beendet.IsSet)
        {
            Letzter.Tue(() => Letzter.Spiel.Exit());
            Letzter.Beendet.Wait();
        }
        // A new game starts with the controller let go.
        for (int i = 0; i < 15 && Stick != IntPtr.Zero; i++)
            SDL_JoystickSetVirtualButton(Stick, i, 0);
        if (Stick != IntPtr.Zero) SDL_JoystickSetVirtualAxis(Stick, 0, 0);
        Letzter = this;
        var Bereit = new ManualResetEventSlim();
        Spiele.Add(() =>
        {
            // Run as Program runs it, but not disposed: with DesktopGL a second game in one process
            // crashes once an earlier one was disposed or finalized.
            try
            {
                Alle.Add(Spiel = Neu());
                Spiel.Components.Add(this);
                Bereit.Set();
                Spiel.Run();
            }
            catch (Exception e) { Fehler = e; }
            Bereit.Set();
            Beendet.Set();
        });
        Bereit.Wait();
        Warte(2);
    }

    public override void Update(GameTime gameTime)
    {
        Zeit = gameTime;
        // Only the steps queued before this frame: each step sees the frame after the one before.
        for (int n = Schritte.Count; n > 0 && Schritte.TryDequeue(out Action Schritt); n--) Schritt();
    }

    /// <summary>Runs f on the game thread after the next Update and returns its result.</summary>
    public T Frage<T>(Func<T> f)
    {
        if (Thread.CurrentThread == Spielfaden) return f();
        T Wert = default;
        Exception Fang = null;
        var Fertig = new ManualResetEventSlim();
        Schritte.Enqueue(() => { try { Wert = f(); } catch (Exception e) { Fang = e; } Fertig.Set(); });
        for (int i = 0; !Fertig.Wait(100); i++)
            if (Beendet.IsSet || i > 300) throw new Exception("Das Spiel antwortet nicht", Fehler);
        if (Fang != null) throw new Exception("Schritt fehlgeschlagen", Fang);
        return Wert;
    }

    public void Tue(Action a) { Frage(() => { a(); return 0; }); }

    /// <summary>Waits the given number of frames, or until the game has ended.</summary>
    public void Warte(int Bilder)
    {
        for (int i = 0; i < Bilder && !Beendet.IsSet; i++)
            try { Tue(() => { }); } catch (Exception) when (Beendet.IsSet) { }
    }

    /// <summary>A field of the running game, private ones too.</summary>
    public T Feld<T>(string Name)
    {
        return Frage(() => (T)Spiel.GetType().GetField(Name, Versteckt).GetValue(Spiel));
    }

    public void Setze(string Name, object Wert)
    {
        Tue(() => Spiel.GetType().GetField(Name, Versteckt).SetValue(Spiel, Wert));
    }

    public static T Feld<T>(object Objekt, string Name)
    {
        for (Type t = Objekt.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(Name, Versteckt | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(Objekt);
        }
        throw new MissingFieldException(Name);
    }

    /// <summary>Draws one frame as the game does and reads the picture back, row by row.</summary>
    public Color[] Bild()
    {
        return Frage(() =>
        {
            Spiel.GetType().GetMethod("Draw", Versteckt).Invoke(Spiel, new object[] { new GameTime() });
            var Bild = new Color[Spiel.GraphicsDevice.Viewport.Width * Spiel.GraphicsDevice.Viewport.Height];
            Spiel.GraphicsDevice.GetBackBufferData(Bild);
            return Bild;
        });
    }

    static List<Keys> Tasten()
    {
        return (List<Keys>)typeof(Keyboard).GetField("_keys", Versteckt).GetValue(null);
    }

    /// <summary>Holds a key down for the frames that follow.</summary>
    public void Taste(Keys Taste)
    {
        Tue(() => Tasten().Add(Taste));
    }

    /// <summary>Holds a key down for exactly the next frame.</summary>
    public void Tippe(Keys Taste)
    {
        Tue(() =>
        {
            Tasten().Add(Taste);
            Schritte.Enqueue(() => Tasten().Remove(Taste));
        });
    }

    [DllImport("SDL2")] static extern int SDL_JoystickAttachVirtual(int Typ, int Achsen, int Knoepfe, int Huete);
    [DllImport("SDL2")] static extern IntPtr SDL_JoystickOpen(int Nummer);
    [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualButton(IntPtr Stick, int Knopf, byte Wert);
    [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualAxis(IntPtr Stick, int Achse, short Wert);

    static Spielhelfer()
    {
        // The same SDL library that MonoGame loaded, so its event loop sees the virtual controller.
        NativeLibrary.SetDllImportResolver(typeof(Spielhelfer).Assembly, (n, a, p) =>
            (IntPtr)typeof(Game).Assembly.GetType("Sdl").GetField("NativeLibrary").GetValue(null));
    }

    /// <summary>Virtual game controller: A = 0, B = 1, d-pad up/down/left/right = 11 to 14. The game
    /// reads it from its next frame on, which is when the next step runs.</summary>
    public void Knopf(int Knopf, bool Gedrueckt)
    {
        Steuer(() => SDL_JoystickSetVirtualButton(Stick, Knopf, (byte)(Gedrueckt ? 1 : 0)));
    }

    /// <summary>Left stick: axis 0 is x, axis 1 is y (positive is down).</summary>
    public void Achse(int Achse, short Wert)
    {
        Steuer(() => SDL_JoystickSetVirtualAxis(Stick, Achse, Wert));
    }

    void Steuer(Func<int> Setzen)
    {
        if (Stick == IntPtr.Zero)
        {
            Tue(() => Stick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0)));
            Warte(3);
        }
        Tue(() => Setzen());
    }

    /// <summary>Waits until the game has left its loop by its own exit.</summary>
    public void Ende()
    {
        if (!Beendet.Wait(20000)) throw new TimeoutException("Das Spiel endet nicht");
        if (Fehler != null) throw new Exception("Das Spiel ist abgestürzt", Fehler);
    }
}
