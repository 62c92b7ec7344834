// Stands in for DSkin's FadeinFadeoutEffect; written from this project's callers
// (src/IControl/BelvoTiaPictureBox.cs).
using System.Drawing;

namespace DSkin.Animations
{
    /// <summary>
    /// Fades the picture in (or out when descending).
    /// </summary>
    public class FadeinFadeoutEffect : FrameEffect
    {
        public override string Name
        {
            get { return "淡出淡入"; }
        }

        protected override void Draw(Graphics g, float progress)
        {
            int w = Original.Width, h = Original.Height;
            g.DrawImage(Original, new Rectangle(0, 0, w, h), 0, 0, w, h, GraphicsUnit.Pixel,
                ImageEffects.ChangeOpacity(progress));
        }
    }
}
