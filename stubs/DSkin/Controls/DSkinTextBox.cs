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
        private string waterText = string.Empty;
        private bool hover;

        public DSkinTextBox()
        {
            BorderColor = Color.FromArgb(171, 173, 179);
            HoverBorderColor = Color.FromArgb(126, 180, 234);
            FocusedBorderColor = Color.FromArgb(86, 157, 229);
            WaterColor = Color.FromArgb(127, 127, 127);
        }

        public bool BitmapCache { get; set; }

        public Color BorderColor { get; set; }

        public Color HoverBorderColor { get; set; }

        public Color FocusedBorderColor { get; set; }

        public Color TransparencyKey { get; set; }

        public Color WaterColor { get; set; }

        public Font WaterFont { get; set; }

        /// <summary>Shown in WaterColor and WaterFont at WaterTextOffset while the box is empty.</summary>
        public string WaterText
        {
            get { return waterText; }
            set { waterText = value ?? string.Empty; Invalidate(); }
        }

        public Point WaterTextOffset { get; set; }

        public TextRenderingHint WaterTextTextRenderMode { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WmPaint && IsHandleCreated)
            {
                using (Graphics g = CreateGraphics())
                {
                    PaintOver(g);
                }
            }
        }

        private void PaintOver(Graphics g)
        {
            if (TextLength == 0 && waterText.Length > 0 && WaterColor.A > 0)
            {
                Rectangle r = ClientRectangle;
                r.Offset(WaterTextOffset);
                DuiPaint.Text(g, waterText, WaterFont ?? Font, WaterColor, r, ContentAlignment.MiddleLeft, false, WaterTextTextRenderMode);
            }
            Color border = Focused ? FocusedBorderColor : hover ? HoverBorderColor : BorderColor;
            if (border.A > 0)
            {
                using (Pen pen = new Pen(border))
                {
                    g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                }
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
