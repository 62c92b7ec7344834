// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;

namespace DSkin.DirectUI
{
    /// <summary>Per-side borders painted inside an element's bounds.</summary>
    public class DuiBorders
    {
        private readonly Control owner;
        private int left, top, right, bottom;
        private Color leftColor = Color.Black, topColor = Color.Black, rightColor = Color.Black, bottomColor = Color.Black;

        public DuiBorders(Control owner)
        {
            this.owner = owner;
        }

        public int LeftWidth { get { return left; } set { left = value; owner.Invalidate(); } }
        public int TopWidth { get { return top; } set { top = value; owner.Invalidate(); } }
        public int RightWidth { get { return right; } set { right = value; owner.Invalidate(); } }
        public int BottomWidth { get { return bottom; } set { bottom = value; owner.Invalidate(); } }
        public Color LeftColor { get { return leftColor; } set { leftColor = value; owner.Invalidate(); } }
        public Color TopColor { get { return topColor; } set { topColor = value; owner.Invalidate(); } }
        public Color RightColor { get { return rightColor; } set { rightColor = value; owner.Invalidate(); } }
        public Color BottomColor { get { return bottomColor; } set { bottomColor = value; owner.Invalidate(); } }

        public int AllWidth
        {
            get { return left; }
            set { left = top = right = bottom = value; owner.Invalidate(); }
        }

        public Color AllColor
        {
            get { return leftColor; }
            set { leftColor = topColor = rightColor = bottomColor = value; owner.Invalidate(); }
        }

        internal void Draw(Graphics g, Size size)
        {
            Fill(g, leftColor, 0, 0, left, size.Height);
            Fill(g, topColor, 0, 0, size.Width, top);
            Fill(g, rightColor, size.Width - right, 0, right, size.Height);
            Fill(g, bottomColor, 0, size.Height - bottom, size.Width, bottom);
        }

        private static void Fill(Graphics g, Color c, int x, int y, int w, int h)
        {
            if (w > 0 && h > 0 && c.A > 0)
            {
                using (SolidBrush b = new SolidBrush(c))
                {
                    g.FillRectangle(b, x, y, w, h);
                }
            }
        }
    }

    /// <summary>Rounded background and outline of an element or control.</summary>
    public class DuiBackgroundRender
    {
        private readonly Control owner;
        private int radius, borderWidth = 1;
        private bool renderBorders;
        private Color borderColor = Color.Gray;

        public DuiBackgroundRender(Control owner)
        {
            this.owner = owner;
        }

        public int Radius { get { return radius; } set { radius = value; owner.Invalidate(); } }
        public int BorderWidth { get { return borderWidth; } set { borderWidth = value; owner.Invalidate(); } }
        public bool RenderBorders { get { return renderBorders; } set { renderBorders = value; owner.Invalidate(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; owner.Invalidate(); } }

        internal void DrawOutline(Graphics g, Size size)
        {
            if (!renderBorders || borderWidth <= 0 || borderColor.A == 0)
            {
                return;
            }
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float half = borderWidth / 2f;
            using (Pen pen = new Pen(borderColor, borderWidth))
            using (GraphicsPath path = DuiPaint.RoundPath(new RectangleF(half, half, size.Width - borderWidth, size.Height - borderWidth), radius))
            {
                g.DrawPath(pen, path);
            }
            g.SmoothingMode = old;
        }
    }

    /// <summary>Drawing shared by the Dui elements and the DSkin controls.</summary>
    internal static class DuiPaint
    {
        public static GraphicsPath RoundPath(RectangleF r, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            float d = Math.Min(radius, Math.Min(r.Width, r.Height));
            if (d < 2)
            {
                path.AddRectangle(r);
                return path;
            }
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>Fills the background colour and image, rounded when a radius is given.</summary>
        public static void Background(Graphics g, Size size, Color back, Image image, ImageLayout layout, bool sudoku, Padding part, int radius)
        {
            Rectangle r = new Rectangle(Point.Empty, size);
            GraphicsState state = g.Save();
            if (radius > 1)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath path = RoundPath(r, radius))
                {
                    g.SetClip(path, CombineMode.Intersect);
                }
            }
            if (back.A > 0)
            {
                using (SolidBrush b = new SolidBrush(back))
                {
                    g.FillRectangle(b, r);
                }
            }
            if (image != null)
            {
                if (sudoku)
                {
                    Sudoku(g, image, r, part);
                }
                else
                {
                    Image(g, image, r, layout);
                }
            }
            g.Restore(state);
        }

        public static void Image(Graphics g, Image image, Rectangle r, ImageLayout layout)
        {
            switch (layout)
            {
                case ImageLayout.None:
                    g.DrawImage(image, r.X, r.Y, image.Width, image.Height);
                    break;
                case ImageLayout.Stretch:
                    g.DrawImage(image, r);
                    break;
                case ImageLayout.Center:
                    g.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
                    break;
                case ImageLayout.Zoom:
                    g.DrawImage(image, Zoom(image.Size, r));
                    break;
                default:
                    using (TextureBrush brush = new TextureBrush(image, WrapMode.Tile))
                    {
                        brush.TranslateTransform(r.X, r.Y);
                        g.FillRectangle(brush, r);
                    }
                    break;
            }
        }

        /// <summary>Draws a picture inside a rectangle as a PictureBox does for the size mode.</summary>
        public static void Picture(Graphics g, Image image, Rectangle r, PictureBoxSizeMode mode)
        {
            switch (mode)
            {
                case PictureBoxSizeMode.StretchImage:
                    g.DrawImage(image, r);
                    break;
                case PictureBoxSizeMode.Zoom:
                    g.DrawImage(image, Zoom(image.Size, r));
                    break;
                case PictureBoxSizeMode.CenterImage:
                    g.DrawImage(image, Align(image.Size, r, ContentAlignment.MiddleCenter, Point.Empty));
                    break;
                default:
                    g.DrawImage(image, r.X, r.Y, image.Width, image.Height);
                    break;
            }
        }

        public static Rectangle Zoom(Size image, Rectangle r)
        {
            if (image.Width == 0 || image.Height == 0)
            {
                return r;
            }
            float scale = Math.Min(r.Width / (float)image.Width, r.Height / (float)image.Height);
            int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
            return new Rectangle(r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
        }

        /// <summary>Nine-slice drawing: the corners keep their size, the edges and the centre stretch.</summary>
        public static void Sudoku(Graphics g, Image image, Rectangle r, Padding p)
        {
            int iw = image.Width, ih = image.Height;
            int[] sx = { 0, p.Left, iw - p.Right, iw };
            int[] sy = { 0, p.Top, ih - p.Bottom, ih };
            int[] dx = { r.X, r.X + p.Left, r.Right - p.Right, r.Right };
            int[] dy = { r.Y, r.Y + p.Top, r.Bottom - p.Bottom, r.Bottom };
            InterpolationMode old = g.InterpolationMode;
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            using (ImageAttributesHolder attr = new ImageAttributesHolder())
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        Rectangle dest = Rectangle.FromLTRB(dx[i], dy[j], dx[i + 1], dy[j + 1]);
                        Rectangle src = Rectangle.FromLTRB(sx[i], sy[j], sx[i + 1], sy[j + 1]);
                        if (dest.Width > 0 && dest.Height > 0 && src.Width > 0 && src.Height > 0)
                        {
                            g.DrawImage(image, dest, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attr.Attributes);
                        }
                    }
                }
            }
            g.InterpolationMode = old;
        }

        /// <summary>A button's face: its state image, or its fill (flat or glossy) and border along the path; then its icon.</summary>
        public static void Face(Graphics g, Rectangle r, GraphicsPath path, Image state, bool adaptImage, bool sudoku, Color fill, bool pureColor,
            Color border, int borderWidth, Image icon, Size iconSize, ContentAlignment iconAlign, Point iconOffset)
        {
            if (state != null)
            {
                if (sudoku)
                {
                    Sudoku(g, state, r, new Padding(Math.Min(state.Width, state.Height) / 3));
                }
                else if (adaptImage)
                {
                    g.DrawImage(state, r);
                }
                else
                {
                    g.DrawImage(state, Align(state.Size, r, ContentAlignment.MiddleCenter, Point.Empty));
                }
            }
            else
            {
                SmoothingMode old = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (fill.A > 0)
                {
                    using (Brush b = pureColor || r.Height < 2 ? (Brush)new SolidBrush(fill)
                        : new LinearGradientBrush(r, ControlPaint.Light(fill, 0.3f), fill, LinearGradientMode.Vertical))
                    {
                        g.FillPath(b, path);
                    }
                }
                if (borderWidth > 0 && border.A > 0)
                {
                    using (Pen pen = new Pen(border, borderWidth))
                    {
                        g.DrawPath(pen, path);
                    }
                }
                g.SmoothingMode = old;
            }
            if (icon != null)
            {
                g.DrawImage(icon, Align(iconSize.IsEmpty ? icon.Size : iconSize, r, iconAlign, iconOffset));
            }
        }

        /// <summary>Image placed inside a rectangle by an alignment and an offset.</summary>
        public static Rectangle Align(Size item, Rectangle r, ContentAlignment align, Point offset)
        {
            int x = r.X, y = r.Y;
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                x = r.X + (r.Width - item.Width) / 2;
            }
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x = r.Right - item.Width;
            }
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                y = r.Y + (r.Height - item.Height) / 2;
            }
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = r.Bottom - item.Height;
            }
            return new Rectangle(x + offset.X, y + offset.Y, item.Width, item.Height);
        }

        private static StringFormat Format(ContentAlignment align, bool ellipsis)
        {
            StringFormat f = new StringFormat();
            int a = (int)align;
            f.Alignment = (a & 0x111) != 0 ? StringAlignment.Near : (a & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
            f.LineAlignment = a < 0x10 ? StringAlignment.Near : a < 0x100 ? StringAlignment.Center : StringAlignment.Far;
            if (ellipsis)
            {
                f.Trimming = StringTrimming.EllipsisCharacter;
                f.FormatFlags |= StringFormatFlags.LineLimit;
            }
            return f;
        }

        public static void Text(Graphics g, string text, Font font, Color color, Rectangle r, ContentAlignment align, bool ellipsis, TextRenderingHint hint)
        {
            if (string.IsNullOrEmpty(text) || color.A == 0)
            {
                return;
            }
            g.TextRenderingHint = hint;
            using (SolidBrush b = new SolidBrush(color))
            using (StringFormat f = Format(align, ellipsis))
            {
                g.DrawString(text, font, b, r, f);
            }
        }

        /// <summary>Size of a text drawn with the given font, as the labels measure it.</summary>
        public static Size Measure(string text, Font font)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new Size(0, font.Height);
            }
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                SizeF s = g.MeasureString(text, font);
                return new Size((int)Math.Ceiling(s.Width), (int)Math.Ceiling(s.Height));
            }
        }

        /// <summary>Paints the part of the parent that a transparent or translucent control stands on.</summary>
        public static void ParentThrough(Control c, PaintEventArgs e, Action<Control, PaintEventArgs> background, Action<Control, PaintEventArgs> paint)
        {
            Control parent = c.Parent;
            if (parent == null)
            {
                return;
            }
            GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-c.Left, -c.Top);
            Rectangle clip = e.ClipRectangle;
            clip.Offset(c.Location);
            PaintEventArgs pe = new PaintEventArgs(e.Graphics, clip);
            background(parent, pe);
            paint(parent, pe);
            e.Graphics.Restore(state);
        }

        /// <summary>Paints the siblings that stand below a transparent element and overlap it, lowest first.</summary>
        public static void SiblingsBelow(Control c, PaintEventArgs e, Action<Control, PaintEventArgs> background, Action<Control, PaintEventArgs> paint)
        {
            Control.ControlCollection siblings = c.Parent.Controls;
            for (int i = siblings.Count - 1; i > siblings.IndexOf(c); i--)
            {
                Control s = siblings[i];
                if (!s.Visible || !s.Bounds.IntersectsWith(c.Bounds))
                {
                    continue;
                }
                GraphicsState state = e.Graphics.Save();
                e.Graphics.TranslateTransform(s.Left - c.Left, s.Top - c.Top);
                Rectangle clip = e.ClipRectangle;
                clip.Offset(c.Left - s.Left, c.Top - s.Top);
                PaintEventArgs pe = new PaintEventArgs(e.Graphics, clip);
                background(s, pe);
                paint(s, pe);
                e.Graphics.Restore(state);
            }
        }

        private sealed class ImageAttributesHolder : IDisposable
        {
            public readonly System.Drawing.Imaging.ImageAttributes Attributes = new System.Drawing.Imaging.ImageAttributes();

            public ImageAttributesHolder()
            {
                Attributes.SetWrapMode(WrapMode.TileFlipXY);
            }

            public void Dispose()
            {
                Attributes.Dispose();
            }
        }
    }
}
