/*
 * Draws a speech-bubble tooltip: a white box with a soft blue-grey shadow border and a small
 * upward-pointing arrow at the top centre, with the text inside. The constructor sizes the box
 * from an estimated text width and centres it horizontally under the given point. OnLayeredPaint
 * draws the shadow first, then the white fill, then the arrow interior, then the text.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace BelvoTia.IControl
{
    public class BelvoTiaPopoBox : DSkinBaseControl
    {
        Point point;
        Form parent;
        string text;
        private System.ComponentModel.IContainer components = null;

        public BelvoTiaPopoBox(string text, Point point, Form parent)
        {
            int len = GetLength(text, this.Font);
            // Width is the estimated text width plus 20, which leaves 10 px of padding on each
            // side to match the text's x offset of 10 in OnLayeredPaint.
            this.Size = new Size(len + 20, 37);
            this.BackColor = Color.Transparent;
            // Centring on point.X puts the arrow tip, drawn at Width / 2, directly at the given
            // point.
            this.Left = point.X - this.Size.Width / 2;
            this.Top = point.Y;
            this.point = point;
            this.parent = parent;
            this.text = text;
        }

        protected override void OnLayeredPaint(PaintEventArgs e)
        {
            // The shadow is three nested outlines drawn from the outside in, with alpha rising 20,
            // 60, 90. The outlines start at y = 5, which leaves the top 5 px for the arrow.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            //透明度20阴影
            using (Pen pen = new Pen(Color.FromArgb(20, 90, 130, 150))) e.Graphics.DrawRectangle(pen, 0, 5, this.Width - 1, this.Height - 6);
            //透明度60阴影
            using (Pen pen = new Pen(Color.FromArgb(60, 90, 130, 150))) e.Graphics.DrawRectangle(pen, 1, 6, this.Width - 3, this.Height - 8);
            //透明度90阴影
            using (Pen pen = new Pen(Color.FromArgb(90, 90, 130, 150))) e.Graphics.DrawRectangle(pen, 2, 7, this.Width - 5, this.Height - 10);

            //壹
            //透明度20
            using (Pen pen = new Pen(Color.FromArgb(20, 90, 130, 150))) e.Graphics.DrawLines(pen, new Point[] { new Point(this.Width / 2 - 5, 5), new Point(this.Width / 2, 0), new Point(this.Width / 2 + 5, 5) });
            //透明度60
            using (Pen pen = new Pen(Color.FromArgb(60, 90, 130, 150))) e.Graphics.DrawLines(pen, new Point[] { new Point(this.Width / 2 - 5, 6), new Point(this.Width / 2, 1), new Point(this.Width / 2 + 5, 6) });
            //透明度90
            using (Pen pen = new Pen(Color.FromArgb(90, 90, 130, 150))) e.Graphics.DrawLines(pen, new Point[] { new Point(this.Width / 2 - 5, 7), new Point(this.Width / 2, 2), new Point(this.Width / 2 + 5, 7) });

            // Antialiasing is turned off before the fill so the white rectangle and the
            // single-pixel arrow rows get hard edges with no blended seams.
            e.Graphics.SmoothingMode = SmoothingMode.Default;
            //内容区底色
            e.Graphics.FillRectangle(Brushes.White, 3, 8, this.Width - 6, this.Height - 11);

            //贰
            e.Graphics.DrawLine(Pens.White, this.Width / 2, 3, this.Width / 2, 3);
            // Each row is one pixel wider on each side than the row above, from y = 3 to y = 7.
            // This fills the arrow white and covers the shadow outlines' top edges under it.
            e.Graphics.DrawLine(Pens.White, this.Width / 2 - 1, 4, this.Width / 2 + 1, 4);
            e.Graphics.DrawLine(Pens.White, this.Width / 2 - 2, 5, this.Width / 2 + 2, 5);
            e.Graphics.DrawLine(Pens.White, this.Width / 2 - 3, 6, this.Width / 2 + 3, 6);
            e.Graphics.DrawLine(Pens.White, this.Width / 2 - 4, 7, this.Width / 2 + 4, 7);

            e.Graphics.DrawString(text, this.Font, Brushes.Black, 10f, 15f);

            base.OnPaint(e);
        }

        /// <summary>
        /// Estimates the text's pixel width. A character that encodes to one byte in
        /// Encoding.Default counts half of 0.9 × font height; any other character counts the full
        /// amount. For example, with font height 12, "ab中" gives 5.4 + 5.4 + 10.8 = 21.6, and
        /// Convert.ToInt32 rounds that to 22.
        /// </summary>
        private static int GetLength(string st, Font f)
        {
            if (string.IsNullOrEmpty(st)) { return 0; }
            double w = f.Height * 0.9;
            double wd = w / 2;
            double length = 0;
            foreach (char item in st.ToCharArray())
            {
                if (System.Text.Encoding.Default.GetBytes(item.ToString()).Length == 1)
                {
                    length += wd;
                }
                else
                {
                    length += w;
                }
            }
            return Convert.ToInt32(length);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
