/*
 * Sets up a camera and a coloured box, reads the keyboard each frame to move or turn the camera,
 * and draws the box through the camera. Initialize must create both before the first Update or
 * Draw, because those use them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XCube
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        private GraphicsDeviceManager graphics;
        private Camera Kamera;
        private QBox Modell1;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }
        protected override void Initialize()
        {
            // There is one colour per cube corner, in the same order as QBox's corner array.
            Color[] d={Color.Blue,Color.Red,Color.Green,Color.Gray,Color.Cyan,
                Color.Magenta,Color.Yellow,Color.Black};
            // The eye is at (5,5,5), looking at the origin, where the box of half-size 1 sits.
            Kamera = new Camera(new Vector3(5f, 5f, 5f));
            Modell1 = new QBox(GraphicsDevice, new Vector3(1f, 1f, 1f),d);
            base.Initialize();
        }
        protected override void LoadContent()
        {
        }
        protected override void UnloadContent()
        {
        }
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            KeyboardState Tast=Keyboard.GetState();
            // Each held key applies its step once per frame, so holding a key moves the camera
            // steadily and several keys combine within one frame.
            if (Tast.IsKeyDown(Keys.Left)) Kamera.Update(1);
            if (Tast.IsKeyDown(Keys.Up)) Kamera.Update(2);
            if (Tast.IsKeyDown(Keys.Right)) Kamera.Update(3);
            if (Tast.IsKeyDown(Keys.Down)) Kamera.Update(4);
            if (Tast.IsKeyDown(Keys.PageUp)) Kamera.Update(5);
            if (Tast.IsKeyDown(Keys.PageDown)) Kamera.Update(6);
            if (Tast.IsKeyDown(Keys.Delete)) Kamera.Update(7);
            if (Tast.IsKeyDown(Keys.End)) Kamera.Update(8);
            if (Tast.IsKeyDown(Keys.Escape)) Exit(); 
            base.Update(gameTime);
        }
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Chocolate);
            Kamera.Draw(Modell1);
            base.Draw(gameTime);
        }
    }
}
