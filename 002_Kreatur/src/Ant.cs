using System;
 
namespace Kreatur
{
    /// <summary>
    /// Klasse Ant: repräsentiert als Objekt Ameisen mit eigenem Zusatztext
    /// </summary>
    public class Ant : Insect
    {
        #region Attributes/Properties
        /// <summary>zusaetzlicher Ameisentext als Attribut</summary>
        protected string Zusatztext;
        /// <summary>zusaetzlicher Ameisentext als Textbox</summary>
        protected System.Windows.Forms.TextBox Zusatzschild;
        #endregion Attributes/Properties
            
        #region Constructor
        /// <summary>Construktor für Objekte der Klasse Ant</summary>
        /// <param name="nn">Attribut Name als String</param>
        /// <param name="bb">Attribut Beginn als String</param>
        /// <param name="zz">Attribut Zusatztext als String</param>
        public Ant(string nn, string bb, string zz)
            : base(nn, bb)  //Generierung Superklassenobjekt fuer Attributzuweisung
        {
            // The extra text is stored only here; it reaches the screen when Show is called, not
            // at construction.
            Zusatztext = zz;
            // A placeholder text box so Show works before Init; its text is never displayed until
            // Init swaps in a form's box.
            Zusatzschild = new System.Windows.Forms.TextBox();
        }
        #endregion Constructor
        

        #region Methods
        #region methodsInitShow
        /// <summary>Ersetzung String durch Textboxen</summary>
        /// <param name="NN">Name als Textbox</param>
        /// <param name="TT">Typ als Textbox</param>
        /// <param name="ZZ">Zusatztext als Textbox</param>
        /// <param name="LL">Links als PictureBox</param>
        public void Init(System.Windows.Forms.TextBox NN, System.Windows.Forms.TextBox TT, System.Windows.Forms.TextBox ZZ, System.Windows.Forms.PictureBox LL)
        {//zusaetzliche Klassenbesonderheit: eigener Ameisentext
            // The three-argument Init is inherited from Insect and binds name, type and picture;
            // this overload only adds the extra text box.
            Init(NN, TT, LL);
            // Replaces the placeholder box, so later Show calls write into the form's text box
            // passed as ZZ.
            Zusatzschild = ZZ;
        }

        /// <summary>Abändern des Attributswertes für den Typ als String</summary>
        /// <returns>Typ der Kreatur als verbale Angabe f. Ameise</returns>
        public override string Typ()
        {
            // Overrides the base type label; Insect.Show writes Typ() into the type box, so an Ant
            // shows this word there.
            return "Ameise";
        }

        /// <summary>Sichtbarmachen durch Zuweisung des Objektwertes zu den Textboxen</summary>
        public void Show()
        {//zusaetzliche Klassenbesonderheit: Zugriff auf Ameisentext
            // Base fields are written first, then the extra text, so all boxes reflect the same
            // object.
            base.Show();
            Zusatzschild.Text = Zusatztext;
        }
        #endregion methodsInitShow
        #endregion Methods
    }//class
}//namespace
