/*
 * Drives four balls through the XNA loop: Initialize creates them with start places and speeds,
 * LoadContent gives all four one texture, the viewport and their limits, and Update and Draw then
 * run once per frame. Putting CBall and DBall into a BBall array shows they are used as BBalls
 * there. Collisions are tested on positions from before this frame's moves, so a turn or hop takes
 * effect on the move that follows it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XGame
{
    /// <summary>
    /// Sets the ball classes going: a BBall bounces inside the window, two CBalls turn back when
    /// they meet, and a DBall wraps round the edges and hops when it meets a CBall.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        BBall Ball1;
        CBall Ball2, Ball3;
        DBall Ball4;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            Ball1 = new BBall();
            // Ball2 and Ball3 share a row and head towards each other at 5 pixels each, so the
            // 450-pixel gap between them closes by 10 pixels a frame.
            Ball2 = new CBall(100, 200, 50, 50);
            Ball2.SetSpeed(5, 0);
            Ball3 = new CBall(600, 200, 50, 50);
            Ball3.SetSpeed(-5, 0);
            Ball4 = new DBall(400, 50, 50, 50);
            // The balls must exist before this call, because in XNA base.Initialize calls
            // LoadContent, which sets them up.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Texture2D Textur = Content.Load<Texture2D>("Ball1");
            foreach (BBall Ball in new BBall[] { Ball1, Ball2, Ball3, Ball4 })
            {
                Ball.SetTexture(Textur);
                Ball.SetViewport(GraphicsDevice.Viewport);
                Ball.SetLimits();
            }
        }

        protected override void Update(GameTime gameTime)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Escape)) Exit();
            Ball1.Update();
            // Both balls are turned before either moves, so on the frame they meet they step apart
            // together.
            if (Ball2.Collision(Ball3))
            {
                Ball2.Turn();
                Ball3.Turn();
            }
            Ball2.Update();
            Ball3.Update();
            // Ball4 only reacts to the CBalls; they neither turn nor test against it.
            if (Ball4.Collision(Ball2) || Ball4.Collision(Ball3)) Ball4.Hop();
            // With true the ball reappears at the opposite edge; the XGame tests expect 751,-3 to
            // become 10,555 in an 800×600 view.
            Ball4.Update(true);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            spriteBatch.Begin();
            Ball1.Draw(spriteBatch);
            Ball2.Draw(spriteBatch);
            Ball3.Draw(spriteBatch);
            Ball4.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
