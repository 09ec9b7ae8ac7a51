using System;

namespace Konsole {
    class Program {
        /// <summary>
        /// Every conversion below throws on bad input, ending the program without a summary.
        /// ToInt32 and ToSingle throw on empty or non-numeric text, and ToInt32 also throws outside
        /// the int range. ToSingle reads with the current culture, so under German settings
        /// "1500,5" is 1500.5. ToChar throws unless exactly one character was typed.
        /// </summary>
        static void Main(string[] args) {
            // mit der Ausgabe fordern wir den Nutzer zur Eingabe des Namens auf
            // danach verlassen wir Write mit Writeline ("Wert" + NewLine)
            Console.WriteLine("Wie ist Ihr Name? ");
            // mit Console.readline können wir Benutzereingabe einlesen
            // und in einer Variablen verarbeiten. (string = Zeichenkette)
            string Name = Console.ReadLine();
            // Wir fordern die Eingabe des Alters an, indem wir uns auf den Namen beziehen
            Console.WriteLine("{0}, wie alt sind Sie?", Name);
            // Convert.Toint32 konvertiert die Eingabe in eine ganze Zahl
            // (uses CultureInfo.)
            int Alter = Convert.ToInt32(Console.ReadLine());
            // in dieser und der folgenden Zeile fordern wir die Einagben der Kriterium, mit
            // dem Einbezug der erwähnten Eingaben
            Console.WriteLine("Und was verdienen Sie, {0}?", Name);
            // Convert.ToSingle konvertiert die Eingabe in eine Fließkommazahl
            // wird dann verspeichert
            float Geld = Convert.ToSingle(Console.ReadLine());
            // auch hier die Anforderungen und Schreibender Eingabe Aufforderung mit Benützung/Rückgabe
            // der Eingaben
            Console.WriteLine("{0}, sind Sie Mann oder Frau (m/w)?", Name);
            // Convert.Tochar konvertiert die Eingabe in ein einzelnes Zeichen (bspw m)
            // dann verspeichert
            char Gender = Convert.ToChar(Console.ReadLine());
            // Mit Write geben wir abschließend alle Eingaben durch Wieder aneinanderprogrammierung aus
            // formatiert
            Console.Write("{0}, {1} Jahre, {2} Euro, ", Name, Alter, Geld);
            // Wir fragen ab welches Gender bzw. welchen Buchstaben die Person eingegeben hat um dann
            // abschließend Mann oder Frau in die Konsole zu schreiben als
            // Ausgabe an den Benutzer
            if (Gender == 'm') Console.WriteLine("Mann"); // Das ist eine If-Anweisung
            // Both checks are case-sensitive. For "M", "W" or any other letter neither matches, so
            // the summary line gets no gender and no newline.
            if (Gender == 'w') Console.WriteLine("Frau"); // Das ist ebenfalls eine IF-Anweisung
            // Waits for a key so the window stays open until the summary has been read.
            Console.ReadKey();
        }
    }
}
