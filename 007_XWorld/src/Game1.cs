using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XWorld
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        Camera Kamera;
        Landscape Ugrund1;
        SkyBox Himmel;

        XControl ViewInfo;
        XControl PosInfo;
        XControl DirInfo;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // BTerrain and BXTerrain keep 32-bit indices, which the Reach profile refuses.
            graphics.GraphicsProfile = GraphicsProfile.HiDef;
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
            // The third vector is the camera's step per key press (Diff in Camera); it matches the
            // landscape scale passed in Draw.
            Kamera = new Camera(Vector3.Zero, Vector3.Forward,
                new Vector3(10.00f, 5.00f, 10.00f));

            // The count of 4 must match the four shader parameter names in TexTips and the base
            // texture plus three AddTexture calls in LoadContent.
            Ugrund1 = new Landscape(GraphicsDevice, 4);

            Himmel = new SkyBox();

            ViewInfo = new XControl(Kamera.ViewMatrix, "ViewMatrix", new Vector2(10.00f, 10.00f));
            PosInfo = new XControl(Kamera.GetPosition(), "Position", new Vector2(410.00f, 10.00f));
            DirInfo = new XControl(Kamera.GetDirection(), "Richtung", new Vector2(410.00f, 80.00f));

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // These names must exist as texture parameters in Effekt1, or the parameter lookup in
            // Landscape.Draw fails.
            string[] TexTips = new string[] { "TexMap0", "TexMap1", "TexMap2", "TexMap3" };

            Ugrund1.SetAllData(Content.Load<Texture2D>("HMap1"), Content.Load<Texture2D>("Wasser1"),
                Content.Load<Effect>("Effekt1"), TexTips);
            // Must run after SetAllData, because it writes to the effect that SetAllData stores.
            Ugrund1.SetShaderData(50.00f, new Vector4(0.00f, 0.4f, 0.6f, 0.8f));
            // AddTexture fills slots 1 to 3 in call order; slot 0 keeps Wasser1, and any call
            // beyond the third is ignored.
            Ugrund1.AddTexture(Content.Load<Texture2D>("Wiese1"));
            Ugrund1.AddTexture(Content.Load<Texture2D>("Wiese2"));
            Ugrund1.AddTexture(Content.Load<Texture2D>("Steine1"));

            Himmel.SetAllData(Content.Load<Model>("SkyBox1"), Content.Load<Texture2D>("Himmel1"));

            ViewInfo.SetData(new SpriteBatch(GraphicsDevice), Content.Load<SpriteFont>("SpriteFont2"));
            PosInfo.SetData(new SpriteBatch(GraphicsDevice), Content.Load<SpriteFont>("SpriteFont2"));
            DirInfo.SetData(new SpriteBatch(GraphicsDevice), Content.Load<SpriteFont>("SpriteFont2"));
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
            // The text panels are refreshed before the key handling, so they show the camera state
            // from before this frame's movement.
            ViewInfo.Update(Kamera.ViewMatrix);
            PosInfo.Update(Kamera.GetPosition());
            DirInfo.Update(Kamera.GetDirection());

            KeyboardState ks = Keyboard.GetState();

            // The numeric codes select a movement inside Camera.Update; several keys held together
            // apply several moves in one frame.
            if (ks.IsKeyDown(Keys.Left)) Kamera.Update(7);
            if (ks.IsKeyDown(Keys.Right)) Kamera.Update(8);
            if (ks.IsKeyDown(Keys.Up)) Kamera.Update(3);
            if (ks.IsKeyDown(Keys.Down)) Kamera.Update(4);
            if (ks.IsKeyDown(Keys.PageUp)) Kamera.Update(5);
            if (ks.IsKeyDown(Keys.PageDown)) Kamera.Update(6);
            if (ks.IsKeyDown(Keys.Delete)) Kamera.Update(1);
            if (ks.IsKeyDown(Keys.End)) Kamera.Update(2);
            if (ks.IsKeyDown(Keys.Escape)) this.Exit();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            // The sky is placed and drawn before the terrain, so the terrain is drawn over it.
            Kamera.AdaptObject(new Vector3(0.00f, 70.00f, -70.00f), 0.00f, 10.00f);
            Kamera.Draw(Himmel);
            Kamera.AdaptObject(new Vector3(-100.00f, -50.00f, 30.00f), Vector3.Zero,
                new Vector3(10.00f, 5.00f, 10.00f));
            Kamera.Draw(Ugrund1);
            // The text is drawn last so it stays on top of the scene.
            ViewInfo.Draw();
            PosInfo.Draw();
            DirInfo.Draw();

            base.Draw(gameTime);
        }
    }
}
