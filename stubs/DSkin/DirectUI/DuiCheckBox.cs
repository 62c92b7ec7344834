// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A check box element: a click toggles it; state images replace the drawn glyph when set. Until
    /// its caller gives it a size, it takes the size of its check box and text, as DuiLabel does.
    /// </summary>
    public class DuiCheckBox : DuiBaseControl
    {
        private CheckState checkState;
        private bool pressed;
        private int checkRectWidth;
        private int spaceBetweenCheckMarkAndText;
        private bool sized, fitting;

        public DuiCheckBox()
        {
            CheckAlign = ContentAlignment.MiddleLeft;
            CheckRectWidth = 14;
            CheckFlagColor = Color.FromArgb(0, 122, 204);
            CheckRectColor = Color.Gray;
            CheckRectBackColorNormal = Color.White;
            CheckRectBackColorHighLight = Color.White;
            CheckRectBackColorPressed = Color.White;
            SpaceBetweenCheckMarkAndText = 3;
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return checkState != CheckState.Unchecked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value)
                {
                    return;
                }
                checkState = value;
                Invalidate();
                if (CheckedChanged != null)
                {
                    CheckedChanged(this, EventArgs.Empty);
                }
            }
        }

        public ContentAlignment CheckAlign { get; set; }
        public Color CheckFlagColor { get; set; }
        public Color CheckFlagColorDisabled { get; set; }
        public Color CheckRectBackColorDisabled { get; set; }
        public Color CheckRectBackColorHighLight { get; set; }
        public Color CheckRectBackColorNormal { get; set; }
        public Color CheckRectBackColorPressed { get; set; }
        public Color CheckRectColor { get; set; }
        public Color CheckRectColorDisabled { get; set; }
        public int CheckRectWidth { get { return checkRectWidth; } set { checkRectWidth = value; Fit(); } }
        public int InnerPaddingWidth { get; set; }
        public int InnerRectInflate { get; set; }
        public int SpaceBetweenCheckMarkAndText { get { return spaceBetweenCheckMarkAndText; } set { spaceBetweenCheckMarkAndText = value; Fit(); } }
        public Color TextColorDisabled { get; set; }
        public Image CheckedNormal { get; set; }
        public Image CheckedHover { get; set; }
        public Image CheckedPressed { get; set; }
        public Image UncheckedNormal { get; set; }
        public Image UncheckedHover { get; set; }
        public Image UncheckedPressed { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return new Size(checkRectWidth, checkRectWidth);
            }
            Size text = DuiPaint.Measure(Text, Font);
            return new Size(checkRectWidth + spaceBetweenCheckMarkAndText + text.Width, Math.Max(checkRectWidth, text.Height));
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            sized |= !fitting && (specified & BoundsSpecified.Size) != 0;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Fit();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            Fit();
            base.OnFontChanged(e);
        }

        private void Fit()
        {
            if (!sized)
            {
                fitting = true;
                Size = GetPreferredSize(Size.Empty);
                fitting = false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            pressed = false;
            Checked = !Checked;
            base.OnMouseClick(e);
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle box = DuiPaint.Align(new Size(CheckRectWidth, CheckRectWidth), new Rectangle(Point.Empty, Size), CheckAlign, Point.Empty);
            Image image = Checked
                ? (pressed && CheckedPressed != null ? CheckedPressed : IsMouseEnter && CheckedHover != null ? CheckedHover : CheckedNormal)
                : (pressed && UncheckedPressed != null ? UncheckedPressed : IsMouseEnter && UncheckedHover != null ? UncheckedHover : UncheckedNormal);
            if (image != null)
            {
                g.DrawImage(image, box);
            }
            else
            {
                Color back = !Enabled ? CheckRectBackColorDisabled : pressed ? CheckRectBackColorPressed : IsMouseEnter ? CheckRectBackColorHighLight : CheckRectBackColorNormal;
                using (SolidBrush b = new SolidBrush(back))
                using (Pen pen = new Pen(Enabled ? CheckRectColor : CheckRectColorDisabled))
                {
                    g.FillRectangle(b, box);
                    g.DrawRectangle(pen, box.X, box.Y, box.Width - 1, box.Height - 1);
                }
                if (checkState != CheckState.Unchecked)
                {
                    Rectangle mark = Rectangle.Inflate(box, -3 - InnerRectInflate, -3 - InnerRectInflate);
                    using (Pen pen = new Pen(Enabled ? CheckFlagColor : CheckFlagColorDisabled, 2))
                    {
                        g.DrawLines(pen, new[] { new Point(mark.Left, mark.Top + mark.Height / 2), new Point(mark.Left + mark.Width / 3, mark.Bottom), new Point(mark.Right, mark.Top) });
                    }
                }
            }
            Rectangle text = Rectangle.FromLTRB(box.Right + SpaceBetweenCheckMarkAndText, 0, Width, Height);
            DuiPaint.Text(g, Text, Font, Enabled ? ForeColor : TextColorDisabled, text, ContentAlignment.MiddleLeft, false, System.Drawing.Text.TextRenderingHint.SystemDefault);
        }
    }
}
