using DSkin.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoTia.IControl
{
    /// <summary>
    /// Panel with the shadowed BaseColor background of BelvoTiaGroupPanel, without its title bar.
    /// The background is a nine-grid image; with the shadow on, the padding keeps child controls
    /// inside the shadow.
    /// </summary>
    public class BelvoTiaPanel : DSkinPanel
    {
        #region 属性
        private bool _isShadow = false;
        /// <summary>
        /// 是否显示阴影
        /// </summary>
        [Category("BelvoTia"), Description("是否显示阴影")]
        public bool IsShadow
        {
            get { return _isShadow; }
            set
            {
                _isShadow = value;
                this.SetBackGroudImage();
                this.Invalidate();
            }
        }

        private Color _baseColor = Color.White;
        /// <summary>
        /// 背景色
        /// </summary>
        [Category("BelvoTia"), Description("背景色")]
        public Color BaseColor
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
        /// <summary>
        /// 阴影颜色
        /// </summary>
        [Category("BelvoTia"), Description("阴影颜色")]
        public Color ShadowColor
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
        [Category("BelvoTia"), Description("阴影宽度")]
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
        #endregion

        public BelvoTiaPanel()
        {
            this.SudokuDrawBackImage = true;
        }

        /// <summary>
        /// The partition width is the shadow width plus 3 on every side, 11 with the default 8.
        /// With the shadow, every side of the padding equals the shadow width; without it, the
        /// padding is kept and the background image is removed.
        /// </summary>
        private void SetBackGroudImage()
        {
            this.SudokuPartitionWidth = new Padding(_shadowWidth + 3);
            if (IsShadow)
            {
                this.Padding = new Padding(ShadowWidth);
            }
            this.BackgroundImage = IsShadow ? BelvoTia.IHelper.BitMapHelper.ShadowImage(ShadowWidth, 0, ShadowColor, BaseColor) : null;
        }
    }
}
