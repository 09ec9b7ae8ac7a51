/*
 * Keeps the view, projection, world and per-object matrices for a scene and pushes them into
 * effects whenever something is drawn. A caller positions an object with AdaptObject, then calls
 * the matching Draw overload. That overload copies the view, the projection and WorldMatrix *
 * ObjectMatrix into the effect before the mesh or its passes render. The Update overloads change
 * this shared state between frames by turning or shifting the view, spinning the world, or
 * rescaling it. ObjectMatrix persists, so each AdaptObject setting applies to every later Draw
 * until it is replaced.
 */
#region Using-Anweisungen
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace XWorld
{
    public class Camera
    {
        protected Matrix viewMatrix, showMatrix, worldMatrix, objectMatrix;
        protected Vector3 Position, Richtung, Diff, Winkel;
        protected float Turn = 0.02f;
        public Matrix ViewMatrix { get { return viewMatrix; } set { viewMatrix = value; } }
        public Matrix ShowMatrix { get { return showMatrix; } set { showMatrix = value; } }
        public Matrix WorldMatrix { get { return worldMatrix; } set { worldMatrix = value; } }
        public Matrix ObjectMatrix { get { return objectMatrix; } set { objectMatrix = value; } }

        public Camera(Vector3 PP)
        {
            Position = PP;
            Richtung = Vector3.Forward;
            Diff = new Vector3(0.2f, 0.2f, 0.5f);
            Winkel = new Vector3(0.02f, 0.02f, 0.02f);
            // CreateLookAt takes Richtung as a target point, not a direction, so the camera aims
            // from Position toward the point (0, 0, -1).
            ViewMatrix = Matrix.CreateLookAt(Position, Richtung, Vector3.Up);
            // The view volume is 1.2 by 0.9 at a near plane of distance 1, a 4:3 shape, and
            // anything beyond 100000 is clipped.
            ShowMatrix = Matrix.CreatePerspective(1.2f, 0.9f, 1f, 100000f);
            WorldMatrix = Matrix.CreateWorld(Vector3.Zero, Vector3.Forward, Vector3.Up);
            ObjectMatrix = Matrix.Identity;
        }

        public Camera(Vector3 PP, Vector3 RR, Vector3 Speed)
        {
            Position = PP;
            Richtung = RR;
            Diff = Speed;
            // Turn steps scale with the move speed: a Speed of (1, 1, 1) gives 0.02 radians per
            // step.
            Winkel = Diff * 0.02f;
            ViewMatrix = Matrix.CreateLookAt(Position, Richtung, Vector3.Up);
            ShowMatrix = Matrix.CreatePerspective(1.2f, 0.9f, 1f, 100000f);
            WorldMatrix = Matrix.CreateWorld(Vector3.Zero, Vector3.Forward, Vector3.Up);
            ObjectMatrix = Matrix.Identity;
        }

        /// <summary>
        /// Each call turns by Turn radians about Y; true turns the view and false spins the world,
        /// and both add up over calls because the matrices are multiplied in place.
        /// </summary>
        public void Update(bool Modus)
        {
            if (Modus) ViewMatrix *= Matrix.CreateRotationY(Turn);
            else WorldMatrix *= Matrix.CreateRotationY(Turn);
        }

        /// <summary>
        /// Nr 1 to 8 each select one move or turn step; any other value leaves Move and Rot at
        /// zero, so the view is multiplied by identity and stays unchanged.
        /// </summary>
        public void Update(int Nr)
        {
            Vector3 Move = Vector3.Zero;
            Vector3 Rot = Vector3.Zero;
            if (Nr == 1) Move.X = Diff.X;
            if (Nr == 2) Move.X = -Diff.X;
            if (Nr == 3) Move.Z = Diff.Z;
            if (Nr == 4) Move.Z = -Diff.Z;
            if (Nr == 5) Move.Y = -Diff.Y;
            if (Nr == 6) Move.Y = Diff.Y;
            if (Nr == 7) Rot.Y = -Winkel.Y;
            if (Nr == 8) Rot.Y = Winkel.Y;
            // The rotation and translation are applied after the existing view matrix, so each
            // step acts in camera space; for example, Nr 3 with the default Diff gives Move (0, 0,
            // 0.5).
            ViewMatrix = ViewMatrix * Matrix.CreateRotationY(Rot.Y) * Matrix.CreateTranslation(Move);
            Position += Move;
            Richtung += Rot;
        }

        /// <summary>
        /// Nr 1 to 3 stretch X, Y or Z by Faktor and Nr 4 to 6 shrink it; the scaling compounds
        /// into WorldMatrix, so Nr 1 followed by Nr 4 with the same Faktor restores the original
        /// size.
        /// </summary>
        public void Update(int Nr, float Faktor)
        {
            Vector3 Skalieren = Vector3.One;
            if (Nr == 1) Skalieren.X *= Faktor;
            if (Nr == 2) Skalieren.Y *= Faktor;
            if (Nr == 3) Skalieren.Z *= Faktor;
            if (Nr == 4) Skalieren.X /= Faktor;
            if (Nr == 5) Skalieren.Y /= Faktor;
            if (Nr == 6) Skalieren.Z /= Faktor;
            WorldMatrix *= Matrix.CreateScale(Skalieren);
        }

        public void Draw(Model Modell)
        {
            foreach (ModelMesh MM in Modell.Meshes)
            {
                // The foreach casts every mesh effect to BasicEffect, so a model that uses another
                // effect type throws.
                foreach (BasicEffect Effekt in MM.Effects)
                {
                    SetMatrices(Effekt);
                }
                MM.Draw();
            }
        }

        public void Draw(QBox Quader)
        {
            // SetMatrices runs before the first pass is applied.
            SetMatrices(Quader.Effekt);
            foreach (EffectPass Pass in Quader.Effekt.CurrentTechnique.Passes)
            {
                Pass.Apply();
                Quader.Draw();
            }
        }

        public void Draw(Plain Flaeche)
        {
            SetMatrices(Flaeche.Effekt);
            foreach (EffectPass Pass in Flaeche.Effekt.CurrentTechnique.Passes)
            {
                Pass.Apply();
                Flaeche.Draw();
            }
        }

        public void Draw(Landscape Flaeche)
        {
            SetMatrices(Flaeche.XEffekt);
            foreach (EffectPass Pass in Flaeche.XEffekt.CurrentTechnique.Passes)
            {
                Pass.Apply();
                Flaeche.Draw();
            }
        }

        public void Draw(SkyBox Himmel)
        {
            foreach (ModelMesh MM in Himmel.Quader.Meshes)
            {
                foreach (BasicEffect Effekt in MM.Effects)
                {
                    SetMatrices(Effekt);
                    // The sky texture is set on every draw and replaces any texture the model's
                    // effects carried.
                    Effekt.TextureEnabled = true;
                    Effekt.Texture = Himmel.Textur;
                }
                MM.Draw();
            }
        }

        protected void SetMatrices(BasicEffect Effekt)
        {
            Effekt.View = ViewMatrix;
            Effekt.Projection = ShowMatrix;
            // The object transform comes first, so it is applied before the scene-wide world
            // transform.
            Effekt.World = WorldMatrix * ObjectMatrix;
        }

        /// <summary>
        /// Used for custom effects, which must declare parameters named View, Projection and World.
        /// </summary>
        protected void SetMatrices(Effect Effekt)
        {
            Effekt.Parameters["View"].SetValue(ViewMatrix);
            Effekt.Parameters["Projection"].SetValue(ShowMatrix);
            Effekt.Parameters["World"].SetValue(WorldMatrix * ObjectMatrix);
        }

        public void AdaptObject()
        {
            ObjectMatrix = Matrix.Identity;
        }

        public void AdaptObject(Vector3 Pos)
        {
            ObjectMatrix = Matrix.CreateTranslation(Pos);
        }

        public void AdaptObject(Vector3 Pos, float Dreh, float Faktor)
        {
            // The scale comes after the translation, so it scales Pos as well: Pos (10, 0, 0) with
            // Faktor 2 places the object at (20, 0, 0).
            ObjectMatrix = Matrix.CreateRotationY(Dreh) * Matrix.CreateTranslation(Pos) * Matrix.CreateScale(Faktor);
        }

        public void AdaptObject(Vector3 Pos, Vector3 Rot, Vector3 Faktor)
        {
            // Yaw, pitch and roll come from the Y, X and Z components of Rot, and Faktor again
            // scales the translation too.
            ObjectMatrix = Matrix.CreateFromYawPitchRoll(Rot.Y, Rot.X, Rot.Z) * Matrix.CreateTranslation(Pos) * Matrix.CreateScale(Faktor);
        }

        // Liefert die Informationen über einen Punkt im 3D-Raum.
        public Vector3 GetPosition()
        {
            return Position;
        }

        public Vector3 GetDirection()
        {
            return Richtung;
        }
    }
}
