/*
 * Shows a zoomed image and lets the user drag a square selection over it, then crops the pixels
 * visible under the selection and passes them to OnSelectedImage subscribers. While no button is
 * held, OnMouseMove hit-tests the grips and selection to pick _sizeGrip and the cursor. While the
 * left button is held, ChangeSelctImageRect reshapes the raw bounds, ImageBoundsToRect squares
 * them, SetSelectRecSite pulls the square back inside the control, and the SelectImageRect setter
 * rebuilds the grips. A button release or a new ImgPath runs GetImage. OnLayeredPaint draws frame,
 * thirds guides and grips, and dims the area outside.
 */
namespace BelvoTia.IControl
{
    using DSkin.Common;
    using DSkin.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using BelvoTia.Properties;
    using System.Collections.Generic;
    using System.Drawing.Imaging;

    public class BelvoTiaImageCropper : DSkin.Controls.DSkinPictureBox
    {
        /// <summary>
        /// Holds the press point when a new selection is drawn. A move or resize step replaces it
        /// with the latest pointer position, so those steps apply increments.
        /// </summary>
        private Point _mouseDownPoint;
        private Boolean _mouseDown;

        /// <summary>
        /// Unnormalised dragged rectangle, which may have negative width or height;
        /// _selectImageRect is the displayed square derived from it.
        /// </summary>
        private Rectangle _selectImageBounds;
        /// <summary>
        /// Grip under the pointer. It is set only while no button is held, so the grip chosen
        /// before pressing stays in force for the whole drag.
        /// </summary>
        private SizeGrip _sizeGrip;

        private Rectangle _selectImageRect;
        private Image _image24;
        private Image _image60;
        private Image _image100;
        private string _imgPath;
        private Bitmap _sourceImg;
        private System.ComponentModel.IContainer components;
        private Bitmap _nonepng = BelvoTia.Properties.Resources.png;

        static readonly Font TextFont = new Font("Times New Roman", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// Eight 5x5 handle rectangles keyed by grip; empty until a non-empty selection has been
        /// assigned.
        /// </summary>
        private Dictionary<SizeGrip, Rectangle> _sizeGripRectList = new Dictionary<SizeGrip, Rectangle>();
        private DSkinPictureBox pMiddle = new DSkinPictureBox();//图片显示    
        private CaptureImageToolColorTable _colorTable = new CaptureImageToolColorTable();
        /// <summary>
        /// Any non-empty assignment rebuilds the grip rectangles; an empty one leaves the previous
        /// grips in place.
        /// </summary>
        internal Rectangle SelectImageRect
        {
            get { return _selectImageRect; }
            set
            {
                _selectImageRect = value;
                if (!_selectImageRect.IsEmpty)
                {
                    CalCulateSizeGripRect();
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CaptureImageToolColorTable ColorTable
        {
            get { return _colorTable; }
            set { _colorTable = value; }
        }

        public Image Image24
        {
            get { return _image24; }
            set { _image24 = value; }
        }
        public Image Image60
        {
            get { return _image60; }
            set { _image60 = value; }
        }
        public Image Image100
        {
            get { return _image100; }
            set { _image100 = value; }
        }
        public Bitmap SourceImg
        {
            get { return _sourceImg; }
            set { _sourceImg = value; }
        }
        public string ImgPath
        {
            get { return this._imgPath; }
            set
            {
                this._imgPath = value;
                if (!String.IsNullOrEmpty(this._imgPath))
                {
                    // SourceImg and the displayed Image come from separate loads of the same file,
                    // so changes to one bitmap do not reach the other.
                    SourceImg = (Bitmap)Bitmap.FromFile(this._imgPath);

                    Image img = Bitmap.FromFile(this._imgPath);
                    this.Image = img;
                    // Re-assigns the current selection to both fields, which matches the bounds to
                    // it and recomputes the grips. The selection is then cropped from the new
                    // image.
                    SelectImageRect = _selectImageBounds = _selectImageRect;
                    this.Invalidate();
                    GetImage();
                }
            }
        }

        //图片旋转90度
        public Bitmap KiRotate90(Bitmap img)
        {
            // Rotates the bitmap in place and returns the same instance; any exception, such as
            // one from a null bitmap, yields null.
            try
            {
                img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                return img;
            }
            catch
            {
                return null;
            }
        }


        public BelvoTiaImageCropper()
        {
            InitializeComponent();
            this.BackgroundImage = _nonepng;
            this.BackgroundImageLayout = ImageLayout.Tile;
            this.SizeMode = PictureBoxSizeMode.Zoom;
        }

        /// <summary>
        /// The image is drawn into a copy of the control's size where Zoom shows it, so the
        /// selection, in control coordinates, maps one-to-one to pixels of that copy and cuts what
        /// the user sees under it. For example, a 400x300 control always yields a 400x300 copy
        /// whatever the source size. Any exception, such as a null Image or a selection outside the
        /// copy, which makes Clone throw, is swallowed and no event is raised.
        /// </summary>
        public void GetImage()
        {
            //截取完成
            try
            {
                using (Graphics g = pMiddle.CreateGraphics())//设置画布
                using (Bitmap result = new Bitmap(this.Width, this.Height))
                {
                    using (Graphics rg = Graphics.FromImage(result))
                    {
                        // Example: an 800x400 image in a 400x300 control gives scale min(0.5,
                        // 0.75) = 0.5. It is drawn 400x200 at (0, 50), matching where Zoom shows
                        // it.
                        float scale = Math.Min((float)this.Width / this.Image.Width, (float)this.Height / this.Image.Height);
                        int w = (int)(this.Image.Width * scale), h = (int)(this.Image.Height * scale);
                        rg.DrawImage(this.Image, (this.Width - w) / 2, (this.Height - h) / 2, w, h);
                    }
                    System.Drawing.Bitmap bitmapResult = result.Clone(_selectImageRect, System.Drawing.Imaging.PixelFormat.Undefined);
                    g.DrawImage(bitmapResult, _selectImageRect);//将所截的图输出                    
                    // The cropped bitmap is not disposed here, so subscribers get one that stays
                    // valid after this method returns.
                    SelectedImage(bitmapResult);
                }
            }
            catch
            { }
        }

        public delegate void OnSelectedImageEventHandler(Bitmap img);
        public event OnSelectedImageEventHandler OnSelectedImage;
       
        private void SelectedImage(Bitmap img)
        {
            if (OnSelectedImage != null)
            {
                OnSelectedImage(img);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The reshape may leave the square partly outside the control; SetSelectRecSite pulls
            // it back before the repaint.
            if (_mouseDown)
            {
                ChangeSelctImageRect(e.Location);
                SetSelectRecSite();
                this.Invalidate();
            }
            else
            {
                SetSizeGrip(e.Location);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {

                _mouseDown = true;
                _mouseDownPoint = e.Location;
            }

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)
            {
                _mouseDown = false;
            }
            // Runs for any button, so every release re-crops and raises OnSelectedImage again,
            // even without a drag.
            GetImage();
        }

        protected override void OnLayeredPaint(PaintEventArgs e)
        {
            // Base painting comes first, so the image lies beneath the frame and the dimming.
            base.OnLayeredPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle boundsRectangle = SelectImageRect;

            var colorTable = this.ColorTable;

            using (var borderPen = new Pen(colorTable.BorderColor))
            {
                g.DrawRectangle(borderPen, boundsRectangle);
                // The border is drawn solid before the dash pattern is set, so only the guide
                // lines come out dashed.
                borderPen.DashStyle = DashStyle.Custom;
                borderPen.DashPattern = new Single[] { 5, 5 };
                // Thirds use integer division: a 100-pixel side gives steps of 33, so guides fall
                // at offsets 33 and 66.
                var eHeight = boundsRectangle.Height / 3;
                for (int i = 1; i < 3; i++)
                {
                    g.DrawLine(borderPen, boundsRectangle.X, boundsRectangle.Y + eHeight * i, boundsRectangle.X + boundsRectangle.Width, boundsRectangle.Y + eHeight * i);
                }
                var eWidth = boundsRectangle.Width / 3;
                for (int i = 1; i < 3; i++)
                {
                    g.DrawLine(borderPen, boundsRectangle.X + eWidth * i, boundsRectangle.Y, boundsRectangle.X + eWidth * i, boundsRectangle.Y + boundsRectangle.Height);
                }
                using (var pressedBrush = new SolidBrush(colorTable.BackColorPressed))
                {
                    foreach (var rect in _sizeGripRectList.Values)
                    {
                        g.FillRectangle(pressedBrush, rect);
                    }
                }
            }
            // With a zero-size selection, as before the first drag, no dimming is drawn and the
            // whole image stays bright.
            if (SelectImageRect.Width != 0)
            {
                if (SelectImageRect.Height != 0)
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(boundsRectangle, boundsRectangle.Width, RoundStyle.All, true))
                    using (Region region = new Region(path))
                    {
                        // Removing the selection from the clip makes the overlay below darken only
                        // the area around it. The exclusion lasts for the rest of this paint.
                        e.Graphics.ExcludeClip(region);
                    }
                    // Alpha 0x96 is 150 of 255, a partly transparent black.
                    using (var brush = new SolidBrush(Color.FromArgb(0x96, Color.Black)))
                    {
                        Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                        g.FillRectangle(brush, rect);
                    }
                }
            }
        }

        private void CalCulateSizeGripRect()
        {
            var rect = SelectImageRect;
            int left = rect.X, top = rect.Y, centerX = left + rect.Width / 2, centerY = top + rect.Height / 2;

            var result = _sizeGripRectList;
            // Clearing first lets Add be used on every rebuild without duplicate-key exceptions.
            result.Clear();

            // Each handle is 5x5 and starts two pixels before its anchor, so it is centred on it.
            // For a selection at (10, 20) sized 100x100, TopLeft is at (8, 18) and Right at (108,
            // 68).
            result.Add(SizeGrip.TopLeft, new Rectangle(left - 2, top - 2, 5, 5));
            result.Add(SizeGrip.TopRight, new Rectangle(rect.Right - 2, top - 2, 5, 5));
            result.Add(SizeGrip.BottomLeft, new Rectangle(left - 2, rect.Bottom - 2, 5, 5));
            result.Add(SizeGrip.BottomRight, new Rectangle(rect.Right - 2, rect.Bottom - 2, 5, 5));
            result.Add(SizeGrip.Top, new Rectangle(centerX - 2, top - 2, 5, 5));
            result.Add(SizeGrip.Bottom, new Rectangle(centerX - 2, rect.Bottom - 2, 5, 5));
            result.Add(SizeGrip.Left, new Rectangle(left - 2, centerY - 2, 5, 5));
            result.Add(SizeGrip.Right, new Rectangle(rect.Right - 2, centerY - 2, 5, 5));
        }

        /// <summary>
        /// 更改选择区域
        /// </summary>
        /// <param name="point"></param>
        private void ChangeSelctImageRect(Point point)
        {
            // Works on the raw bounds, not the square, so an edge dragged past the opposite one
            // gives a negative width that ImageBoundsToRect flips.
            var rect = _selectImageBounds;
            int left = rect.Left, top = rect.Top, right = rect.Right, bottom = rect.Bottom;
            bool offset = false;
            switch (_sizeGrip)
            {
                case SizeGrip.None:
                    // A drag that starts on no grip and outside the selection draws a new one from
                    // the press point, which stays the anchor for the whole drag.
                    SelectImageRect = GetSelectImageRect(point);
                    return;
                case SizeGrip.All:
                    // Moves by the distance since the previous mouse position, which the method
                    // stores at its end, so the whole drag sums these steps.
                    rect.Offset(point.X - _mouseDownPoint.X, point.Y - _mouseDownPoint.Y);
                    offset = true;
                    break;
                case SizeGrip.TopLeft:
                    left = point.X;
                    top = point.Y;
                    break;
                case SizeGrip.TopRight:
                    right = point.X;
                    top = point.Y;
                    break;
                case SizeGrip.Left:
                    left = point.X;
                    break;
                case SizeGrip.BottomLeft:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case SizeGrip.Bottom:
                    bottom = point.Y;
                    break;
                case SizeGrip.Right:
                    right = point.X;
                    break;
                case SizeGrip.BottomRight:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case SizeGrip.Top:
                    top = point.Y;
                    break;
            }
            // Example: bounds (10, 10, 50, 50) dragged by BottomRight to (80, 70) become width 70
            // and height 60. ImageBoundsToRect turns them into a 70x70 square while the raw bounds
            // keep 70x60.
            if (!offset)
            {
                rect.X = left;
                rect.Y = top;
                rect.Width = right - left;
                rect.Height = bottom - top;
            }

            _mouseDownPoint = point;
            _selectImageBounds = rect;
            SelectImageRect = ImageBoundsToRect(rect);
        }
        /// <summary>
        /// 获取选择区域
        /// </summary>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        private Rectangle GetSelectImageRect(Point endPoint)
        {
            // FromLTRB keeps the press point as one corner and the pointer as the other, which
            // allows a negative size when dragging up or left.
            _selectImageBounds = Rectangle.FromLTRB(_mouseDownPoint.X, _mouseDownPoint.Y, endPoint.X, endPoint.Y);
            return ImageBoundsToRect(_selectImageBounds);
        }
        /// <summary>
        /// 设置大小区域
        /// </summary>
        /// <param name="point"></param>
        private void SetSizeGrip(Point point)
        {
            _sizeGrip = SizeGrip.None;
            // Grips are tested before the selection body, so a handle on the edge wins over moving
            // the whole square.
            foreach (var kv in _sizeGripRectList)
            {
                if (kv.Value.Contains(point))
                {
                    _sizeGrip = kv.Key;
                    break;
                }
            }
            // Outside every grip and the square, _sizeGrip stays None, and pressing there starts a
            // fresh selection.
            if (_sizeGrip == SizeGrip.None)
            {
                if (SelectImageRect.Contains(point))
                {
                    _sizeGrip = SizeGrip.All;
                }
            }
            var cursor = Cursors.Default;
            switch (_sizeGrip)
            {
                case SizeGrip.TopLeft:
                case SizeGrip.BottomRight:
                    cursor = Cursors.SizeNWSE;
                    break;
                case SizeGrip.TopRight:
                case SizeGrip.BottomLeft:
                    cursor = Cursors.SizeNESW;
                    break;
                case SizeGrip.Top:
                case SizeGrip.Bottom:
                    cursor = Cursors.SizeNS;
                    break;
                case SizeGrip.Left:
                case SizeGrip.Right:
                    cursor = Cursors.SizeWE;
                    break;
                case SizeGrip.All:
                    cursor = Cursors.SizeAll;
                    break;
            }
            this.Cursor = cursor;
        }
        /// <summary>
        /// 限制选择
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        private Rectangle ImageBoundsToRect(Rectangle bounds)
        {
            // Normalises the rectangle to a top-left corner and a size of at least 1, then makes
            // it square using the longer side, growing right and down. Example: X 50, width -30,
            // height 10 gives X 20 and a 30x30 square.
            Rectangle result = bounds;
            int left = 0, top = 0;
            left = Math.Min(result.X, result.Right);
            top = Math.Min(result.Y, result.Bottom);
            // Setting X keeps Width unchanged, so Math.Abs below still sees the original signed
            // width.
            result.X = left;
            result.Y = top;
            int width = 0, height = 0;
            width = Math.Max(1, Math.Abs(result.Width));
            height = Math.Max(1, Math.Abs(result.Height));
            result.Width = result.Height = Math.Max(width, height);
            return result;
        }
        /// <summary>
        /// 显示选择截取图片大小
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        private void DrawImageSizeInfo(Graphics g, Rectangle rect)
        {
            // Draws a black label with the selection's size near its top-left corner, shifting it
            // left when it would pass the screen's right edge.
            String text = String.Format("{0}x{1}", rect.Width, rect.Height);
            var textSize = TextRenderer.MeasureText(text, TextFont);
            var screenBounds = Screen.GetBounds(this);
            int x = 0;
            int y = 0;
            if ((rect.X + textSize.Width) > (screenBounds.Right - 3))
            {
                x = screenBounds.Right - textSize.Width - 3;
            }
            else
            {
                x = rect.X + 2;
            }
            if ((rect.Y - textSize.Width) < (screenBounds.Y + 3))
            {
                y = rect.Y + 2;
            }
            else
            {
                y = rect.Y - textSize.Height - 2;
            }
            var drawRect = new Rectangle(x, y, textSize.Width, textSize.Height);
            g.FillRectangle(Brushes.Black, drawRect);
            TextRenderer.DrawText(g, text, TextFont, drawRect, Color.White);
        }
        /// <summary>
        /// 设置截取框位置
        /// </summary>
        private void SetSelectRecSite()
        {
            // Pulls the square back inside the control by moving it rather than shrinking it: on a
            // 400-wide control, a square at X 350 with side 100 moves to X 300. A negative left or
            // top is set to 1.
            var selectImageRect = _selectImageRect;
            bool isChange = false;
            if (selectImageRect.X + selectImageRect.Width > this.Width)
            {
                selectImageRect.X = this.Width - selectImageRect.Width;
                selectImageRect.Width = Math.Min(this.Width, selectImageRect.Width);
                isChange = true;
            }
            if (selectImageRect.Y + selectImageRect.Height > this.Height)
            {
                selectImageRect.Y = this.Height - selectImageRect.Height;
                selectImageRect.Height = Math.Min(this.Height, selectImageRect.Height);
                isChange = true;
            }
            if (selectImageRect.X < 0)
            {
                selectImageRect.X = 1;
                isChange = true;
            }
            if (selectImageRect.Y < 0)
            {
                selectImageRect.Y = 1;
                isChange = true;
            }

            if (isChange)
            {
                // Only a changed square is written back, and to both fields, so the next drag step
                // continues from the corrected position.
                SelectImageRect = _selectImageBounds = selectImageRect;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Fixed palette for the cropper; the getters are virtual so a subclass can supply other
    /// colours. OnLayeredPaint uses BorderColor for the frame and guides and BackColorPressed for
    /// the grips.
    /// </summary>
    public class CaptureImageToolColorTable
    {
        private static readonly Color _borderColor = Color.FromArgb(0x41, 0xAD, 0xEC);
        private static readonly Color _backColorNormal = Color.FromArgb(0xFF, 0xFF, 0xFF);
        private static readonly Color _backColorHover = Color.FromArgb(0x41, 0xAD, 0xEC);
        private static readonly Color _backColorPressed = Color.FromArgb(24, 142, 206);
        private static readonly Color _foreColor = Color.FromArgb(12, 83, 124);

        public virtual Color BorderColor
        {
            get { return _borderColor; }
        }

        public virtual Color BackColorNormal
        {
            get { return _backColorNormal; }
        }

        public virtual Color BackColorHover
        {
            get { return _backColorHover; }
        }

        public virtual Color BackColorPressed
        {
            get { return _backColorPressed; }
        }

        public virtual Color ForeColor
        {
            get { return _foreColor; }
        }
    }
}
