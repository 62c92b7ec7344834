/*
 * Lays out a grid of MacTwoMenuItem tiles, six per row, inside the BcMenu panel whenever MenuItems
 * is assigned, and resizes the container to fit them. The caption sits in a top-docked strip, and
 * DbBotton is moved to the bottom centre after each resize. A click on a tile becomes an
 * ItemClickEventArgs carrying the tile's index, which is passed to the host BelvoTiaMacMenu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DSkin;
using DSkin.DirectUI;

namespace BelvoTia.IControl.MacButton
{
    /// <summary>
    /// Mac版菜单项容器（2）
    /// </summary>
    public class MacTwoMenuContainer : DuiBaseControl
    {
        private System.Collections.Generic.List<MacMenuItemInfo> _menuItem;
        private IContainer components;
        private DuiBaseControl DbBotton;
        private DuiBaseControl duiBaseControl1;
        private DuiBaseControl BcMenu;
        private DuiTextBox TxtCaption;

        public MacTwoMenuContainer()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get
            {
                return TxtCaption.Text;
            }
            set
            {
                TxtCaption.Text = value;
            }
        }

        /// <summary>
        /// 菜单项集合
        /// </summary>
        public List<MacMenuItemInfo> MenuItems
        {
            get
            {
                return _menuItem;
            }
            set
            {
                this._menuItem = value;

                // A null or empty list removes the old tiles and hides the container, so no stale
                // items stay on screen.
                if (this._menuItem == null || this._menuItem.Count == 0)
                {
                    BcMenu.Controls.Clear();
                    this.Visible = false;
                    return;
                }
                BcMenu.Controls.Clear();
                // The row count is the ceiling of Count / 6; for example, 8 items give 1 + 1 = 2
                // rows.
                int rowCount = (this._menuItem.Count / 6) + ((this._menuItem.Count % 6 > 0) ? 1 : 0);
                rowCount = (rowCount == 0) ? 1 : rowCount;

                int posX = 5;
                int posY = 5;

                for (int i = 0; i < this._menuItem.Count; i++)
                {
                    // Each tile is 70 wide with a 5 gap, so column c starts at 75 * c, and each
                    // row is 95 high; item 7 lands at (75, 95).
                    posX = 70 * (i % 6) + (i % 6) * 5;
                    posY = (i / 6) * 95;
                    MacTwoMenuItem item = new MacTwoMenuItem();
                    item.MenuInfo = this._menuItem[i];
                    item.Size = new System.Drawing.Size(70, 90);
                    item.Location = new System.Drawing.Point(posX, posY);
                    item.MouseClick += Item_MouseClick;

                    BcMenu.Controls.Add(item);
                }

                // With the designer heights of 26 and 20, two rows give a height of 190 + 26 + 2 +
                // 20 + 20 = 258.
                this.Height = rowCount * 95 + DbBotton.Height + 2 + duiBaseControl1.Height + 20;
                // 445 is six tiles plus five gaps; 3 items give a width of 210 + 10 + 20 = 230.
                this.Width = (this._menuItem.Count > 6 ? 445 : this._menuItem.Count * 70 + (this._menuItem.Count - 1) * 5) + 20;

                DbBotton.Location = new System.Drawing.Point(this.Width / 2 - DbBotton.Width / 2, this.Height - DbBotton.Height);
                this.Visible = true;
            }
        }

        void Item_MouseClick(object sender, DuiMouseEventArgs e)
        {
            MacTwoMenuItem item = sender as MacTwoMenuItem;
            if (item != null)
            {
                BelvoTiaMacMenu menu = HostControl as BelvoTiaMacMenu;
                if (menu != null)
                {
                    // The index is the tile's position in BcMenu.Controls, which matches its place
                    // in MenuItems because tiles are added in list order after a clear. If the
                    // host is not a BelvoTiaMacMenu, the click is dropped.
                    menu.OnTwoMenuItemClick(sender, new DSkin.Controls.ItemClickEventArgs(BcMenu.Controls.IndexOf(item), item, e.Button, e.Clicks, e.X, e.Y, e.Delta));
                }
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
            this.DbBotton = new DSkin.DirectUI.DuiBaseControl();
            this.duiBaseControl1 = new DSkin.DirectUI.DuiBaseControl();
            this.BcMenu = new DSkin.DirectUI.DuiBaseControl();
            this.TxtCaption = new DSkin.DirectUI.DuiTextBox();
            this.duiBaseControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DbBotton
            // 
            this.DbBotton.AutoSize = false;
            this.DbBotton.BackgroundImage = global::BelvoTia.Properties.Resources.menubg1;
            this.DbBotton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DbBotton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DbBotton.Location = new System.Drawing.Point(77, 151);
            this.DbBotton.Name = "DbBotton";
            this.DbBotton.Size = new System.Drawing.Size(35, 26);
            // 
            // duiBaseControl1
            // 
            this.duiBaseControl1.AutoSize = false;
            this.duiBaseControl1.Controls.Add(this.TxtCaption);
            this.duiBaseControl1.DesignModeCanMove = false;
            this.duiBaseControl1.DesignModeCanResize = false;
            this.duiBaseControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.duiBaseControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiBaseControl1.Location = new System.Drawing.Point(10, 10);
            this.duiBaseControl1.Margin = new System.Windows.Forms.Padding(10);
            this.duiBaseControl1.Name = "duiBaseControl1";
            this.duiBaseControl1.Size = new System.Drawing.Size(172, 20);
            // 
            // BcMenu
            // 
            this.BcMenu.AutoSize = false;
            this.BcMenu.DesignModeCanMove = false;
            this.BcMenu.DesignModeCanResize = false;
            this.BcMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BcMenu.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BcMenu.Location = new System.Drawing.Point(10, 42);
            this.BcMenu.Margin = new System.Windows.Forms.Padding(10, 2, 10, 32);
            this.BcMenu.Name = "BcMenu";
            this.BcMenu.Size = new System.Drawing.Size(172, 104);
            // 
            // TxtCaption
            // 
            this.TxtCaption.AutoSize = false;
            this.TxtCaption.BackColor = System.Drawing.Color.Transparent;
            this.TxtCaption.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TxtCaption.DesignModeCanMove = false;
            this.TxtCaption.DesignModeCanResize = false;
            this.TxtCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtCaption.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtCaption.ForeColor = System.Drawing.Color.White;
            this.TxtCaption.InnerScrollBar.AutoSize = false;
            this.TxtCaption.InnerScrollBar.DesignModeCanMove = false;
            this.TxtCaption.InnerScrollBar.DesignModeCanResize = false;
            this.TxtCaption.InnerScrollBar.DesignModeCanSelect = false;
            this.TxtCaption.InnerScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtCaption.InnerScrollBar.KeyChangeValue = false;
            this.TxtCaption.InnerScrollBar.Location = new System.Drawing.Point(162, 0);
            this.TxtCaption.InnerScrollBar.Name = "";
            this.TxtCaption.InnerScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.TxtCaption.InnerScrollBar.Size = new System.Drawing.Size(10, 20);
            this.TxtCaption.InnerScrollBar.SmallChange = 5;
            this.TxtCaption.InnerScrollBar.Visible = false;
            this.TxtCaption.Location = new System.Drawing.Point(0, 0);
            this.TxtCaption.Name = "TxtCaption";
            this.TxtCaption.ReadOnly = true;
            this.TxtCaption.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            this.TxtCaption.Size = new System.Drawing.Size(172, 20);
            this.TxtCaption.Text = "名称";
            this.TxtCaption.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // MacTwoMenuContainer
            // 
            this.BackgroundImage = global::BelvoTia.Properties.Resources.menubg2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Controls.Add(this.DbBotton);
            this.Controls.Add(this.duiBaseControl1);
            this.Controls.Add(this.BcMenu);
            this.Size = new System.Drawing.Size(192, 178);
            this.SudokuDrawBackImage = true;
            this.SudokuPartitionWidth = new System.Windows.Forms.Padding(15, 15, 15, 30);
            this.duiBaseControl1.ResumeLayout();
            this.ResumeLayout();

        }
    }
}
