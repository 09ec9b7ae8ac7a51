using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Xunit;

public class KonsoleTests
{
    /// <summary>Runs the program's Main with typed lines; returns what it wrote and how it ended.</summary>
    static (string Ausgabe, Exception Ende) Dialog(string Eingabe)
    {
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        var Ausgabe = new StringWriter();
        Console.SetIn(new StringReader(Eingabe));
        Console.SetOut(Ausgabe);
        Exception Ende = null;
        try
        {
            Type.GetType("Konsole.Program, Konsole").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new string[0] });
        }
        catch (TargetInvocationException e) { Ende = e.InnerException; }
        return (Ausgabe.ToString(), Ende);
    }

    [Fact]
    public void Dialog_fragt_Name_Alter_Geld_Geschlecht_und_fasst_zusammen()
    {
        var (Ausgabe, Ende) = Dialog("Anna\n30\n1500,5\nw\n");
        Assert.Contains("Anna, wie alt sind Sie?", Ausgabe);
        Assert.Contains("Anna, 30 Jahre, 1500,5 Euro, Frau" + Environment.NewLine, Ausgabe);
        // Only the wait for a key is left; it cannot read a key from redirected input.
        Assert.IsType<InvalidOperationException>(Ende);
    }

    [Fact]
    public void Falsche_Eingabe_beendet_ohne_Zusammenfassung()
    {
        var (Ausgabe, Ende) = Dialog("Bernd\ndreißig\n");
        Assert.IsType<FormatException>(Ende);
        Assert.DoesNotContain("Jahre", Ausgabe);
        (Ausgabe, Ende) = Dialog("Bernd\n40\n2000\nmw\n");
        Assert.IsType<FormatException>(Ende);
        Assert.DoesNotContain("Euro", Ausgabe);
    }

    [Fact]
    public void Grossbuchstabe_gibt_kein_Geschlecht_und_keinen_Zeilenumbruch()
    {
        var (Ausgabe, _) = Dialog("Carl\n50\n99\nM\n");
        Assert.EndsWith("Carl, 50 Jahre, 99 Euro, ", Ausgabe);
    }
}
