/*
 * Keeps a rectangular obstacle sprite whose position, size and rotation can be set, read or
 * shifted by scrolling, and draws it with a SpriteBatch. Rotation is stored in half-turns and
 * converted to radians in SetAngle and Draw; a texture must be set before Draw.
 */
using System;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

namespace XSpider {
	public class Obstacle {

		protected Rectangle Flaeche;
		protected Texture2D Textur;
		protected Viewport Spielfeld;

		protected Vector2 Dpunkt;
		/// <summary>
		/// Measured in multiples of pi radians, so 0.5 means a quarter turn (about 1.571 radians).
		/// </summary>
		protected float Richtung;
		protected float Winkel; 
		protected float Faktor;

		public Obstacle () {
			Flaeche = new Rectangle (0, 0, 50, 50);
			Richtung = 0.0f;
			Faktor = 1.0f;
		}

		public Obstacle (int xx, int yy, int bb, int hh, float ff) {
			Flaeche = new Rectangle (xx, yy, bb, hh);
			Richtung = 0.0f;
			Faktor = ff;
		}

		public void Draw (SpriteBatch spriteBatch) {
			Winkel = (float)(Richtung * Math.PI);
			// Integer division: a 50x50 area gives the pivot (37, 37), around which the sprite is
			// rotated and placed.
			Dpunkt = new Vector2 (3 * Flaeche.Width / 4, 3 * Flaeche.Height / 4);
			spriteBatch.Draw (Textur, new Vector2 (Flaeche.X, Flaeche.Y), null, Color.White, Winkel, Dpunkt, Faktor, SpriteEffects.None, 0);
		}

		public void SetTexture (Texture2D TT) {
			Textur = TT;
		}

		public void SetViewport (Viewport VV) {
			Spielfeld = VV;
		}

		public void SetPosition (int xx, int yy) {
			Flaeche.X = xx;
			Flaeche.Y = yy;
		}

		public void SetSize (int xx, int yy) {
			Flaeche.Width = xx;
			Flaeche.Height = yy;
		}

		public void SetAngle (float Richtung) {
			this.Richtung = Richtung;
			Winkel = (float)(this.Richtung * Math.PI);
		}

		public Vector2 GetPosition () {
			return new Vector2 (Flaeche.X, Flaeche.Y);
		}

		public Vector2 GetSize () {
			return new Vector2 (Flaeche.Width, Flaeche.Height);
		}

		public Rectangle GetArea () {
			return Flaeche;
		}

		public float GetAngle () {
			// Radians, refreshed only by SetAngle or Draw.
			return Winkel;
		}

		/// <summary>
		/// Adds sDiff to X or Y only; always returns true.
		/// </summary>
		public bool Scroll (int sDiff, bool Horizontal) {
			if (Horizontal) 
				Flaeche.X += sDiff;
			else
				Flaeche.Y += sDiff; 
			
			return true;
		}
	}
}
