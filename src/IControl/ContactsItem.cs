/*
 * Draws one contact row: a head picture, the contact's MarkName and a close button that appears
 * only while the mouse is over the row. The constructor places the child controls, then
 * HeadSizeChanged sets the row height, head size and positions from IsSmall, and it runs again on
 * every SizeChanged. Mouse enter and leave switch the background between ItemMoveBackColor and
 * ItemNomalBackColor. A click on the close button is passed on as the CloseClick event, with this
 * item as the sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DSkin.DirectUI;

using BelvoTia.ICommon;

namespace BelvoTia.IControl {
    public partial class ContactsItem : DuiBaseControl {
        /// <summary>
        /// Picks the compact layout (35 high, 25 head) or the normal one (60 high, 45 head) in
        /// HeadSizeChanged. Setting it alone does not redo the layout.
        /// </summary>
        private bool _isSmall = false;
        private bool _isHistoryMsg = false;

        public DUserInfo UserInfo { get; private set; }

        private Color _itemNomalBackColor = Color.Transparent;
        private Color _itemMoveBackColor = Color.FromArgb(120, 252, 240, 193);
        private Color _itemSelectBackColor = Color.FromArgb(255, 252, 240, 193);

        /// <summary>
        /// Builds the entry for one contact and shows its MarkName. ui is read without a null check,
        /// and HeadSizeChanged then sets the final layout.
        /// </summary>
        public ContactsItem(DUserInfo ui) {
            InitializeComponent();

            this.UserInfo = ui;
            LblMarkName.Text = ui.MarkName;

            //初始化界面元素

            PicHead.Size = new System.Drawing.Size(45, 45);
            // This first centering uses the designer height of 53, giving 53/2 - 45/2 = 26 - 22 =
            // 4. HeadSizeChanged replaces it below.
            PicHead.Location = new System.Drawing.Point(5, this.Height / 2 - PicHead.Height / 2);

            LblMarkName.Left = PicHead.Width + PicHead.Left + 4;
            // The close button starts 4 pixels right of the label. HeadSizeChanged later pins it 5
            // pixels from the right edge instead.
            BtnClose.Left = LblMarkName.Width + LblMarkName.Left + 4;

            LblMarkName.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            BtnClose.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

            BtnClose.Visible = false;

            this.BackColor = Color.Transparent;

            PicHead.Top = this.Height / 2 - PicHead.Height / 2;
            PicHead.Left = 5;
            PicHead.Anchor = AnchorStyles.Left;

            this.Dock = DockStyle.Fill;

            PicHead.BackgroundRender.RenderBorders = true;
            PicHead.BackgroundRender.BorderWidth = 3;
            PicHead.BackgroundRender.BorderColor = Color.White;
            // A 45 head gets a radius of 42, which rounds it almost into a circle. HeadSizeChanged
            // recomputes this for each head size.
            PicHead.BackgroundRender.Radius = PicHead.Width - 3;

            // Runs once so the layout is right before any resize. The SizeChanged handler below
            // keeps it in step after that.
            HeadSizeChanged();
 
            this.SizeChanged += (s, e) => {
                HeadSizeChanged();
            };

            this.MouseEnter += ItemsMouseEnter;
            this.MouseLeave += ItemsMouseLeave;
        }

        /// <summary>
        /// 获取或设置项背景颜色
        /// </summary>
        public Color ItemNomalBackColor {
            get { return _itemNomalBackColor; }
            set { _itemNomalBackColor = value; }
        }

        /// <summary>
        /// 获取或设置当鼠标移进项时的颜色
        /// </summary>
        public Color ItemMoveBackColor {
            get { return _itemMoveBackColor; }
            set { _itemMoveBackColor = value; }
        }

        /// <summary>
        /// 获取或设置项选择后的背景颜色
        /// </summary>
        public Color ItemSelectBackColor {
            get { return _itemSelectBackColor; }
            set { _itemSelectBackColor = value; }
        }

        /// <summary>
        /// Hover shows the close button and the move colour. The leave handler below undoes both.
        /// </summary>
        void ItemsMouseEnter(object sender, EventArgs e) {
            this.BackColor = this.ItemMoveBackColor;
            this.BtnClose.Visible = true;
        }

        void ItemsMouseLeave(object sender, EventArgs e) {
            this.BackColor = this.ItemNomalBackColor;
            this.BtnClose.Visible = false;
        }


        public DuiPictureBox HeadPicControl {
            get { return PicHead; }
        }

        /// <summary>
        /// After changing this, call HeadSizeChanged or resize the item so the new layout takes
        /// effect.
        /// </summary>
        public bool IsSmall {
            get { return _isSmall; }
            set { _isSmall = value; }
        }

        public bool IsHistoryMsg {
            get { return _isHistoryMsg; }
            set { _isHistoryMsg = value; }
        }

        /// <summary>
        /// For the normal size: height 60, head at y = 30 - 22 = 8, label left = 45 + 5 + 4 = 54,
        /// radius 42. For the small size: height 35, y = 17 - 12 = 5, label left 34, radius 22.
        /// </summary>
        public void HeadSizeChanged() {
            this.Height = IsSmall ? 35 : 60;
            this.PicHead.Size = IsSmall ? new System.Drawing.Size(25, 25) : new System.Drawing.Size(45, 45);

            this.PicHead.Location = new System.Drawing.Point(5, this.Height / 2 - PicHead.Height / 2);

            this.LblMarkName.Left = this.PicHead.Width + this.PicHead.Left + 4;

            // Right-aligns the close button. With width 318 and a button width of 25, its left is
            // 288.
            this.BtnClose.Left = this.Width - this.BtnClose.Width - 5;

            PicHead.BackgroundRender.Radius = PicHead.Width - 3;
        }

        private void PicHead_Paint(object sender, PaintEventArgs e) {
        }

        #region 处理项的点击事件

        /// <summary>
        /// 点击关闭按钮时发生
        /// </summary>
        [Description("用鼠标双击子项时发生"), CategoryAttribute("子项操作")]
        public event EventHandler CloseClick;

        /// <summary>
        /// 处理项的点击事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemCloseClick(DuiMouseEventArgs e) {
            // Raising is skipped when no handler is attached. The button's DuiMouseEventArgs goes
            // to handlers as plain EventArgs.
            if (this.CloseClick != null) {
                this.CloseClick(this, e);
            }
        }

        private void BtnClose_MouseClick(object sender, DuiMouseEventArgs e) {
            OnItemCloseClick(e);
        }


        #endregion
    }
}
