// Stands in for DSkin's ThreeDTurn; written from this project's callers
// (src/IControl/BelvoTiaPictureBox.cs).
using System;
using System.Drawing;

namespace DSkin.Animations
{
    /// <summary>
    /// Turns the picture about its vertical centre line from edge-on to facing the viewer: its
    /// width is the cosine of the remaining quarter turn.
    /// </summary>
    public class ThreeDTurn : FrameEffect
    {
        public override string Name
        {
            get { return "3D翻转"; }
        }

        protected override void Draw(Graphics g, float progress)
        {
            int w = Original.Width, h = Original.Height;
            float width = w * (float)Math.Sin(progress * Math.PI / 2);
            g.DrawImage(Original, new RectangleF((w - width) / 2, 0, width, h));
        }
    }
}
