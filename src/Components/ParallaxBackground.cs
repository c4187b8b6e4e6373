using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerXNABase.Components
{
    public enum ParallaxDirection
    {
        LeftMoving
    }

    /// <summary>
    /// A layer whose images stand side by side, each over a Width x Height panel, in a strip that
    /// repeats without end.
    /// </summary>
    public class ParallaxBackground
    {
        private readonly List<Texture2D> images;
        private float offsetX;

        // LeftMoving is the only direction, so every layer scrolls left.
        public ParallaxBackground(List<Texture2D> images, ParallaxDirection direction)
        {
            this.images = images;
        }

        public int Width { get; set; }
        public int Height { get; set; }
        public float SpeedX { get; set; }

        public void Move()
        {
            // Wrap at the strip's length, so the strip never runs out.
            offsetX = (offsetX + SpeedX) % (Width * images.Count);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // One panel past the strip's end fills the right edge from the repeat.
            for (int i = 0; i <= images.Count; i++)
                spriteBatch.Draw(images[i % images.Count],
                                 new Rectangle((int) (i * Width - offsetX), 0, Width, Height), Color.White);
        }
    }
}
