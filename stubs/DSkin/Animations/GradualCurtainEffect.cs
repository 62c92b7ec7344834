// Stands in for DSkin's GradualCurtainEffect; written from this project's callers
// (src/IControl/BelvoTiaPictureBox.cs).
using System.Drawing;

namespace DSkin.Animations
{
    /// <summary>
    /// Blinds: ten horizontal slats, each showing its top part, opening downward together.
    /// </summary>
    public class GradualCurtainEffect : FrameEffect
    {
        private const int Slats = 10;

        public override string Name
        {
            get { return "百叶窗"; }
        }

        protected override void Draw(Graphics g, float progress)
        {
            int w = Original.Width, h = Original.Height;
            float slat = 1f * h / Slats;
            using (var region = new Region(RectangleF.Empty))
            {
                for (int i = 0; i < Slats; i++)
                    region.Union(new RectangleF(0, i * slat, w, slat * progress));
                g.Clip = region;
                g.DrawImage(Original, new Rectangle(0, 0, w, h));
                g.ResetClip();
            }
        }
    }
}
