/*
 * Turns BelvoTiaButton into a combo box. The control's Text holds the selected item, and a click
 * opens a FrmComboBoxList popup at the control's on-screen corner. The mouse wheel steps through
 * Items. SelectedIndex keeps the index and the text in step and raises SelectedIndexChanged and
 * ItemClick, and the wheel handler changes the selection only through it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 下拉框
    /// </summary>
    public partial class BelvoTiaComboBoxEx : BelvoTia.IControl.BelvoTiaButton
    {
        /// <summary>
        /// 条目集合
        /// </summary>
        private string[] _items = new string[] { };
        /// <summary>
        /// 被选择索引号(-1未选择)
        /// </summary>
        private int _selectedIndex = -1;
        /// <summary>
        /// 内部列表框背景色
        /// </summary>
        public Color _innertListBackColor = Color.White;
        /// <summary>
        /// 下拉项高度
        /// </summary>
        public int _itemHeight = 30;

        /// <summary>
        /// 阴影宽度
        /// </summary>
        public int ShadowWidth = 8;

        /// <summary>
        /// 是否可编辑
        /// </summary>
        private bool _isCanEdit = false;

        /// <summary>
        /// Popup list opened by this control, kept so that a second click opens no other popup
        /// while this one is still alive.
        /// </summary>
        public FrmComboBoxList FrmComboBoxList;
        /// <summary>
        /// 构造函数
        /// </summary>
        public BelvoTiaComboBoxEx()
        {
            InitializeComponent();
            // Wheel scrolling changes the selection directly, without opening the popup.
            this.MouseWheel += BelvoTiaComboBoxEx_MouseWheel;
        }

        private void BelvoTiaComboBoxEx_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative Delta (wheel down) moves to the next item and a positive Delta to the
            // previous one; a Delta of zero does nothing.
            if (e.Delta<0)
            {
                // Steps only when a next item exists. With 3 items, index 1 passes (1 <= 1) and
                // becomes 2, while index 2 fails and stays. From -1 it moves to item 0.
                if(SelectedIndex <= Items.Length - 2)
                {
                    SelectedText = Items[SelectedIndex + 1];
                    SelectedIndex += 1;

                }
            } else if(e.Delta>0 )
            {
                // Stops at the first item, and from -1 (no selection) wheeling up changes nothing.
                if (SelectedIndex > 0 && SelectedIndex <= Items.Length - 1)
                {
                    SelectedIndex -= 1;
                    SelectedText = Items[SelectedIndex];
                }
            }
        }

        #region 属性
        /// <summary>
        /// 下拉项集合
        /// </summary>
        [Description("下拉项集合"), Category("BelvoTia")]
        public string[] Items
        {
            get { return _items; }
            set
            {
                _items = value;
            }
        }
        /// <summary>
        /// 选择项下标
        /// </summary>
        [Description("选择项下标"), Category("BelvoTia")]
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // SelectedIndexChanged fires only when the value differs, and it fires before the
                // range check below.
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    SelectedIndexChanged?.Invoke(this, new EventArgs());
                }
                // -1 clears the text. An index past the end of Items is reset to -1 with empty
                // text, for example index 5 with 3 items.
                if (_selectedIndex == -1)
                {
                    SelectedText = "";
                }
                else
                {
                    if (_selectedIndex < Items.Length)
                    {
                        SelectedText = Items[_selectedIndex];
                    }
                    else
                    {
                        _selectedIndex = -1;
                        SelectedText = "";
                    }
                }
                // ItemClick fires on every assignment, including one that repeats the current
                // index.
                ItemClick?.Invoke(this, new EventArgs());
            }
        }
        /// <summary>
        /// 选择项文本
        /// </summary>
        [Description("选择项文本"), Category("BelvoTia")]
        public string SelectedText
        {
            // The selection text lives in the control's Text, so setting Text directly changes
            // SelectedText without touching SelectedIndex.
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// 是否可编辑
        /// </summary>
        [Description("是否可编辑"), Category("BelvoTia")]
        public bool IsCanEdit
        {
            get { return _isCanEdit; }
            set { _isCanEdit = value; }
        }

        /// <summary>
        /// 下拉列表背景色
        /// </summary>
        [Description("下拉列表背景色"), Category("BelvoTia")]
        public Color InnertListBackColor
        {
            get { return _innertListBackColor; }
            set { _innertListBackColor = value; }
        }


        /// <summary>
        /// 下拉列表项高度
        /// </summary>
        [Description("下拉列表项高度"), Category("BelvoTia")]
        public int ItemHeight
        {
            get { return _itemHeight; }
            set { _itemHeight = value; }
        }
        #endregion

        #region 方法
        private void belvoTiaButton1_MouseClick(object sender, MouseEventArgs e)
        {
            //客户端坐标转换为屏幕坐标
            Point pt1 = PointToScreen(e.Location);
            //获得控件左上角坐标
            pt1.X = pt1.X - e.X - 8;
            // Subtracting the click offset turns the screen click point into the control's
            // on-screen top-left, shifted 8 pixels left. With the top-left at (100,200) and a
            // click at (20,10), the screen point (120,210) becomes (92,200).
            pt1.Y = pt1.Y - e.Y;
            //新建列表,传入控件本身 
            if (FrmComboBoxList == null || FrmComboBoxList.IsDisposed)
            {
                // Passes this control to the popup's constructor. Show opens it modeless, so this
                // handler returns at once.
                FrmComboBoxList = new FrmComboBoxList(this);
                FrmComboBoxList.Location = pt1;
                FrmComboBoxList.Show();
            }
        }
        #endregion

        #region 字段
        /// <summary>
        /// 索引改变触发事件
        /// </summary>
        public event EventHandler<EventArgs> SelectedIndexChanged;
        /// <summary>
        /// 项被点击触发事件
        /// </summary>
        public event EventHandler<EventArgs> ItemClick;
        #endregion
    }

    #region 组件设计
    public partial class BelvoTiaComboBoxEx
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on the Dispose(true) path, while base cleanup runs on
            // both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // belvoTiaButton1
            // 
            this.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.ButtonBorderWidth = 1;
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HoverColor = System.Drawing.Color.Empty;
            this.HoverImage = null;
            this.Image = global::BelvoTia.Properties.Resources.chevron_down_gray;
            this.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ImageOffset = new System.Drawing.Point(-10, 0);
            this.Name = "belvoTiaButton1";
            this.NormalImage = null;
            this.PressColor = System.Drawing.Color.Empty;
            PressedImage = null;
            Radius = 10;
            ShowButtonBorder = true;
            this.Size = new System.Drawing.Size(129, 30);
            this.TabIndex = 0;
            this.Text = "请选择";
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            TextPadding = 0;
            this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.belvoTiaButton1_MouseClick);
            // 
            // BelvoTiaComboBoxEx
            // 
            this.Name = "BelvoTiaComboBoxEx";
            this.Size = new System.Drawing.Size(129, 30);
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
