// Stands in for DSkin's ZoomEffect; written from this project's callers
// (src/IControl/BelvoTiaPictureBox.cs).
using System.Drawing;

namespace DSkin.Animations
{
    /// <summary>
    /// Grows the picture from its centre to full size (shrinks it when descending).
    /// </summary>
    public class ZoomEffect : FrameEffect
    {
        public override string Name
        {
            get { return "缩放"; }
        }

        protected override void Draw(Graphics g, float progress)
        {
            int w = Original.Width, h = Original.Height;
            g.DrawImage(Original, new RectangleF(w * (1 - progress) / 2, h * (1 - progress) / 2,
                w * progress, h * progress));
        }
    }
}
