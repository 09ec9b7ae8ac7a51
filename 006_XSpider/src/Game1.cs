/*
 * Runs a 30-second tile game. The spider is steered tile by tile with the gamepad D-pad, and
 * stepping onto the tile that holds the fly scores 100 points and respawns the fly on another free
 * tile. Update turns input into spider moves, each followed by a tile check. Draw keeps the clock,
 * ends the round when time runs out and fades a game-over text; A restarts once that fade has
 * finished. The tile map's Kachelfeld flags are state shared by the tile check and the fly
 * placement.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XSpider
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        Tilemap Hgrund1;
        ASpider Spinne1;
        Creature Fliege1;

        SpriteFont Schrift;
        string Spielzeit;

        /// <summary>
        /// Round length in seconds; XZeit is the game-time second the current round counts from.
        /// </summary>
        const int ZMax = 30;
        int XZeit;

        bool IsCatched = false;

        System.Random Zufall = new System.Random();

        bool GameOver = false;
        /// <summary>
        /// Counts down by one per Draw; halved, it gives the game-over text's alpha, from 255 down
        /// to 0.
        /// </summary>
        int Alfa = 510;

        int Punkte = 0;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            Hgrund1 = new Tilemap(Window.ClientBounds.Width, Window.ClientBounds.Height, 8, 6);
            Spinne1 = new ASpider(0, 0, 100, 100);
            Fliege1 = new Creature(0, 0, 100, 100);
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Added in this order so tile type 0 draws Tile0 and type 1 draws Tile1.
            Hgrund1.SetTexture(Content.Load<Texture2D>("Tile0"));
            Hgrund1.SetTexture(Content.Load<Texture2D>("Tile1"));
            Hgrund1.SetViewport(GraphicsDevice.Viewport);
            Hgrund1.SetLimits(1f);
            Hgrund1.LoadTiles("Tiles1.txt");
            Spinne1.SetTexture(Content.Load<Texture2D>("ASpinneX"));
            Spinne1.SetAnimation(4, 1, 150, 150, 5f);
            Spinne1.SetViewport(GraphicsDevice.Viewport);
            Spinne1.SetLimits(true);
            Spinne1.SetPosition(50, 50);
            Spinne1.SetSpeed(10f, 10f);
            Fliege1.SetTexture(Content.Load<Texture2D>("FliegeX"));
            // Must follow LoadTiles, since it reads the blocked flags and the tile size.
            SetObstacle(Fliege1);
            Schrift = Content.Load<SpriteFont>("SpriteFont1");
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // Each pressed direction moves the spider one step and checks the tile it reaches.
            // Directions are tested independently, so holding two of them runs two moves in one
            // frame.
            GamePadState GPad = GamePad.GetState(PlayerIndex.One);
              // Game Control
            if (GPad.DPad.Left == ButtonState.Pressed)     { Spinne1.Update(1, 0.1f, true); TileControl(1); }
            if (GPad.DPad.Right == ButtonState.Pressed)    { Spinne1.Update(2, 0.1f, true); TileControl(2); }
            if (GPad.DPad.Up == ButtonState.Pressed)       { Spinne1.Update(3, 0.1f, true); TileControl(3); }
            if (GPad.DPad.Down == ButtonState.Pressed)     { Spinne1.Update(4, 0.1f, true); TileControl(4); }
                          // Game Over
            if (GPad.Buttons.A == ButtonState.Pressed) { if(GameOver && Alfa == 0) NewGame(true); }
            if (GPad.Buttons.B == ButtonState.Pressed) Exit();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Chocolate);
            // XZeit is rewritten to the current second on every frame while the game is over, so
            // after NewGame the next round counts from about zero.
            int hSeconds = (int)gameTime.TotalGameTime.TotalSeconds;
            if (hSeconds - XZeit <= ZMax && !GameOver)
                Spielzeit = "     Spielzeit: " + Convert.ToString(hSeconds - XZeit) + " Sek.";
            else
            { GameOver = true; XZeit = (int)gameTime.TotalGameTime.TotalSeconds; }
            Window.Title = "Spinning  -   Punkte:  " + Convert.ToString(Punkte) + Spielzeit;
            spriteBatch.Begin();

            Hgrund1.Draw(spriteBatch);
            Spinne1.Draw(spriteBatch);
               // Game Control
            if (GameOver)
            {
                // The fade lasts 510 frames, and the restart prompt, like the A button, only works
                // once it reaches 0.
                if (Alfa > 0) Alfa--;
                spriteBatch.DrawString(Schrift, "GAME OVER", new Vector2(220f, 210f), new Color(0, 0, 0, Alfa / 2));
                if (Alfa == 0) spriteBatch.DrawString(Schrift, "Taste A = Neu", new Vector2(210f, 210f), Color.LimeGreen);
            }
            else { if (!IsCatched) Fliege1.Draw(spriteBatch); }
            spriteBatch.End();
            base.Draw(gameTime);
        }

        protected void TileControl(int Nr)
        {
            Point Abmessung = new Point(Hgrund1.GetTileRect(0, 0).Width, Hgrund1.GetTileRect(0, 0).Height);
            // Maps the position to a grid cell. For example, tile size 100×80 and position
            // (250,130) give column 2, row 1.
            int xx = (int)(Spinne1.GetPosition().X / Abmessung.X);
            int yy = (int)(Spinne1.GetPosition().Y / Abmessung.Y);
            // On a blocked tile, the spider is pushed back one step against its move.
            if (Hgrund1.Kachelfeld[yy][xx].IsBlocked) Spinne1.Stop(Nr, 1);
            Vector2 SpPos = Spinne1.GetPosition();
            // Snaps the coordinate across the move to the centre of the cell found above, which
            // keeps the spider in the tile's lane. For example, moving sideways in row 1 with
            // 80-pixel tiles sets Y to 120.
            if (Nr == 1 || Nr == 2) SpPos.Y = yy * Abmessung.Y + Abmessung.Y / 2;
            if (Nr == 3 || Nr == 4) SpPos.X = xx * Abmessung.X + Abmessung.X / 2;
            Spinne1.SetPosition((int)SpPos.X, (int)SpPos.Y);
            // The flag is cleared first so SetObstacle can mark a new tile. During game over the
            // flag is still cleared, but no new fly or points follow. IsCatched hides the fly
            // until the next move.
            if (Hgrund1.Kachelfeld[yy][xx].IsFilled)
            {
                IsCatched = true;
                Hgrund1.Kachelfeld[yy][xx].IsFilled = false;
                if (!GameOver) { SetObstacle(Fliege1); Punkte += 100; }
            }
            else IsCatched = false;
        }

        protected void SetObstacle(Creature CC)
        {
            Point Abmessung = new Point(Hgrund1.GetTileRect(0, 0).Width, Hgrund1.GetTileRect(0, 0).Height);
            int xx = 0;
            int yy = 0;
            // Rerolls until the chosen tile is not blocked. Next's upper bound is exclusive, so
            // the ranges are columns 0..7 and rows 0..5, and the loop would not end if all those
            // tiles were blocked.
            do
            {
                xx = Zufall.Next(0, 8);
                yy = Zufall.Next(0, 6);
            } while (Hgrund1.Kachelfeld[yy][xx].IsBlocked);
            Hgrund1.Kachelfeld[yy][xx].IsFilled = true;
            Point CPos;
            CPos.X = xx * Abmessung.X + Abmessung.X / 2;
            CPos.Y = yy * Abmessung.Y + Abmessung.Y / 2;
            CC.SetPosition(CPos.X, CPos.Y);
            // Each axis gets a speed from -5 to 4, which sets the fly's drawn heading.
            CC.SetSpeed(Zufall.Next(-5, 5), Zufall.Next(-5, 5));
        }

        /// <summary>
        /// pNeu false keeps the score. Tile flags and the fly's position are left unchanged.
        /// </summary>
        protected void NewGame(bool pNeu)
        {
            GameOver = false;
            IsCatched = false;
            Alfa = 510;
            if(pNeu) Punkte = 0;
        }
    }
}
