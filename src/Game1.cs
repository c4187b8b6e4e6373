/*
 * Runs a full-screen XNA game that builds four ParallaxBackground layers. Each layer comes from
 * one content texture, sized to the viewport, with SpeedX rising from 0 for layer0 to 3 for
 * layer3. LoadContent must run before Update or Draw, since both use the four layer fields it
 * fills. Each Update calls Move once on every layer, then Draw renders all four through one shared
 * SpriteBatch.
 */
using System.Collections.Generic;
using FarseerXNABase.Components;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace FarseerXNADemo2
{
    public partial class Game1 : Game
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Numbered back to front: layer0 is drawn first, so each higher-numbered layer appears
        /// over the ones before it.
        /// </summary>
        private ParallaxBackground layer0, layer1, layer2, layer3;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Content.Load resolves asset names such as layer-0 relative to this folder.
            Content.RootDirectory = "Content";

            // We want to start full screen. Good for demos!
            graphics.IsFullScreen = true;
        }

        protected override void LoadContent()
        {
            // Created here rather than in the constructor because the GraphicsDevice is not yet
            // available when the constructor runs.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Create a list of textures that will be used to create this parallax background layer
            var images = new List<Texture2D> {Content.Load<Texture2D>("layer-0")};

            // Create the parallax background
            layer0 = new ParallaxBackground(images, ParallaxDirection.LeftMoving)
                         {
                             Height = graphics.GraphicsDevice.Viewport.Height,
                             Width = graphics.GraphicsDevice.Viewport.Width,
                             SpeedX = 0.0f
                         };

            // The images variable is reassigned to a fresh list for each layer, so every layer
            // gets its own one-texture list rather than sharing one.
            images = new List<Texture2D> {Content.Load<Texture2D>("layer-1")};
            layer1 = new ParallaxBackground(images, ParallaxDirection.LeftMoving)
                         {
                             Height = graphics.GraphicsDevice.Viewport.Height,
                             Width = graphics.GraphicsDevice.Viewport.Width,
                             SpeedX = 1.0f
                         };

            images = new List<Texture2D> {Content.Load<Texture2D>("layer-2")};
            layer2 = new ParallaxBackground(images, ParallaxDirection.LeftMoving)
                         {
                             Height = graphics.GraphicsDevice.Viewport.Height,
                             Width = graphics.GraphicsDevice.Viewport.Width,
                             SpeedX = 2.0f
                         };

            images = new List<Texture2D> {Content.Load<Texture2D>("layer-3")};
            layer3 = new ParallaxBackground(images, ParallaxDirection.LeftMoving)
                         {
                             Height = graphics.GraphicsDevice.Viewport.Height,
                             Width = graphics.GraphicsDevice.Viewport.Width,
                             SpeedX = 3.0f
                         };
        }

        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                Exit();

            // We call Move() on each layer, else they will not move!
            layer0.Move();
            layer1.Move();
            layer2.Move();
            layer3.Move();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Begin with no arguments uses deferred sorting, so sprites are drawn in call order
            // and layer3 ends up on top.
            spriteBatch.Begin();

            layer0.Draw(spriteBatch);
            layer1.Draw(spriteBatch);
            layer2.Draw(spriteBatch);
            layer3.Draw(spriteBatch);

            spriteBatch.End();
            // base.Draw lets any registered game components draw after the layers.
            base.Draw(gameTime);
        }
    }
}
