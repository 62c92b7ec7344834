/*
 * Paints a panel with a gradient title bar, a one-pixel line under it and the title text,
 * optionally inside a drop shadow drawn from a generated background image. Padding carries the
 * layout: its top always reserves TitleHeight, plus ShadowWidth when the shadow is on, so child
 * content starts below the title. The shadow-related setters call SetBackGroudImage to rebuild
 * padding and image, then invalidate. Most title setters only store their value, which takes
 * effect at the next paint; TitleName alone forces an immediate Refresh.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;
namespace BelvoTia.IControl
{
    public class BelvoTiaGroupPanel : DSkinPanel
    {
        private System.ComponentModel.IContainer components;

        #region 属性
        private Point _closeButtonOffRightPoint = new Point(0, 0);
        /// <summary>
        /// 收缩按钮右偏移量
        /// </summary>
        [Category("GroupPanel"), Description("收缩按钮右偏移量"), Browsable(false)]
        public Point CloseButtonOffRightPoint
        {
            get { return _closeButtonOffRightPoint; }
            set { _closeButtonOffRightPoint = value; }
        }

        private Point _offPoint = new Point(2, 5);
        /// <summary>
        /// 标题左上边距偏移量
        /// </summary>
        [Category("GroupPanel"), Description("标题左上边距偏移量")]
        public Point TitleOffPoint
        {
            get { return _offPoint; }
            set { _offPoint = value; }
        }

        private Font _titleFont = new Font("微软雅黑", 9);
        /// <summary>
        /// 标题字体
        /// </summary>
        [Category("GroupPanel"), Description("标题字体")]
        public Font TitleFont
        {
            get { return _titleFont; }
            set { _titleFont = value; }
        }

        private int _titleHeight = 25;
        /// <summary>
        /// 标题栏高度
        /// </summary>
        [Category("GroupPanel"), Description("标题栏高度")]
        public int TitleHeight
        {
            get { return _titleHeight; }
            set
            {
                // Padding is computed from the new value before the field is stored. With a shadow
                // of width 8, the top reserves 25 + 8 = 33 pixels. The bar itself changes only at
                // the next paint.
                this.Padding = new Padding(Padding.Left, value + (IsShadow ? ShadowWidth : 0), Padding.Right, Padding.Bottom);
                _titleHeight = value;
            }
        }

        private string _titleName = "";
        /// <summary>
        /// 标题名称
        /// </summary>
        [Category("GroupPanel"), Description("标题名称")]
        public String TitleName
        {
            get { return _titleName; }
            set
            {
                _titleName = value;
                // Refresh repaints at once, so the new title shows without waiting for another
                // invalidation.
                this.Refresh();
            }
        }

        private Color _titleColor = System.Drawing.Color.Black;
        /// <summary>
        /// 标题字体颜色
        /// </summary>
        [Category("GroupPanel"), Description("标题字体颜色")]
        public System.Drawing.Color TitleColor
        {
            get { return _titleColor; }
            set { _titleColor = value; }
        }

        private Color _titleBootonColor = Color.FromArgb(0xB1, 0xC8, 0xE1);
        /// <summary>
        /// 标题栏底部边框颜色
        /// </summary>
        [Category("GroupPanel"), Description("标题栏底部边框颜色")]
        public System.Drawing.Color TitleBootonColor
        {
            get { return _titleBootonColor; }
            set { _titleBootonColor = value; }
        }

        private Color _titleStartColor = Color.FromArgb(0xC7, 0xDB, 0xF1);
        /// <summary>
        /// 标题栏背景渐变开始颜色
        /// </summary>
        [Category("GroupPanel"), Description("标题栏背景渐变开始颜色")]
        public System.Drawing.Color TitleStartColor
        {
            get { return _titleStartColor; }
            set { _titleStartColor = value; }
        }

        private Color _titleEndColor = Color.FromArgb(0xD3, 0xE4, 0xF7);
        /// <summary>
        /// 标题栏背景渐变结束颜色
        /// </summary>
        [Category("GroupPanel"), Description("标题栏背景渐变结束颜色")]
        public System.Drawing.Color TitleEndColor
        {
            get { return _titleEndColor; }
            set { _titleEndColor = value; }
        }

        private TextRenderingHint _textRenderingHint = TextRenderingHint.AntiAliasGridFit;
        /// <summary>
        /// 标题字体渲染模式
        /// </summary>
        [Category("GroupPanel"), Description("标题字体渲染模式")]
        public TextRenderingHint TextRenderingHint
        {
            get { return _textRenderingHint; }
            set { _textRenderingHint = value; }
        }

        private Boolean _isShadow = false;
        public Boolean IsShadow
        {
            get
            {
                return _isShadow;
            }
            set
            {
                _isShadow = value;
                // Rebuilding after the field changes lets SetBackGroudImage read the new value
                // when it chooses padding and image.
                this.SetBackGroudImage();
                this.Invalidate();
            }
        }

        private Color _baseColor = Color.White;
        public System.Drawing.Color BaseColor
        {
            get { return _baseColor; }
            set
            {
                _baseColor = value;
                this.SetBackGroudImage();
                this.Invalidate();
            }
        }

        private Color _shadowColor = Color.FromArgb(200, 0, 0, 0);
        public System.Drawing.Color ShadowColor
        {
            get { return _shadowColor; }
            set
            {
                _shadowColor = value;
                this.SetBackGroudImage();
                this.Invalidate();
            }
        }

        private int _shadowWidth = 8;
        /// <summary>
        /// 阴影宽度
        /// </summary>
        public int ShadowWidth
        {
            get { return _shadowWidth; }
            set
            {
                _shadowWidth = value;
                this.SetBackGroudImage();
                this.Invalidate();
            }
        }

        public BelvoTiaGroupPanel()
        {
            InitializeComponent();
            this.SudokuDrawBackImage = true;
            // Reserves the title bar at the top using the defaults: 25 pixels, with no shadow
            // margin because the shadow starts off.
            this.Padding = new Padding(this.Padding.Left, TitleHeight + (IsShadow ? ShadowWidth : 0), this.Padding.Right, this.Padding.Bottom);
            // Copies Name as it is at this point in construction; the title keeps that text until
            // TitleName is set.
            _titleName = this.Name;
            this.Invalidate();
        }

        #endregion

        /// <summary>
        /// Example: ShadowWidth 8 with TitleHeight 25 sets partition width 11 on every side and
        /// padding (8, 33, 8, 8). Without a shadow, only the top padding changes, to TitleHeight,
        /// while the other sides keep their current values. The background image is then cleared to
        /// null.
        /// </summary>
        public void SetBackGroudImage()
        {
            this.SudokuPartitionWidth = new System.Windows.Forms.Padding(_shadowWidth + 3);
            if (IsShadow)
            {
                this.Padding = new Padding(ShadowWidth, TitleHeight + (IsShadow ? ShadowWidth : 0), ShadowWidth, ShadowWidth);
            }
            else
            {
                this.Padding = new Padding(this.Padding.Left, TitleHeight + (IsShadow ? ShadowWidth : 0), this.Padding.Right, this.Padding.Bottom);
            }
            // The shadow image is generated from ShadowWidth, ShadowColor and BaseColor each time
            // any of them or IsShadow changes.
            this.BackgroundImage = IsShadow ? BelvoTia.IHelper.BitMapHelper.ShadowImage(ShadowWidth, 0, ShadowColor, BaseColor) : null;
        }
        protected override void OnLayeredPaint(PaintEventArgs e)
        {
            // Every coordinate uses an inset that is ShadowWidth with a shadow and 1 without, so
            // the bar sits inside the shadow margin or the one-pixel border. The gradient runs
            // vertically from the bar's top to its bottom edge.
            System.Drawing.Brush brush = new LinearGradientBrush(new System.Drawing.Point(IsShadow ? ShadowWidth : 1, IsShadow ? ShadowWidth : 1), new System.Drawing.Point(IsShadow ? ShadowWidth : 1, _titleHeight + (IsShadow ? ShadowWidth : 1)),
                _titleStartColor, _titleEndColor);
            System.Drawing.Brush fontBrush = new SolidBrush(_titleColor);
            Pen pen = new Pen(_titleBootonColor, 1);
            // Example without a shadow on a 200-pixel-wide panel: the bar fills (1, 1, 198, 25)
            // and the line runs at y 26 from x 1 to 198. With shadow 8, the bar is (8, 8, 184, 25)
            // and the line runs at y 33 from x 8 to 191.
            e.Graphics.FillRectangle(brush, IsShadow ? ShadowWidth : 1, IsShadow ? ShadowWidth : 1, this.Width - (IsShadow ? ShadowWidth * 2 : 2), _titleHeight);
            e.Graphics.DrawLine(pen, new System.Drawing.Point(IsShadow ? ShadowWidth : 1, _titleHeight + (IsShadow ? ShadowWidth : 1)), new System.Drawing.Point(this.Width - (IsShadow ? ShadowWidth : 1) - 1, _titleHeight + (IsShadow ? ShadowWidth : 1)));
            e.Graphics.TextRenderingHint = _textRenderingHint;
            // The text offset is added to ShadowWidth or to 0, not to the 1-pixel inset. The
            // default (2, 5) therefore places text at (2, 5), or at (10, 13) with shadow 8.
            e.Graphics.DrawString(_titleName, _titleFont, fontBrush, (IsShadow ? ShadowWidth : 0) + _offPoint.X, (IsShadow ? ShadowWidth : 0) + _offPoint.Y);
            // Brushes and pen are created on each paint and disposed here before base painting
            // continues.
            brush.Dispose();
            fontBrush.Dispose();
            pen.Dispose();
            base.OnLayeredPaint(e);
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
}
