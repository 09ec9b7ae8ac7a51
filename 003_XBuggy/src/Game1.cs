using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XBuggy
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        const int Max = 5;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont Schrift;
        SoundEffect Sound1;
        Background Hgrund1;
        Cross XKreis1;
        /// <summary>
        /// Max sets both the array size and every loop bound, so they always stay in step.
        /// </summary>
        ABug[] Wanze = new ABug[Max];
        ABug Spinne1;
        Random Zufall = new Random();
        string Spielzeit;
        int XZeit;
        bool GameOver = false;
        /// <summary>
        /// Game-over fade counter. It counts down once per Draw; halving it gives a byte alpha, so
        /// 510 maps to 255.
        /// </summary>
        int Alfa = 510;
        int Punkte = 0;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            Hgrund1 = new Background(Window.ClientBounds.Width, Window.ClientBounds.Height);
            XKreis1 = new Cross(Window.ClientBounds.Width/2, Window.ClientBounds.Height/2);

            for (int k = 0; k < Max; k++)
            {
                // The bug is placed by its own constructor before LoadContent sets its viewport.
                // NewBugs repeats this same setup for a restart.
                Wanze[k] = new ABug(Zufall.Next(Window.ClientBounds.Width),
                    Zufall.Next(Window.ClientBounds.Height), 100, 100);
                int x, y, d = 10;
                do
                {
                    x = Zufall.Next(-d, d);
                    y = Zufall.Next(-d, d);
                } while (x == 0 && y == 0);
                Wanze[k].SetSpeed(x, y);
            }

            Spinne1 = new ABug(Zufall.Next(Window.ClientBounds.Width),
                    Zufall.Next(Window.ClientBounds.Height), 100, 100);

            
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            Hgrund1.SetTexture(Content.Load<Texture2D>("Hgrund1"));
            Hgrund1.SetViewport(GraphicsDevice.Viewport);
            // The viewport must be set first, because SetLimits reads it.
            Hgrund1.SetLimits(0);

            XKreis1.SetTexture(Content.Load<Texture2D>("XCircle"));

            for (int k = 0; k < Max; k++)
            {
                Wanze[k].SetTexture(Content.Load<Texture2D>("AWanzeX"));
                Wanze[k].SetAnimation(4, 1, 150, 150, 2);
                Wanze[k].SetViewport(GraphicsDevice.Viewport);
                // false gives wrap-size limits. ABug.Update leans on these: it respawns the bug at
                // a border as soon as it leaves them.
                Wanze[k].SetLimits(false);
            }

            Spinne1.SetTexture(Content.Load<Texture2D>("ASpinneX"));
            Spinne1.SetAnimation(4, 1, 150, 150, 5);
            Spinne1.SetViewport(GraphicsDevice.Viewport);
            Spinne1.SetLimits(false);
            
            Schrift = Content.Load<SpriteFont>("SpriteFont1");
            Sound1 = Content.Load<SoundEffect>("Treffer1");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            GamePadState GPad = GamePad.GetState(PlayerIndex.One);
            int x = XKreis1.GetX();
            int y = XKreis1.GetY();
            // Only the sign of the stick matters, so the crosshair moves a fixed 10 pixels per
            // frame. The 10 and 40 margins keep the 30-pixel crosshair on screen.
            if (GPad.ThumbSticks.Left.X < 0 && x > 10)
                    x -= 10;
            if (GPad.ThumbSticks.Left.X > 0 && x < Window.ClientBounds.Width -40)
                    x+=10;
            if (GPad.ThumbSticks.Left.Y < 0 && y < Window.ClientBounds.Height - 40)
                    y+=10;
            if (GPad.ThumbSticks.Left.Y > 0 && y > 10)
                    y-=10;
            XKreis1.SetPosition(x,y);  
            // Zufall.Next(3)+1 picks respawn type 1, 2 or 3 at random each frame. The spider's
            // animation steps twice as fast as the bugs'.
            Spinne1.Update(Zufall.Next(3)+1, 0.2f);

            for (int k = 0; k < Max; k++)
            {
                Wanze[k].Update(Zufall.Next(3)+1, 0.1f);
                if (GPad.Buttons.A == ButtonState.Pressed)
                {
                    // A restart is only possible once the GAME OVER fade has finished.
                    if (GameOver && Alfa == 0)
                        NewBugs(true);
                    HitBug(Wanze[k],"Wanze0",100);
                    // The spider is tested once per bug, so Max times per frame. The score only
                    // changes on the first hit, while the spider is still alive.
                    HitBug(Spinne1,"Spinne0",-200);
                }
               
            }
            
            if (GPad.Buttons.B == ButtonState.Pressed) Exit();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Chocolate);
            int k;

            // While every bug is dead, XZeit keeps moving up to the current time. The clock
            // therefore starts from zero after a restart, and the last time string stays on show.
            if (!AllKilled())
                Spielzeit = "     Spielzeit: "+ Convert.ToString((int)gameTime.TotalGameTime.TotalSeconds - XZeit) + " Sek.";
            else
            {
                GameOver = true;
                XZeit = (int)gameTime.TotalGameTime.TotalSeconds;
            }
            Window.Title = "Debugging  -   Punkte:  " + Convert.ToString(Punkte) + Spielzeit;
        
            // Non-premultiplied blending, as XNA 3.1 drew sprites, so the alpha fades below show.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            Hgrund1.Draw(spriteBatch);

            XKreis1.Draw(spriteBatch);
            for (k = 0; k < Max; k++)
            {
                Wanze[k].Draw(spriteBatch);
            }

            Spinne1.Draw(spriteBatch);

            if (GameOver)
            {
                if (Alfa > 0)
                    Alfa--;
                spriteBatch.DrawString(Schrift, "GAME OVER",
                    new Vector2(220, 240), new Color(255, 0, 0, Alfa /2));
                if(Alfa == 0)
                    spriteBatch.DrawString(Schrift, "Mausklick = Neues Spiel",
                    new Vector2(50, 240), Color.LimeGreen);
   
            }

                       
            spriteBatch.End();
            
            base.Draw(gameTime);
        }

        /// <summary>
        /// If the bug's rectangle touches the crosshair, points are added only on the first hit. It
        /// then switches to the dead texture and kills the bug. Update(false) calls Creature's
        /// bounds check and one move, and the speed is zeroed on the next Draw.
        /// </summary>
        protected void HitBug(ABug Gfuss, string Bname, int pDiff)
        {
            Rectangle Fuss = Gfuss.GetFigur();
            if (Fuss.Intersects(XKreis1.GetFigur()))
            {
                if (!Gfuss.IsKilled)
                { Punkte += pDiff; Sound1.Play(); }
                Gfuss.SetTexture(Content.Load<Texture2D>(Bname));
                Gfuss.IsKilled = true; Gfuss.Update(false);
            }
        }

        protected bool AllKilled()
        {
            bool Killed = true; int k;
            for (k = 0; k < Max; k++)
            {
                if (!Wanze[k].IsKilled)
                    Killed = false;
            }
            return Killed;
        }

        /// <summary>
        /// Resets every bug and the spider for a new round. pNeu also clears the score. Textures
        /// and speeds are given again, because a kill replaced them.
        /// </summary>
        protected void NewBugs(bool pNeu)
        {
            for (int k = 0; k < Max; k++)
            {
                Wanze[k].SetTexture(Content.Load<Texture2D>("AWanzeX"));
                Wanze[k].SetPosition(Zufall.Next(Window.ClientBounds.Width),
                    Zufall.Next(Window.ClientBounds.Height));
                Wanze[k].IsKilled = false;
                int x, y, d = 10;
                do
                {
                    x = Zufall.Next(-d, d);
                    y = Zufall.Next(-d, d);
                } while (x == 0 && y == 0);
                Wanze[k].SetSpeed(x, y);
            }
            Spinne1.SetTexture(Content.Load<Texture2D>("ASpinneX"));
            Spinne1.SetPosition(Zufall.Next(Window.ClientBounds.Width),
                Zufall.Next(Window.ClientBounds.Height));
            // Next(-5,5) gives -5..4 for the horizontal speed. The spider always starts moving
            // downwards.
            Spinne1.IsKilled = false; Spinne1.SetSpeed(Zufall.Next(-5,5), 5);
            
            GameOver = false;
            // Re-arms the fade, so the next game over fades in from full again.
            Alfa = 510;
            if (pNeu)
                Punkte = 0;
        }

    }
}
