// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>A picture element: one image drawn by SizeMode, or frames played at an interval.</summary>
    public class DuiPictureBox : DuiBaseControl
    {
        private Image image;
        private Image[] images;
        private PictureBoxSizeMode sizeMode;
        private Timer timer;
        private int frame;

        public DuiPictureBox()
        {
            Interval = 100;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public Image[] Images
        {
            get { return images; }
            set { images = value; frame = 0; Invalidate(); }
        }

        public PictureBoxSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; Invalidate(); }
        }

        public int Interval { get; set; }

        /// <summary>Cycles through Images, a frame each Interval.</summary>
        public void Play()
        {
            if (timer == null)
            {
                timer = new Timer();
                timer.Tick += (s, e) =>
                {
                    if (images != null && images.Length > 0)
                    {
                        frame = (frame + 1) % images.Length;
                        Invalidate();
                    }
                };
            }
            timer.Interval = Math.Max(1, Interval);
            timer.Start();
        }

        public void Stop()
        {
            if (timer != null)
            {
                timer.Stop();
            }
            frame = 0;
            Invalidate();
        }

        /// <summary>The image shown now: the current frame where there is one, else Image.</summary>
        internal Image Shown
        {
            get { return (images != null && images.Length > 0 ? images[frame % images.Length] : null) ?? image; }
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            Image shown = Shown;
            if (shown == null)
            {
                return;
            }
            DuiPaint.Picture(e.Graphics, shown, new Rectangle(Point.Empty, Size), sizeMode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && timer != null)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A bar filled to Value of Maximum with a gradient through ForeColors, its Text drawn on top.</summary>
    public class DuiProgressBar : DuiBaseControl
    {
        private int value;

        public DuiProgressBar()
        {
            Maximum = 100;
            ForeColors = new[] { Color.FromArgb(0, 122, 204) };
        }

        public int Maximum { get; set; }

        public int Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public Color[] ForeColors { get; set; }

        public float ForeColorsAngle { get; set; }

        protected override void PaintContent(PaintEventArgs e)
        {
            int w = Maximum <= 0 ? 0 : (int)(Width * (long)Math.Max(0, Math.Min(value, Maximum)) / Maximum);
            if (w > 0 && Height > 0 && ForeColors != null && ForeColors.Length > 0)
            {
                Rectangle r = new Rectangle(0, 0, w, Height);
                if (ForeColors.Length == 1)
                {
                    using (SolidBrush b = new SolidBrush(ForeColors[0]))
                    {
                        e.Graphics.FillRectangle(b, r);
                    }
                }
                else
                {
                    using (System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(r, ForeColors[0], ForeColors[ForeColors.Length - 1], ForeColorsAngle))
                    {
                        System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend(ForeColors.Length);
                        blend.Colors = ForeColors;
                        for (int i = 0; i < ForeColors.Length; i++)
                        {
                            blend.Positions[i] = i / (float)(ForeColors.Length - 1);
                        }
                        b.InterpolationColors = blend;
                        e.Graphics.FillRectangle(b, r);
                    }
                }
            }
            DuiPaint.Text(e.Graphics, Text, Font, ForeColor, new Rectangle(Point.Empty, Size), ContentAlignment.MiddleCenter, false, System.Drawing.Text.TextRenderingHint.SystemDefault);
        }
    }
}
