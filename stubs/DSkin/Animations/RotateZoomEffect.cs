// Stands in for DSkin's RotateZoomEffect; written from this project's callers
// (src/IControl/BelvoTiaPictureBox.cs).
using System.Drawing;

namespace DSkin.Animations
{
    /// <summary>
    /// Grows the picture from its centre while it turns one full circle into place.
    /// </summary>
    public class RotateZoomEffect : FrameEffect
    {
        public override string Name
        {
            get { return "旋转缩放"; }
        }

        protected override void Draw(Graphics g, float progress)
        {
            int w = Original.Width, h = Original.Height;
            g.TranslateTransform(w / 2f, h / 2f);
            g.RotateTransform(360 * (1 - progress));
            g.ScaleTransform(progress, progress);
            g.DrawImage(Original, new RectangleF(-w / 2f, -h / 2f, w, h));
            g.ResetTransform();
        }
    }
}
