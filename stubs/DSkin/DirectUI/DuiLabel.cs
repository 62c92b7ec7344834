// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>A text element; with AutoSize set it takes the size of its text at once.</summary>
    public class DuiLabel : DuiBaseControl
    {
        private ContentAlignment textAlign = ContentAlignment.TopLeft;
        private Padding textInnerPadding;
        private bool autoEllipsis;

        public ContentAlignment TextAlign { get { return textAlign; } set { if (textAlign != value) { textAlign = value; Invalidate(); } } }
        public TextRenderingHint TextRenderMode { get; set; }
        public Padding TextInnerPadding { get { return textInnerPadding; } set { textInnerPadding = value; FitText(); Invalidate(); } }
        public bool AutoEllipsis { get { return autoEllipsis; } set { autoEllipsis = value; Invalidate(); } }
        public Point OriginPoint { get; set; }
        public int EffectValue { get; set; }
        public TextEffects TextEffect { get; set; }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; FitText(); }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            FitText();
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            FitText();
            base.OnFontChanged(e);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size s = DuiPaint.Measure(Text, Font);
            return new Size(s.Width + textInnerPadding.Horizontal, s.Height + textInnerPadding.Vertical);
        }

        private void FitText()
        {
            if (AutoSize)
            {
                Size = GetPreferredSize(Size.Empty);
            }
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(textInnerPadding.Left + OriginPoint.X, textInnerPadding.Top + OriginPoint.Y,
                Width - textInnerPadding.Horizontal, Height - textInnerPadding.Vertical);
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            if (TextEffect == TextEffects.Glow && EffectValue > 0)
            {
                Rectangle glow = r;
                glow.Offset(1, 1);
                DuiPaint.Text(e.Graphics, Text, Font, Color.FromArgb(128, Color.White), glow, textAlign, autoEllipsis, TextRenderMode);
            }
            DuiPaint.Text(e.Graphics, Text, Font, color, r, textAlign, autoEllipsis, TextRenderMode);
        }
    }
}
