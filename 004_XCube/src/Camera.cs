/*
 * Holds the view, projection and world matrices used to draw one object, and changes them in small
 * steps. The constructors build a view looking from the given point at the given target, a
 * perspective projection and a world matrix at the origin. The Update overloads multiply further
 * rotation, translation or scale onto the existing matrices, so each change builds on the last.
 * Draw copies the three matrices into the effects of a model or a QBox before drawing it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XCube
{
    class Camera
    {
        protected Matrix ShowMatrix,ViewMatrix,WorldMatrix;
        protected Vector3 Position,Richtung,Drehung,Diff,Winkel;
        protected float Turn = 0.02f;

        public Camera(Vector3 PP)
        {
            Position = PP;
            Richtung = Vector3.Zero;
            Drehung = Vector3.Zero;
            Diff = new Vector3(0.2f, 0.2f, 0.5f);
            Winkel = new Vector3(0.05f, 0.05f, 0.05f);
            ViewMatrix = Matrix.CreateLookAt(Position, Richtung, Vector3.Up);
            // The projection has a near-plane width of 1.2 and height of 0.9 (a 4:3 shape), a near
            // distance of 1 and a far distance of 100.
            ShowMatrix = Matrix.CreatePerspective(1.2f, 0.9f, 1f, 100.0f);
            WorldMatrix = Matrix.CreateWorld(Vector3.Zero, Vector3.Forward,
                Vector3.Up);
        }
        public Camera(Vector3 PP, Vector3 RR, Vector3 DD, Vector3 Speed)
        {
            Position = PP;
            Richtung = RR;
            Drehung = DD;
            Diff = Speed;
            Winkel = new Vector3(0.05f, 0.05f, 0.05f);
            ViewMatrix = Matrix.CreateLookAt(Position, Richtung, Vector3.Up);
            ShowMatrix = Matrix.CreatePerspective(1.2f, 0.9f, 1f, 100.0f);
            WorldMatrix = Matrix.CreateWorld(Vector3.Zero, Vector3.Forward,
                Vector3.Up);
        }
        public void Update()
        {
            WorldMatrix =WorldMatrix* Matrix.CreateRotationY(Turn);
        }
        /// <summary>
        /// Nr picks one of eight steps: 1–6 move by Diff along X, Z or Y, and 7 and 8 turn by
        /// Winkel.Y radians about Y. Any other value leaves the view unchanged. The step is applied
        /// after the current view, so it acts in view space. For example, Nr 1 with the default
        /// Diff adds a translation of 0.2 along X.
        /// </summary>
        public void Update(int Nr)
        {
            Position = Vector3.Zero;
            Drehung = Vector3.Zero;
            if (Nr == 1) Position.X = Diff.X;
            if (Nr == 2) Position.Z = Diff.Z;
            if (Nr == 3) Position.X = -Diff.X;
            if (Nr == 4) Position.Z = -Diff.Z;
            if (Nr == 5) Position.Y = -Diff.Y;
            if (Nr == 6) Position.Y = Diff.Y;
            if (Nr == 7) Drehung.Y = Winkel.Y;
            if (Nr == 8) Drehung.Y = -Winkel.Y;
            ViewMatrix = ViewMatrix * Matrix.CreateRotationY(Drehung.Y)*
                Matrix.CreateTranslation(Position);
        }
        /// <summary>
        /// Scales the world along one axis, multiplying for Nr 1–3 and dividing for 4–6. For
        /// example, Nr 1 with Faktor 2 gives d = (2,1,1), which doubles X. Repeated calls compound.
        /// </summary>
        public void Update(int Nr,float Faktor)
        {
            Vector3 d=Vector3.One;
            if (Nr == 1) d.X = d.X * Faktor;
            if (Nr == 2) d.Y = d.Y * Faktor;
            if (Nr == 3) d.Z = d.Z * Faktor;
            if (Nr == 4) d.X = d.X / Faktor;
            if (Nr == 5) d.Y = d.Y / Faktor;
            if (Nr == 6) d.Z = d.Z / Faktor;
            WorldMatrix = WorldMatrix * Matrix.CreateScale(d);
        }
        public void Draw(Model Modell)
        {
           foreach (ModelMesh mesh in Modell.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.View = ViewMatrix;
                    effect.Projection = ShowMatrix;
                    effect.World = WorldMatrix;
                }
                mesh.Draw();
            }

        }
        public void Draw(QBox Quader)
        {
            // The matrices are set before any pass is applied, so every pass draws with them.
            Quader.Effekt.View = ViewMatrix;
            Quader.Effekt.Projection = ShowMatrix;
            Quader.Effekt.World = WorldMatrix;
            foreach (EffectPass pass in Quader.Effekt.CurrentTechnique.Passes)
            {
                pass.Apply();
                Quader.Draw();
            }
        }
     }
}
