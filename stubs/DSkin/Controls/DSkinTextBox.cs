// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>A text box that shows a watermark while it is empty and a border coloured by its state.</summary>
    public class DSkinTextBox : TextBox
    {
        private const int WmPaint = 0x000F;
        private bool hover;

        public DSkinTextBox()
        {
            FocusedBorderColor = Color.FromArgb(86, 157, 229);
        }

        public bool BitmapCache { get; set; }

        public Color BorderColor { get; set; }

        public Color HoverBorderColor { get; set; }

        public Color FocusedBorderColor { get; set; }

        public Color TransparencyKey { get; set; }

        public Color WaterColor { get; set; }

        public Font WaterFont { get; set; }

        /// <summary>Shown in WaterColor and WaterFont at WaterTextOffset while the box is empty.</summary>
        public string WaterText { get; set; }

        public Point WaterTextOffset { get; set; }

        public TextRenderingHint WaterTextTextRenderMode { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != WmPaint)
            {
                return;
            }
            using (Graphics g = CreateGraphics())
            using (Pen pen = new Pen(Focused ? FocusedBorderColor : hover ? HoverBorderColor : BorderColor))
            {
                if (TextLength == 0)
                {
                    Rectangle r = ClientRectangle;
                    r.Offset(WaterTextOffset);
                    DuiPaint.Text(g, WaterText, WaterFont ?? Font, WaterColor, r, ContentAlignment.MiddleLeft, false, WaterTextTextRenderMode);
                }
                g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }
    }
}
