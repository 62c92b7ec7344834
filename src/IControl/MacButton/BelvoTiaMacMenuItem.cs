/*
 * A dock-style menu tile that shows an icon, a caption that appears on hover, and a folder marker,
 * all set up from a MacMenuItemInfo through MenuInfo. Assigning MenuInfo picks the item type and
 * loads the icon from disk or a bundled fallback. It also hides the caption until the mouse
 * enters. Hover and move events pass NewIndex and the pointer position to the BelvoTiaMacMenu
 * found through HostControl. A click on anything but a separator runs a chain of Top animations
 * guarded by isDown. The chain bounces the tile twice and then places it against the host's bottom
 * edge.
 */
using DSkin.DirectUI;
using BelvoTia.IHelper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BelvoTia.Properties;

namespace BelvoTia.IControl.MacButton
{
    public class BelvoTiaMacMenuItem : DuiBaseControl
    {
        #region 变量字段

        /// <summary>
        /// Default type until MenuInfo is assigned; Separator and Folder change how hover and click
        /// behave.
        /// </summary>
        MacMenuItemType _menuItemType = MacMenuItemType.Shortcut;

        /// <summary>
        /// 新下标
        /// </summary>
        private Int32 _newIndex;

        public bool isEnter;

        public bool isLeave;

        /// <summary>
        /// True from the start of a click bounce until its animation chain ends or stops early;
        /// OnMouseClick starts no new bounce while it is set.
        /// </summary>
        public bool isDown;

        /// <summary>
        /// 启动的程序信息
        /// </summary>
        MacMenuItemInfo _menuInfo = new MacMenuItemInfo();

        /// <summary>
        /// 按钮下标
        /// </summary>
        private Int32 _macIndex = -1;
        #endregion
        #region 公共属性

        /// <summary>
        /// 按钮标题
        /// </summary>
        public string Caption
        {
            get
            {
                // Returns the label text as stored, so after MenuInfo sets ShowName "Notes" this
                // reads " Notes" with the leading space.
                return TxtCaption.Text;
            }
            set
            {
                TxtCaption.Text = value;
            }
        }

        /// <summary>
        /// 按钮图标
        /// </summary>
        public Image Icon
        {
            get
            {
                return BcPic.Image;
            }
            set
            {
                BcPic.Image = value;
            }
        }

        /// <summary>
        /// 宿主MacMenu
        /// </summary>
        public BelvoTiaMacMenu HostMacMenu
        {
            // The as-cast yields null when the parent is not a BelvoTiaMacMenu, so every caller
            // checks for null before use.
            get
            {
                //父控件container.
                return HostControl as BelvoTiaMacMenu;
            }
        }

        /// <summary>
        /// 菜单项类型
        /// </summary>
        public MacMenuItemType MenuItemType
        {
            get
            {
                return _menuItemType;
            }
            set
            {
                _menuItemType = value;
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
                // Assigning null stores null and leaves the current icon, caption and type
                // untouched.
                if (_menuInfo != null)
                {
                    // The type is copied first but can still be overridden to Folder further down
                    // when Items is non-null.
                    MenuItemType = _menuInfo.MenuItemType;
                    if (_menuInfo.MenuItemType == MacMenuItemType.Separator) //分割线处理
                    {
                        BcPic.SizeMode = PictureBoxSizeMode.CenterImage;
                        // A separator takes its width from the bundled separator image; caption
                        // and icon are left as they were.
                        Width = Resources.分隔符.Width;
                    }
                    else
                    {
                        TxtCaption.Text = " " + _menuInfo.ShowName;
                        // A missing or empty IconPath falls back to the bundled system_file image
                        // instead of failing.
                        Icon = File.Exists(_menuInfo.IconPath) ? BitMapHelper.GetBitMap(_menuInfo.IconPath) : Properties.Resources.system_file;
                        BcPic.SizeMode = PictureBoxSizeMode.Zoom;
                    }

                    // Any non-null Items list forces Folder, even over a Separator or Shortcut
                    // type from the info, and shows the "···" marker.
                    if (_menuInfo.Items != null)
                    {
                        MenuItemType = MacMenuItemType.Folder;
                        duiLabel1.Text = "···";
                    }
                    else
                    {
                        duiLabel1.Text = "";
                    }
                    // The caption is hidden after every assignment and only shown again by
                    // MouseEnter.
                    TxtCaption.Visible = false;
                }
            }
        }

        /// <summary>
        /// 新下标
        /// </summary>
        [Description("新下标")]
        public Int32 NewIndex
        {
            get
            {
                return _newIndex;
            }
            set
            {
                _newIndex = value;
            }
        }

        /// <summary>
        /// 按钮下标
        /// </summary>
        [Description("按钮下标")]
        public Int32 MacIndex
        {
            get
            {
                return _macIndex;
            }
            set
            {
                _macIndex = value;
            }
        }

        #endregion

        public BelvoTiaMacMenuItem()
        {
            InitializeComponent();
            // This handler computes a screen point but never uses it; layout on resize is done by
            // BelvoTiaMacMenuItem_SizeChanged.
            SizeChanged += (a, b) =>
            {

                var el = this.LocationToScreen;
                el.X = el.X + Width / 2;
            };
            // This runs the MenuInfo setter once with defaults: Shortcut type, caption " ",
            // IconPath "" fails File.Exists so system_file is shown, and Items is null so the
            // marker is cleared.
            this.MenuInfo = new MacMenuItemInfo();

        }
        #region 函数

        /// <summary>
        /// 鼠标移入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BelvoTiaMacMenuItem_MouseEnter(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {

                //父控件container.
                var con = this.HostMacMenu;
                // Separators ignore hover entirely and do not update the host's hover index.
                if (MenuItemType == MacMenuItemType.Separator)
                {
                    return;
                }
                // Folders never show the caption but still report their index to the host below.
                if (MenuItemType != MacMenuItemType.Folder)
                {
                    // Centres the caption horizontally: with Width 108 and caption width 46, Left
                    // = 54 - 23 = 31.
                    this.TxtCaption.Left = Width / 2 - TxtCaption.Width / 2;
                    this.TxtCaption.Visible = true;
                }

                if (con != null)
                {
                    // The host is given NewIndex, not MacIndex.
                    con.HoveIndex = NewIndex;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 鼠标移出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BelvoTiaMacMenuItem_MouseLeave(object sender, EventArgs e)
        {
            if (MenuItemType == MacMenuItemType.Separator)
            {
                return;
            }
            // Mirrors MouseEnter: separators are skipped, folders keep their caption state, others
            // hide it.
            if (MenuItemType != MacMenuItemType.Folder)
            {
                this.TxtCaption.Left = Width / 2 - TxtCaption.Width / 2;
                this.TxtCaption.Visible = false;
            }
        }

        protected override void OnMouseClick(DuiMouseEventArgs e)
        {
            // Separators pass the click to the base handler with no animation.
            if (MenuItemType == MacMenuItemType.Separator) //分割线直接返回
            {
                base.OnMouseClick(e);
                return;
            }
            // isDown blocks a second bounce while one is running; it is cleared when the chain
            // finishes or stops.
            if (!isDown)
            {
                isDown = true;
                // The starting Top is captured once so every step of the chain checks against the
                // same origin.
                var top = Top;
                // Each step moves Top by 20 with duration argument 100 and only starts the next if
                // it landed exactly; with top 40 the path is 60, 40, 60, 40.
                this.DoEffect<BelvoTiaMacMenuItem>(Top, Top + 20, 100, "Top", new Action<bool>(a =>
                      {
                          // If any step lands off target the chain stops and isDown is cleared, so
                          // the next click bounces again.
                          if (Top == top + 20)
                          {
                              this.DoEffect<BelvoTiaMacMenuItem>(Top, Top - 20, 100, "Top", new Action<bool>(b =>
                                 {
                                     if (Top == top)
                                     {
                                         this.DoEffect<BelvoTiaMacMenuItem>(Top, Top + 20, 100, "Top", new Action<bool>(c =>
                                            {
                                                if (Top == top + 20)
                                                {
                                                    this.DoEffect<BelvoTiaMacMenuItem>(Top, Top - 20, 100, "Top", new Action<bool>(d =>
                                                       {
                                                           if (Top == top)
                                                           {
                                                               var host = HostMacMenu;
                                                               if (host != null)
                                                               {
                                                                   // Final resting Top: container height minus item
                                                                   // height minus bottom margin, e.g. 200 - 166 - 4 =
                                                                   // 30.
                                                                   var y = host.ContainerControl.Height - this.Height - host.OffsetMargin.Bottom;
                                                                   this.DoEffect<BelvoTiaMacMenuItem>(Top, y, 100, "Top", new Action<bool>(f =>
                                                                       {

                                                                       }));
                                                               }
                                                               // isDown is cleared as soon as the final move
                                                               // starts, not when it finishes.
                                                               isDown = false;
                                                           }
                                                           else isDown = false;
                                                       }));
                                                }
                                                else isDown = false;
                                            }));
                                     }
                                     else isDown = false;
                                 }));
                          }
                          else isDown = false;
                      }));
            }

            // The base click handler runs on every click, including while a bounce is already in
            // progress.
            base.OnMouseClick(e);
        }
        private void BelvoTiaMacMenuItem_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the caption centred whenever the tile is resized, using the same formula as
            // the hover handlers.
            this.TxtCaption.Left = Width / 2 - TxtCaption.Width / 2;
        }
        /// <summary>
        /// 创建两级菜单
        /// </summary>
        public void CreatTwoMenu()
        {

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CreatTwoMenu();
        }

        #region Other
        private void BelvoTiaMacMenuItem_MouseMove(object sender, DuiMouseEventArgs e)
        {
            // X is shifted into host coordinates by adding this tile's Left; Y stays local.
            // Example: Location.X 216 and e.X 10 give 226.
            var hostPoint = new Point(this.Location.X + e.X, e.Y);
            var hostMac = HostMacMenu;
            if (hostMac != null)
            {
                // The host receives every mouse move over the tile, so its hover animation follows
                // the pointer across items.
                hostMac.EnterAnimotion(hostPoint);
            }
        }

        #endregion

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 释放已使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing managed resources and it exists,
            // then always defers to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: duiLabel1 docks at the top at 30 px high and holds TxtCaption, and BcPic fills
        /// the remaining 136 of the 166 px height.
        /// </summary>
        private void InitializeComponent()
        {
            this.duiLabel1 = new DSkin.DirectUI.DuiLabel();
            this.TxtCaption = new DSkin.DirectUI.DuiLabel();
            this.BcPic = new DSkin.DirectUI.DuiPictureBox();
            this.SuspendLayout();
            // 
            // duiLabel1
            // 
            this.duiLabel1.Controls.Add(this.TxtCaption);
            this.duiLabel1.DesignModeCanMove = false;
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.duiLabel1.EffectValue = 1;
            this.duiLabel1.Font = new System.Drawing.Font("微软雅黑", 30F);
            this.duiLabel1.ForeColor = System.Drawing.Color.White;
            this.duiLabel1.Location = new System.Drawing.Point(0, 0);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.Size = new System.Drawing.Size(108, 30);
            this.duiLabel1.Text = "···";
            this.duiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.duiLabel1.TextEffect = DSkin.DirectUI.TextEffects.Glow;
            this.duiLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // TxtCaption
            // 
            this.TxtCaption.AutoSize = true;
            this.TxtCaption.BackColor = System.Drawing.Color.FromArgb(15, 13, 14);
            this.TxtCaption.BackgroundRender.BorderColor = System.Drawing.Color.FromArgb(15, 13, 14);
            this.TxtCaption.BackgroundRender.Radius = 4;
            this.TxtCaption.BackgroundRender.RenderBorders = true;
            this.TxtCaption.DesignModeCanResize = false;
            this.TxtCaption.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.TxtCaption.ForeColor = System.Drawing.Color.Silver;
            this.TxtCaption.Location = new System.Drawing.Point(0, 0);
            this.TxtCaption.Name = "TxtCaption";
            this.TxtCaption.Size = new System.Drawing.Size(46, 20);
            this.TxtCaption.Text = "计算机";
            this.TxtCaption.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // BcPic
            // 
            this.BcPic.AutoSize = false;
            this.BcPic.DesignModeCanMove = false;
            this.BcPic.DesignModeCanResize = false;
            this.BcPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BcPic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BcPic.Images = new System.Drawing.Image[1];
            this.BcPic.Location = new System.Drawing.Point(0, 30);
            this.BcPic.Name = "BcPic";
            this.BcPic.Size = new System.Drawing.Size(108, 136);
            this.BcPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // BelvoTiaMacMenuItem
            // 
            this.BackColor = System.Drawing.Color.FromArgb(1, 255, 255, 255);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.duiLabel1);
            this.Controls.Add(this.BcPic);
            this.Size = new System.Drawing.Size(108, 166);
            this.MouseMove += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.BelvoTiaMacMenuItem_MouseMove);
            this.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.BelvoTiaMacMenuItem_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.BelvoTiaMacMenuItem_MouseLeave);
            this.SizeChanged += new System.EventHandler(this.BelvoTiaMacMenuItem_SizeChanged);
            this.ResumeLayout();
        }

        private System.ComponentModel.IContainer components;
        private DSkin.DirectUI.DuiLabel duiLabel1;
        /// <summary>
        /// TxtCaption is a child of duiLabel1, so its Left is measured inside that label.
        /// </summary>
        private DSkin.DirectUI.DuiLabel TxtCaption;
        private DSkin.DirectUI.DuiPictureBox BcPic;

        #endregion
    }
}
