// Stands in for DSkin's built-in transitions; written from this project's callers
// (src/IControl/BelvoTiaPictureBox.cs) and in the manner of its own effects (src/IAnimation).
using System;
using System.Drawing;

namespace DSkin.Animations
{
    /// <summary>
    /// Shared frame loop of the built-in transitions: Frames calls, each drawing the picture at a
    /// progress from 0 (hidden) to 1 (shown) into a buffer the size of Original, drawn at (0,0).
    /// </summary>
    public abstract class FrameEffect : IEffects
    {
        protected const int Frames = 20;

        private Bitmap bmp;
        private int frame;

        public abstract string Name { get; }

        public bool CanDesc
        {
            get { return true; }
        }

        public bool IsAsc { get; set; } = true;

        public bool IsFinal { get; set; }

        public Bitmap Original { get; set; }

        public void Reset()
        {
            IsFinal = false;
            frame = 0;
            bmp = null;
        }

        public Bitmap DoEffect(out Point offset)
        {
            if (bmp == null || bmp.Size != Original.Size)
                bmp = new Bitmap(Original.Width, Original.Height);
            if (frame < Frames)
                frame++;
            // Ascending the progress rises 0.05, 0.1 … 1; descending it falls 0.95 … 0.
            float progress = IsAsc ? 1f * frame / Frames : 1 - 1f * frame / Frames;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                if (frame < Frames)
                {
                    Draw(g, progress);
                }
                else
                {
                    // The last frame is the whole picture ascending and nothing descending.
                    IsFinal = true;
                    if (IsAsc)
                        g.DrawImage(Original, new Rectangle(0, 0, Original.Width, Original.Height));
                }
            }
            offset = Point.Empty;
            return bmp;
        }

        /// <summary>
        /// Draws Original at progress (0 to 1, exclusive) onto a cleared frame of its size.
        /// </summary>
        protected abstract void Draw(Graphics g, float progress);

        public void Dispose()
        {
            if (bmp != null)
                bmp.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
