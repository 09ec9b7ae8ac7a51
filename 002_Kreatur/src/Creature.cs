/*
 * Keeps a name, type and picture path for subclasses to use.
 */
namespace Kreatur {
	public class Creature {

		protected string Name;
		protected string Typ;
		protected string Bild;

		public Creature(string nn, string tt, string bb) {
			Name = nn;
			Typ  = tt;
			Bild = bb;
		}
	}

}
