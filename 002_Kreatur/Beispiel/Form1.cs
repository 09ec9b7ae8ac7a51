/*
 * Builds a 360×200 window with three text boxes, a picture box and five buttons, and makes a
 * dragon, an ant and a bug whose pictures are looked up beside the executable. Each creature is
 * handed the controls it writes into through Init in the constructor, before any button can be
 * clicked. The buttons share those controls: whichever creature was shown last owns their contents
 * until another one writes over them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Kreatur {
	/// <summary>
	/// Short example: a form that hands its controls to the creature classes. The pictures are
	/// blank placeholders beside the program.
	/// </summary>
	public class Form1 : Form {

		TextBox Namenschild  = new TextBox();
		TextBox Typenschild  = new TextBox();
		TextBox Zusatzschild = new TextBox();
		PictureBox Leinwand  = new PictureBox();
		ZCreature Drache;
		Ant Ameise;
		Bug Wanze;

		public Form1() {
			Text = "Kreatur";
			ClientSize = new Size(360, 200);
			Namenschild.SetBounds(10, 10, 200, 20);
			Typenschild.SetBounds(10, 40, 200, 20);
			Zusatzschild.SetBounds(10, 70, 200, 20);
			Leinwand.SetBounds(230, 10, 100, 100);
			Leinwand.SizeMode = PictureBoxSizeMode.StretchImage;
			Controls.AddRange(new Control[] { Namenschild, Typenschild, Zusatzschild, Leinwand });

			Drache = new ZCreature("Fauchi", "Drache", Bild("drache1.jpg"));
			Ameise = new Ant("Anton", Bild("ameise.jpg"), "krabbelt durchs Gras");
			Wanze  = new Bug("Wanda", Bild("wanze.jpg"), "sitzt am Fenster");
			Drache.Init(Namenschild, Typenschild, Leinwand);
			Ameise.Init(Namenschild, Typenschild, Zusatzschild, Leinwand);
			Wanze.Init(Namenschild, Typenschild, Zusatzschild, Leinwand);

			Knopf("Ameise", 0, delegate { Ameise.Show(); });
			Knopf("Wanze", 1, delegate { Wanze.Show(); });
			// The dragon was never handed Zusatzschild in Init, so it is cleared here; otherwise
			// the last ant or bug text would stay beside the dragon.
			Knopf("Drache", 2, delegate { Zusatzschild.Clear(); Drache.Show(); });
			Knopf("Animieren", 3, delegate { Drache.Animate(); });
			Knopf("Verbergen", 4, delegate { Zusatzschild.Clear(); Drache.Hide(); });
		}

		static string Bild(string Datei) {
			// Resolving against Application.StartupPath finds the pictures next to the executable
			// whatever the working directory is.
			return Path.Combine(Application.StartupPath, Datei);
		}

		void Knopf(string Text, int Nr, EventHandler Klick) {
			Button b = new Button();
			b.Text = Text;
			// Buttons are 66 wide on a 68-pixel step, so Nr 4 spans x 282 to 348 and stays inside
			// the 360-wide client area.
			b.SetBounds(10 + 68 * Nr, 160, 66, 28);
			b.Click += Klick;
			Controls.Add(b);
		}

		/// <summary>
		/// Windows Forms needs its UI thread in a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new Form1());
		}
	}

}
