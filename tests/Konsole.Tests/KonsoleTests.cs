using System;
using System.Diagnostics;
using Xunit;

public class KonsoleTests
{
    /// <summary>Runs the program with typed lines and German settings; returns what it wrote to
    /// the screen and to the error stream.</summary>
    static (string Ausgabe, string Fehler) Dialog(string Eingabe)
    {
        var Start = new ProcessStartInfo("dotnet", "Konsole.dll")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            WorkingDirectory = AppContext.BaseDirectory
        };
        Start.Environment["LC_ALL"] = "de_DE.UTF-8";
        using (Process p = Process.Start(Start))
        {
            p.StandardInput.Write(Eingabe);
            p.StandardInput.Close();
            var Fehler = p.StandardError.ReadToEndAsync();
            string Ausgabe = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return (Ausgabe, Fehler.Result);
        }
    }

    [Fact]
    public void Dialog_fragt_Name_Alter_Geld_Geschlecht_und_fasst_zusammen()
    {
        var (Ausgabe, Fehler) = Dialog("Anna\n30\n1500,5\nw\n");
        Assert.Contains("Anna, wie alt sind Sie?", Ausgabe);
        Assert.EndsWith("Anna, 30 Jahre, 1500,5 Euro, Frau\n", Ausgabe);
        // Only the wait for a key is left; it cannot read a key from redirected input.
        Assert.Contains("InvalidOperationException", Fehler);
    }

    [Fact]
    public void Falsche_Eingabe_beendet_ohne_Zusammenfassung()
    {
        var (Ausgabe, Fehler) = Dialog("Bernd\ndreißig\n");
        Assert.Contains("FormatException", Fehler);
        Assert.DoesNotContain("Jahre", Ausgabe);
        (Ausgabe, Fehler) = Dialog("Bernd\n40\n2000\nmw\n");
        Assert.Contains("FormatException", Fehler);
        Assert.DoesNotContain("Euro", Ausgabe);
    }

    [Fact]
    public void Grossbuchstabe_gibt_kein_Geschlecht_und_keinen_Zeilenumbruch()
    {
        var (Ausgabe, _) = Dialog("Carl\n50\n99\nM\n");
        Assert.EndsWith("Carl, 50 Jahre, 99 Euro, ", Ausgabe);
    }
}
