/*
 * Builds a grid of tiles, either all of one type or read from a text file, and splits the drawing
 * area evenly into equal tiles. Each tile is drawn with the texture its type indexes, and the
 * order of SetTexture calls decides which texture each type number gets. The grid must be filled
 * before Draw or any row and column lookup. Kachelfeld is public and indexed [row][column], so
 * other code reads and changes tile flags in place.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XSpider
{
  public class Tilemap : Scrollground
   {
     public List<List<Tile>> Kachelfeld;
     protected List<Texture2D> Texturfeld;
     protected int Spalten;
     protected int Zeilen;
     protected Point Abmessung;
     
     public Tilemap(int bb, int hh, int ss, int zz) : base (bb, hh)
       {
           Kachelfeld = new List<List<Tile>>();
           Texturfeld = new List<Texture2D>();
           Spalten = ss;
           Zeilen = zz;
           // Integer division drops the remainder: an 810-wide area over 8 columns gives 101-pixel
           // tiles, leaving 2 pixels unused.
           Abmessung.X = Flaeche.Width / Spalten;
           Abmessung.Y = Flaeche.Height / Zeilen;
       }

     public void Draw(SpriteBatch spriteBatch)
       {
           for (int y = 0; y < Zeilen; y++)
           {
               for (int x = 0; x < Spalten; x++)
               {
                   int Art = Kachelfeld[y][x].Kacheltyp;
                   // Negative types are skipped, leaving that tile undrawn. Tiles are placed from
                   // (0,0), not from the area's own corner.
                   if (Art >= 0) spriteBatch.Draw(Texturfeld[Art], GetTileRect(x, y), Color.White);
               }
           }
       }

       public void SetTexture(Texture2D TT)
       {
           Texturfeld.Add(TT);
       }

       public void SetLimits(float Faktor)
       {
           base.SetLimits(Faktor);
           Abmessung.X = Flaeche.Width / Spalten;
           Abmessung.Y = Flaeche.Height / Zeilen;
       }

       public void SetTiles(int Nr)
       {
           // Appends rows after any already in the grid.
           for (int y = 0; y < Zeilen; y++)
           {
               List<Tile> Volumen = new List<Tile>();
               for (int x = 0; x < Spalten; x++)
               {
                   Tile Kachel = new Tile(Nr, false, false);
                   Volumen.Add(Kachel);
               }           
               Kachelfeld.Add(Volumen);
           }
       }

       /// <summary>
       /// Expects a column count line, then a row count line, then three sections: tile types,
       /// blocked flags and filled flags. Each section starts with one heading line, followed by
       /// one text line per row.
       /// </summary>
       public void LoadTiles(string Name)
       {
           // The reader is closed also when a line fails to parse.
           using System.IO.StreamReader XReader = new System.IO.StreamReader(Name);
           // These counts replace the ones passed to the constructor, so the tile size is
           // recomputed from them.
           Spalten = Convert.ToInt32(XReader.ReadLine());
           Zeilen = Convert.ToInt32(XReader.ReadLine());
           Abmessung.X = Flaeche.Width / Spalten;
           Abmessung.Y = Flaeche.Height / Zeilen;
           XReader.ReadLine();                                                  // Kachelfeld
           for (int y = 0; y < Zeilen; y++)
           {
               List<Tile> Volumen = new List<Tile>();
               string ZL = XReader.ReadLine();
               for (int x = 0; x < Spalten; x++)
               {
                   Tile Kachel = new Tile(); 
                   // Each value is two characters at offset 3·x, so values are separated by one
                   // character; in "00 01 02", x = 2 reads "02". A line that is too short throws
                   // ArgumentOutOfRangeException, and a non-number throws FormatException.
                   Kachel.Kacheltyp = Convert.ToInt32(ZL.Substring(3 * x, 2));
                   Volumen.Add(Kachel);
               }
               Kachelfeld.Add(Volumen);
           }
           XReader.ReadLine();
           for (int y = 0; y < Zeilen; y++)
           {
               string ZL = XReader.ReadLine();             
               for (int x = 0; x < Spalten; x++) 
               {
                   // Only the value 1 sets the flag; any other number clears it.
                   if (Convert.ToInt32(ZL.Substring(3 * x, 2)) == 1) Kachelfeld[y][x].IsBlocked = true;
                  else Kachelfeld[y][x].IsBlocked = false;
               }
           }
           XReader.ReadLine();
           for (int y = 0; y < Zeilen; y++)
           {
               string ZL = XReader.ReadLine();
               for (int x = 0; x < Spalten; x++)
               {
                   if (Convert.ToInt32(ZL.Substring(3 * x, 2)) == 1) Kachelfeld[y][x].IsFilled = true;
                   else Kachelfeld[y][x].IsFilled = false;
               }
           }
           XReader.Close();
       }

       /// <summary>
       /// With 100×80 tiles, for example, (2, 1) gives (200, 80, 100, 80).
       /// </summary>
       public Rectangle GetTileRect(int x, int y) { return new Rectangle(x * Abmessung.X, y * Abmessung.Y, Abmessung.X, Abmessung.Y); }
   }
}
