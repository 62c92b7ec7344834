/*
 * A second-level menu button: a rounded DuiButton with a 45×45 image above bottom-centred text,
 * filled in from a MacMenuItemInfo. Assigning MenuInfo copies ShowName into Text and loads
 * IconPath through BitMapHelper into Image. Icon and Caption read and write the button's own Image
 * and Text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DSkin;
using DSkin.DirectUI;
using BelvoTia.IHelper;

namespace BelvoTia.IControl.MacButton
{
    /// <summary>
    /// MacButton
    /// </summary>
    public class MacTwoMenuItem : DuiButton
    {
        #region 变量字段

        /// <summary>
        /// 启动的程序信息
        /// </summary>
        MacMenuItemInfo _menuInfo = new MacMenuItemInfo();

        #endregion

        #region 公共属性

        /// <summary>
        /// 按钮图标
        /// </summary>   
        public Bitmap Icon
        {
            get
            {
                // A direct cast, so an Image that is not a Bitmap throws InvalidCastException
                // here.
                return (Bitmap)Image;
            }
            set
            {
                this.Image = value;
            }
        }

        /// <summary>
        /// 按钮标题
        /// </summary>
        public string Caption
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// 启动的程序信息
        /// </summary>
        public MacMenuItemInfo MenuInfo
        {
            get
            {
                return _menuInfo;
            }
            set
            {
                _menuInfo = value;
                // A null info is stored but leaves the caption and icon unchanged.
                if (_menuInfo != null)
                {
                    this.Caption = _menuInfo.ShowName;
                    // Unlike BelvoTiaMacMenuItem, there is no File.Exists check or fallback image;
                    // the result depends entirely on BitMapHelper.
                    this.Icon = BitMapHelper.GetBitMap(_menuInfo.IconPath);
                }
            }
        }
        #endregion
        #region 构造函数
        public MacTwoMenuItem()
        {
            InitializeComponent();

        }


        /// <summary>
        /// The button is 70×90 with a 6 px radius; hover and press use the same light blue at alpha
        /// 30 and 70, so pressing looks stronger than hovering.
        /// </summary>
        private void InitializeComponent()
        {
            this.BaseColor = System.Drawing.Color.Transparent;
            this.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Image = BelvoTia.Properties.Resources.png;
            this.ImageOffset = new System.Drawing.Point(0, 10);
            this.ImageSize = new System.Drawing.Size(45, 45);
            this.IsPureColor = true;
            this.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Radius = 6;
            this.Size = new System.Drawing.Size(70, 90);
            this.Text = "Item";
            this.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }
        /// <summary>
        /// 释放已使用的资源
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
        #endregion
        private System.ComponentModel.IContainer components;//组件
    }
}
