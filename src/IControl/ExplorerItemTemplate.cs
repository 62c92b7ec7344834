/*
 * Draws one navigation-menu entry: an icon and a white caption on a background that is fully
 * transparent at rest. The selected look and the hover look are the same: a 50-alpha white fill, a
 * 6 px green left stripe, and 1 px top and bottom borders. A click sets IsSelected to true.
 * Nothing here sets it back to false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin;
using DSkin.DirectUI;
using DSkin.Common;
using DSkin.Controls;
namespace BelvoTia.IControl
{
    public class ExplorerItemTemplate : DuiBaseControl
    {
        private IContainer components;
        private DuiPictureBox duiPictureBox1;
        private DuiLabel duiLabel1;

        /// <summary>
        /// The field starts false, but the setter never runs during construction. The constructor
        /// therefore clears the borders by hand.
        /// </summary>
        private Boolean _isSelected;
        public override Boolean IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                if (!_isSelected)
                {
                    // Alpha 0 makes the background fully transparent. The right border width is
                    // never changed, so only the left, top and bottom edges switch.
                    BackColor = Color.FromArgb(0, 255, 255, 255);
                    Borders.LeftWidth = 0;
                    Borders.TopWidth = 0;
                    Borders.BottomWidth = 0;
                }
                else
                {
                    BackColor = Color.FromArgb(50, 255, 255, 255);
                    Borders.LeftWidth = 6;
                    Borders.TopWidth = 1;
                    Borders.BottomWidth = 1;
                }
            }
        }
        public string Caption
        {
            get { return duiLabel1.Text; }
            set { duiLabel1.Text = value; }
        }
        public ExplorerItemTemplate()
        {
            InitializeComponent();

            // Centers the caption vertically. With a height of 43 and a label height of 20,
            // integer division gives 21 − 10 = 11.
            duiLabel1.Top = this.Height / 2 - duiLabel1.Height / 2;

            // InitializeComponent leaves LeftWidth at 6, so it is reset here to start the entry in
            // the unselected look.
            Borders.LeftWidth = 0;
            Borders.TopWidth = 0;
            Borders.BottomWidth = 0;

            MouseClick += (a, b) =>
            {
                // The entry already shows the hover style, so clicking only fixes it in place. The
                // leave handler then skips the reset.
                IsSelected = true;
            };
            MouseEnter += (a, b) =>
            {
                if (!IsSelected)
                {
                    BackColor = Color.FromArgb(50, 255, 255, 255);
                    Borders.LeftWidth = 6;
                    Borders.TopWidth = 1;
                    Borders.BottomWidth = 1;
                }
            };
            MouseLeave += (a, b) =>
            {
                if (!IsSelected)
                {
                    BackColor = Color.FromArgb(0, 255, 255, 255);
                    Borders.LeftWidth = 0;
                    Borders.TopWidth = 0;
                    Borders.BottomWidth = 0;
                }
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExplorerItemTemplate));
            this.duiPictureBox1 = new DuiPictureBox();
            this.duiLabel1 = new DuiLabel();
            // 
            // duiPictureBox1
            // 
            this.duiPictureBox1.AutoSize = false;
            this.duiPictureBox1.BackgroundImage = ((Image)(resources.GetObject("duiPictureBox1.BackgroundImage")));
            this.duiPictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.duiPictureBox1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.duiPictureBox1.Images = null;
            this.duiPictureBox1.Location = new Point(27, 6);
            this.duiPictureBox1.Name = "duiPictureBox1";
            this.duiPictureBox1.Size = new Size(37, 33);
            this.duiPictureBox1.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // duiLabel1
            // 
            this.duiLabel1.AutoSize = true;
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.Font = new Font("微软雅黑", 10F);
            this.duiLabel1.ForeColor = Color.White;
            this.duiLabel1.Location = new Point(65, 14);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.Size = new Size(82, 20);
            this.duiLabel1.Text = "Dui设计模式";
            this.duiLabel1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // ExplorerItemTemplate
            // 
            this.Borders.BottomColor = Color.FromArgb(73, 117, 165);
            this.Borders.LeftColor = Color.FromArgb(159, 232, 110);
            this.Borders.LeftWidth = 6;
            this.Borders.TopColor = Color.FromArgb(73, 117, 165);
            this.Controls.AddRange(new DuiBaseControl[] {
            this.duiPictureBox1,
            this.duiLabel1});
            this.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = Color.White;
            this.Size = new Size(182, 43);
            this.Text = "菜单";
        }

    }
}
