/*
 * Animates the picture with twenty random frames 50 ms apart, then ends on frame 1. Frame paths
 * drop the last five characters of Bild, so "hund1.jpg" becomes "hund" plus a digit from 1 to 3
 * and ".jpg".
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace Kreatur {

	public class ZCreature : XCreature {

		public ZCreature(string nn, string tt, string bb) : base(nn, tt, bb) {
		}

		public void Animate() {
			string x = Bild.Substring(0, Bild.Length - 5);
			Random zufall = new Random();
			try {
				int n;
				Image alt;
				for (int i = 1; i <= 20; i++) {
					n = zufall.Next(3) + 1;
					Bild = x + Convert.ToString(n) + ".jpg";
					// Each replaced frame is released, so its file is not kept locked.
					alt = Leinwand.Image;
					Leinwand.Image = Image.FromFile(Bild);
					if (alt != null) alt.Dispose();
					// Repaints now, because Sleep blocks the UI thread.
					Leinwand.Refresh();
					Thread.Sleep(50);
				}
				Bild = x + "1.jpg";
				alt = Leinwand.Image;
				Leinwand.Image = Image.FromFile(Bild);
				if (alt != null) alt.Dispose();
			} 
			catch { /* Some error occurred */ }
		}
	}

}
