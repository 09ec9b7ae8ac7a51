namespace Kreatur {
	public class Insect : XCreature {

		public Insect(string nn, string bb) : base(nn, "Insekt", bb) {
		}

		public new virtual string Typ() {
			return base.Typ;
		}

		/// <summary>
		/// Shows the type word from Typ() in the type box, so each insect names its own kind.
		/// </summary>
		public new void Show() {
			base.Show();
			Typenschild.Text = Typ();
		}
	}

}
