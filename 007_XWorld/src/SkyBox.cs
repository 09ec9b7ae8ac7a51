/*
 * Holds the sky box model and its texture. SetAllData stores both, and nothing here draws them;
 * other code reads Quader and Textur.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XWorld
{
   public class SkyBox
    {
        protected Model quader;
        protected Texture2D textur;

        public Model Quader
        { get { return quader; } }

        public Texture2D Textur
        { get { return textur; } set { textur = value; } }
        public SkyBox()
        {
        }
        public void SetAllData(Model QQ, Texture2D TT)
        {
            quader = QQ;
            textur = TT;
        }
    }
}
