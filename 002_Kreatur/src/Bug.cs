using System;
 
namespace Kreatur
{
    /// <summary>
    /// Klasse Bug: repräsentiert als Objekt Wanzen mit eigenem Zusatztext
    /// </summary>
    public class Bug : Insect
    {
        #region Attributes/Properties
        /// <summary>zusaetzlicher Wanzentext als Attribut</summary>
        protected string Zusatztext;
        /// <summary>zusaetzlicher Wanzentext als Textbox</summary>
        protected System.Windows.Forms.TextBox Zusatzschild;
        #endregion Attributes/Properties
            
        #region Constructor
        /// <summary>Construktor für Objekte der Klasse Bug</summary>
        /// <param name="nn">Attribut Name als String</param>
        /// <param name="bb">Attribut Beginn als String</param>
        /// <param name="zz">Attribut Zusatztext als String</param>
        public Bug(string nn, string bb, string zz)
            : base(nn, bb)  //Generierung Superklassenobjekt fuer Attributzuweisung
        {
            // Kept separately from Ant's field of the same name; each subclass owns its own extra
            // text.
            Zusatztext = zz;
            // Default box lets Show run without Init, writing to a box that is not on any form.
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
        {//zusaetzliche Klassenbesonderheit: eigener Wanzentext
            // Delegates name, type and picture binding to Insect's Init before adding the Bug-only
            // box.
            Init(NN, TT, LL);
            // After this, Show targets ZZ; calling Init again rebinds to new boxes.
            Zusatzschild = ZZ;
        }

        /// <summary>Abändern des Attributswertes für den Typ als String</summary>
        /// <returns>Typ der Kreatur als verbale Angabe f. Wanze</returns>
        public override string Typ()
        {
            // Fixed label for every Bug regardless of constructor arguments.
            return "Wanze";
        }

        /// <summary>Sichtbarmachen durch Zuweisung des Objektwertes zu den Textboxen</summary>
        public void Show()
        {//zusaetzliche Klassenbesonderheit: Zugriff auf Wanzentext
            // Not virtual: this Show hides the base one, so it runs only through a Bug-typed
            // reference.
            base.Show();
            Zusatzschild.Text = Zusatztext;
        }
        #endregion methodsInitShow
        #endregion Methods
    }//class
}//namespace
