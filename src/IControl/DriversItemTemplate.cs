/*
 * Shows one storage-drive tile: an icon, a name label, a usage bar and an info label, all laid out
 * inside a 250×60 DirectUI control. The public properties read and write straight through to those
 * child controls, so the tile keeps no copy of the data. After the designer setup, the constructor
 * repositions the children from the control's own size. Selection comes from outside through
 * IsSelected, which sets the background and border. The hover handlers only tint the tile while it
 * is not selected.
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
    public class DriversItemTemplate : DuiBaseControl
    {
        private IContainer components;
        private DuiPictureBox PicIco;
        private DuiLabel LblName;
        private DuiProgressBar PbSize;
        private DuiLabel LblInfo;

        public string DriverName
        {
            get { return LblName.Text; }
            set { LblName.Text = value; }
        }
        public string DriverInfo
        {
            get { return LblInfo.Text; }
            set { LblInfo.Text = value; }
        }
        public Bitmap DriverIco
        {
            get { return (Bitmap)this.PicIco.Image; }
            set { this.PicIco.Image = value; }
        }
        public int DriverMaxContent
        {
            get { return this.PbSize.Maximum; }
            set { this.PbSize.Maximum = value; }
        }
        public int DriverUsedContent
        {
            get { return this.PbSize.Value; }
            set { this.PbSize.Value = value; }
        }
        /// <summary>
        /// Backing value for IsSelected; the setter also restyles the tile.
        /// </summary>
        private Boolean _isSelected;
        public override Boolean IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The border color is set in InitializeComponent, so only the width changes here:
                // 1 px shows the blue outline and 0 hides it.
                _isSelected = value;
                if (!_isSelected)
                {
                    BackColor = Color.White;
                    Borders.AllWidth = 0;
                }
                else
                {
                    BackColor = Color.FromArgb(203, 232, 255);
                    Borders.AllWidth = 1;
                }
            }
        }
        public DriversItemTemplate()
        {
            InitializeComponent();
            // This layout must run after InitializeComponent, because it reads the 250×60 size set
            // there. With a 60 px height and a 50 px icon, the icon goes at Y = 30 − 25 = 5 and X
            // = 5.
            PicIco.Location = new Point(5, this.Height / 2 - PicIco.Height / 2);
            // Each text column is 250 − 50 − 20 = 180 px wide and starts at X = 5 + 50 + 5 = 60.
            LblName.Width = this.Width - PicIco.Width - 20;
            LblName.Location = new Point(PicIco.Left + PicIco.Width + 5, 2);
            PbSize.Width = this.Width - PicIco.Width - 20;
            // Rows stack 1 px apart. With the designer label height of 18, the bar sits at Y = 2 +
            // 18 + 1 = 21 and the info label at 21 + 16 + 1 = 38.
            PbSize.Location = new Point(PicIco.Left + PicIco.Width + 5, LblName.Top + LblName.Height + 1);
            LblInfo.Width = this.Width - PicIco.Width - 20;
            LblInfo.Location = new Point(PicIco.Left + PicIco.Width + 5, this.PbSize.Top + this.PbSize.Height + 1);
            // Runs the setter once, so the tile starts with a white background and no border.
            IsSelected = false;

            MouseEnter += (a, b) =>
            {
                // The IsSelected check keeps hover from overwriting the selected color. MouseLeave
                // restores white only in the same case.
                if (!IsSelected)
                {
                    BackColor = Color.FromArgb(229, 243, 251);
                }
            };
            MouseLeave += (a, b) =>
            {
                if (!IsSelected)
                {
                    BackColor = Color.White;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DriversItemTemplate));
            this.PicIco = new DuiPictureBox();
            this.LblName = new DuiLabel();
            this.PbSize = new DuiProgressBar();
            this.LblInfo = new DuiLabel();
            // 
            // PicIco
            // 
            this.PicIco.AutoSize = false;
            this.PicIco.BackgroundImageLayout = ImageLayout.Center;
            this.PicIco.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.PicIco.Image = ((Image)(resources.GetObject("PicIco.Image")));
            this.PicIco.Images = new Image[] { ((Image)(resources.GetObject("PicIco.Images"))) };
            this.PicIco.Location = new Point(7, 6);
            this.PicIco.Name = "PicIco";
            this.PicIco.Size = new Size(50, 50);
            this.PicIco.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // LblName
            // 
            this.LblName.AutoSize = true;
            this.LblName.DesignModeCanResize = false;
            this.LblName.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.LblName.Location = new Point(61, 2);
            this.LblName.Name = "LblName";
            this.LblName.Size = new Size(54, 18);
            this.LblName.Text = "本地磁盘";
            this.LblName.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // PbSize
            // 
            this.PbSize.BackColor = Color.FromArgb(230, 230, 230);
            this.PbSize.Borders.AllColor = Color.FromArgb(188, 188, 188);
            this.PbSize.Borders.BottomColor = Color.FromArgb(188, 188, 188);
            this.PbSize.Borders.LeftColor = Color.FromArgb(188, 188, 188);
            this.PbSize.Borders.RightColor = Color.FromArgb(188, 188, 188);
            this.PbSize.Borders.TopColor = Color.FromArgb(188, 188, 188);
            this.PbSize.DesignModeCanResize = false;
            this.PbSize.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.PbSize.ForeColors = new Color[] { Color.FromArgb(38, 160, 218) };
            this.PbSize.ForeColorsAngle = 90F;
            this.PbSize.Location = new Point(61, 20);
            this.PbSize.Name = "PbSize";
            this.PbSize.Size = new Size(72, 16);
            this.PbSize.Text = "50%";
            this.PbSize.Value = 50;
            // 
            // LblInfo
            // 
            this.LblInfo.AutoSize = true;
            this.LblInfo.DesignModeCanResize = false;
            this.LblInfo.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.LblInfo.ForeColor = Color.Gray;
            this.LblInfo.Location = new Point(75, 39);
            this.LblInfo.Name = "LblInfo";
            this.LblInfo.Size = new Size(146, 18);
            this.LblInfo.Text = "100 GB 可用，共 200 GB";
            this.LblInfo.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // DriversItemTemplate
            // 
            this.BackColor = Color.White;
            this.Borders.AllColor = Color.FromArgb(38, 160, 218);
            this.Borders.BottomColor = Color.FromArgb(38, 160, 218);
            this.Borders.LeftColor = Color.FromArgb(38, 160, 218);
            this.Borders.RightColor = Color.FromArgb(38, 160, 218);
            this.Borders.TopColor = Color.FromArgb(38, 160, 218);
            this.Controls.AddRange(new DuiBaseControl[] {
            this.PicIco,
            this.LblName,
            this.PbSize,
            this.LblInfo});
            this.Size = new Size(250, 60);
        }
    }
}
