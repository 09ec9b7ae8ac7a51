/*
 * Puts a creature's name, type and picture into WinForms controls and clears them again. The
 * controls made by the constructor are placeholders: Init must supply the form's own controls
 * first, or Show and Hide change nothing visible.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Kreatur {
	public class XCreature : Creature {

		protected TextBox Namenschild;
		protected TextBox Typenschild;
		protected PictureBox Leinwand;

		public XCreature(string nn, string tt, string bb) : base(nn, tt, bb) {
			Namenschild = new TextBox();
			Typenschild = new TextBox();
			Leinwand    = new PictureBox();
		}

		public void Init(TextBox NN, TextBox TT, PictureBox LL) {
			Namenschild = NN;
			Typenschild = TT;
			Leinwand    = LL;
		}
		
		public void Show() {
			Namenschild.Text = Name;
			Typenschild.Text = Typ;
			// A failed image load is swallowed, and the previous picture stays shown.
			try {
				Image alt = Leinwand.Image;
				Leinwand.Image = Image.FromFile(Bild);
				// The replaced image is released, so its file is not kept locked.
				if (alt != null) alt.Dispose();
			} 
			catch { /* Some error occurred */ }
		}
		
		public void Hide() {
			Namenschild.Text = "";
			Typenschild.Text = "";
			if (Leinwand.Image != null) Leinwand.Image.Dispose();
			Leinwand.Image = null;
		}
	}

}
