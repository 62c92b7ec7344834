// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A scroll bar element: Value runs from 0 to Maximum; optional arrow buttons at both ends step
    /// by SmallChange, a press on the track pages by LargeChange, and the thumb can be dragged.
    /// </summary>
    public class DuiScrollBar : DuiBaseControl
    {
        private int value;
        private int maximum = 100;
        private Orientation orientation = Orientation.Vertical;
        private bool fillet;
        private bool showArrow = true;
        private double thumbFraction = 0.1;
        private int dragOffset = -1;
        private int pressedArrow;

        public DuiScrollBar()
        {
            SmallChange = 1;
            LargeChange = 10;
            ArrowNormalColor = Color.FromArgb(160, 160, 160);
            ArrowHoverColor = Color.FromArgb(120, 120, 120);
            ArrowPressColor = Color.FromArgb(90, 90, 90);
            ScrollBarNormalColor = Color.FromArgb(190, 190, 190);
            ScrollBarHoverColor = Color.FromArgb(160, 160, 160);
            ScrollBarPressColor = Color.FromArgb(130, 130, 130);
            Size = new Size(12, 100);
        }

        /// <summary>Raised when Value changes, by code or by the mouse.</summary>
        internal event EventHandler ValueChanged;

        public int Value
        {
            get { return value; }
            set
            {
                int v = Math.Max(0, Math.Min(maximum, value));
                if (v == this.value)
                {
                    return;
                }
                this.value = v;
                Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = Math.Max(0, value);
                if (this.value > maximum)
                {
                    Value = maximum;
                }
                Invalidate();
            }
        }

        public int SmallChange { get; set; }

        public int LargeChange { get; set; }

        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; Invalidate(); }
        }

        /// <summary>Rounded thumb.</summary>
        public bool Fillet
        {
            get { return fillet; }
            set { fillet = value; Invalidate(); }
        }

        public bool ShowArrow
        {
            get { return showArrow; }
            set { showArrow = value; Invalidate(); }
        }

        public bool KeyChangeValue { get; set; }

        public bool BitmapCache { get; set; }

        /// <summary>Thickness of the thumb across the bar in px (0 = the bar's thickness less 2).</summary>
        public int ScrollBarLenght { get; set; }

        public Padding ScrollBarPartitionWidth { get; set; }

        public Color ArrowNormalColor { get; set; }

        public Color ArrowHoverColor { get; set; }

        public Color ArrowPressColor { get; set; }

        public Color ScrollBarNormalColor { get; set; }

        public Color ScrollBarHoverColor { get; set; }

        public Color ScrollBarPressColor { get; set; }

        /// <summary>Share of the content that is in view (0–1); sets the thumb length. Set by the owner.</summary>
        internal double ThumbFraction
        {
            get { return thumbFraction; }
            set { thumbFraction = Math.Max(0, Math.Min(1, value)); Invalidate(); }
        }

        private bool Vertical
        {
            get { return orientation == Orientation.Vertical; }
        }

        private int Length
        {
            get { return Vertical ? Height : Width; }
        }

        private int Thickness
        {
            get { return Vertical ? Width : Height; }
        }

        private int ArrowSize
        {
            get { return showArrow ? Math.Min(Thickness, Length / 3) : 0; }
        }

        private int Track
        {
            get { return Math.Max(0, Length - 2 * ArrowSize); }
        }

        private int ThumbLength
        {
            get { return Math.Min(Track, Math.Max(Math.Min(Thickness, Track), (int)(Track * thumbFraction))); }
        }

        private int ThumbPos
        {
            get { return ArrowSize + (maximum == 0 ? 0 : (int)((long)(Track - ThumbLength) * value / maximum)); }
        }

        private int Along(MouseEventArgs e)
        {
            return Vertical ? e.Y : e.X;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            int p = Along(e);
            if (p < ArrowSize)
            {
                pressedArrow = -1;
                Value -= SmallChange;
            }
            else if (p >= Length - ArrowSize)
            {
                pressedArrow = 1;
                Value += SmallChange;
            }
            else if (p >= ThumbPos && p < ThumbPos + ThumbLength)
            {
                dragOffset = p - ThumbPos;
            }
            else
            {
                Value += p < ThumbPos ? -LargeChange : LargeChange;
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int free = Track - ThumbLength;
            if (dragOffset >= 0 && free > 0)
            {
                int pos = Along(e) - dragOffset - ArrowSize;
                Value = (int)Math.Round(pos * (double)maximum / free);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragOffset = -1;
            pressedArrow = 0;
            Invalidate();
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int a = ArrowSize;
            if (a > 0)
            {
                PaintArrow(g, -1, a);
                PaintArrow(g, 1, a);
            }
            int thick = ScrollBarLenght > 0 ? Math.Min(ScrollBarLenght, Thickness) : Math.Max(1, Thickness - 2);
            int inset = (Thickness - thick) / 2;
            Rectangle thumb = Vertical ? new Rectangle(inset, ThumbPos, thick, ThumbLength) : new Rectangle(ThumbPos, inset, ThumbLength, thick);
            Color color = dragOffset >= 0 ? ScrollBarPressColor : IsMouseEnter ? ScrollBarHoverColor : ScrollBarNormalColor;
            if (thumb.Width > 0 && thumb.Height > 0 && color.A > 0)
            {
                using (SolidBrush b = new SolidBrush(color))
                using (GraphicsPath path = DuiPaint.RoundPath(thumb, fillet ? thick : 0))
                {
                    g.FillPath(b, path);
                }
            }
            g.SmoothingMode = old;
        }

        private void PaintArrow(Graphics g, int end, int a)
        {
            Color color = pressedArrow == end ? ArrowPressColor : IsMouseEnter ? ArrowHoverColor : ArrowNormalColor;
            if (color.A == 0)
            {
                return;
            }
            float start = end < 0 ? 0 : Length - a;
            float c = Thickness / 2f, s = a / 4f, m = start + a / 2f;
            PointF[] tri = end < 0
                ? new[] { new PointF(c - s, m + s / 2), new PointF(c + s, m + s / 2), new PointF(c, m - s / 2) }
                : new[] { new PointF(c - s, m - s / 2), new PointF(c + s, m - s / 2), new PointF(c, m + s / 2) };
            if (!Vertical)
            {
                for (int i = 0; i < tri.Length; i++)
                {
                    tri[i] = new PointF(tri[i].Y, tri[i].X);
                }
            }
            using (SolidBrush b = new SolidBrush(color))
            {
                g.FillPolygon(b, tri);
            }
        }
    }
}
