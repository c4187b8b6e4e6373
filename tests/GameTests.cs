using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using FarseerXNABase.Components;
using FarseerXNADemo2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// The games stay undisposed: disposing one and running another in this process crashed the test host.
public class GameTests
{
    // SDL's own virtual joystick, in the SDL that the game loaded, stands in for the gamepad.
    [DllImport("libSDL2-2.0.so.0")]
    static extern int SDL_JoystickAttachVirtual(int type, int axes, int buttons, int hats);
    [DllImport("libSDL2-2.0.so.0")]
    static extern IntPtr SDL_JoystickOpen(int index);
    [DllImport("libSDL2-2.0.so.0")]
    static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

    class BackPressingGame : Game1
    {
        public int Frames;

        protected override void Update(GameTime gameTime)
        {
            // A virtual game controller (type 1) with its Back button (4) held.
            if (++Frames == 2)
                SDL_JoystickSetVirtualButton(SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0)), 4, 1);
            // A cap, so that a broken exit fails instead of hanging.
            if (Frames == 100)
                Exit();
            base.Update(gameTime);
        }
    }

    [Fact]
    public void GamepadBackExitsTheRunningGame()
    {
        var game = new BackPressingGame();
        game.Run();
        Assert.InRange(game.Frames, 3, 99);
    }

    [Fact]
    public void LayerScrollsLeftAndWrapsRound()
    {
        var start = new[] {Color.Red, Color.Blue, Color.Blue};
        var shifted = new[] {Color.Blue, Color.Blue, Color.Red};
        var game = new Game1();
        game.RunOneFrame();
        var device = game.GraphicsDevice;
        var texture = new Texture2D(device, 3, 1);
        texture.SetData(start);
        var layer = new ParallaxBackground(new List<Texture2D> {texture}, ParallaxDirection.LeftMoving)
                        {Width = 3, Height = 1, SpeedX = 1};
        var target = new RenderTarget2D(device, 3, 1);
        var batch = new SpriteBatch(device);

        Color[] Drawn()
        {
            device.SetRenderTarget(target);
            device.Clear(Color.Black);
            batch.Begin(samplerState: SamplerState.PointClamp);
            layer.Draw(batch);
            batch.End();
            device.SetRenderTarget(null);
            var pixels = new Color[3];
            target.GetData(pixels);
            return pixels;
        }

        Assert.Equal(start, Drawn());
        layer.Move();
        Assert.Equal(shifted, Drawn());
        layer.Move();
        layer.Move();
        Assert.Equal(start, Drawn());
        // One move past the strip's length shows the wrap.
        layer.Move();
        Assert.Equal(shifted, Drawn());
    }
}
