// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>A button element: state colours or state images, an optional icon and text.</summary>
    public class DuiButton : DuiBaseControl
    {
        private bool pressed;

        public DuiButton()
        {
            BaseColor = Color.FromArgb(0, 122, 204);
            HoverColor = Color.Empty;
            PressColor = Color.Empty;
            ButtonBorderColor = Color.FromArgb(0, 92, 170);
            ButtonBorderWidth = 1;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleCenter;
            ForeColor = Color.White;
        }

        public Color BaseColor { get; set; }
        public Color HoverColor { get; set; }
        public Color PressColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public int ButtonBorderWidth { get; set; }
        public bool IsPureColor { get; set; }
        public int Radius { get; set; }
        public bool AdaptImage { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public Point ImageOffset { get; set; }
        public Size ImageSize { get; set; }
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public Padding TextInnerPadding { get; set; }
        public TextRenderingHint TextRenderMode { get; set; }
        public TextEffects TextEffect { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(Point.Empty, Size);
            Image state = pressed && PressedImage != null ? PressedImage : IsMouseEnter && HoverImage != null ? HoverImage : NormalImage;
            Color fill = pressed && !PressColor.IsEmpty ? PressColor : IsMouseEnter && !HoverColor.IsEmpty ? HoverColor : BaseColor;
            using (GraphicsPath path = DuiPaint.RoundPath(new RectangleF(0, 0, Width - 1, Height - 1), Radius))
            {
                DuiPaint.Face(g, r, path, state, AdaptImage, false, fill, IsPureColor, ButtonBorderColor, ButtonBorderWidth, Image, ImageSize, ImageAlign, ImageOffset);
            }
            Rectangle text = new Rectangle(TextInnerPadding.Left, TextInnerPadding.Top, Width - TextInnerPadding.Horizontal, Height - TextInnerPadding.Vertical);
            DuiPaint.Text(g, Text, Font, Enabled ? ForeColor : SystemColors.GrayText, text, TextAlign, false, TextRenderMode);
        }
    }
}
