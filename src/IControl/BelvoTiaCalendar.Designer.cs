namespace BelvoTia.IControl
{
    partial class BelvoTiaCalendar
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BelvoTiaBaseControl MonthBaseControl;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private BelvoTiaLabel belvoTiaLabel1;
        private System.Windows.Forms.Timer timer1;
        private BelvoTiaButton belvoTiaButton2;
        private BelvoTiaComboBoxEx belvoTiaComboBoxEx1;
        private BelvoTiaComboBoxEx belvoTiaComboBoxEx2;
        /// <summary> 
        /// 清理所有正在使用的资源。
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelvoTiaCalendar));
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.belvoTiaButton2 = new BelvoTia.IControl.BelvoTiaButton();
            this.belvoTiaLabel1 = new BelvoTia.IControl.BelvoTiaLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.MonthBaseControl = new BelvoTia.IControl.BelvoTiaBaseControl();
            this.belvoTiaComboBoxEx1 = new BelvoTia.IControl.BelvoTiaComboBoxEx();
            this.belvoTiaComboBoxEx2 = new BelvoTia.IControl.BelvoTiaComboBoxEx();
            this.dSkinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 232);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(371, 34);
            this.dSkinPanel2.TabIndex = 4;
            this.dSkinPanel2.Text = "dSkinPanel2";
            this.dSkinPanel2.Visible = false;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.belvoTiaComboBoxEx2);
            this.dSkinPanel1.Controls.Add(this.belvoTiaComboBoxEx1);
            this.dSkinPanel1.Controls.Add(this.belvoTiaButton2);
            this.dSkinPanel1.Controls.Add(this.belvoTiaLabel1);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(371, 34);
            this.dSkinPanel1.TabIndex = 3;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // belvoTiaButton2
            // 
            this.belvoTiaButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.belvoTiaButton2.BaseColor = System.Drawing.Color.DodgerBlue;
            this.belvoTiaButton2.ButtonBorderColor = System.Drawing.Color.DodgerBlue;
            this.belvoTiaButton2.ButtonBorderWidth = 1;
            this.belvoTiaButton2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.belvoTiaButton2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.belvoTiaButton2.ForeColor = System.Drawing.Color.White;
            this.belvoTiaButton2.HoverColor = System.Drawing.Color.Empty;
            this.belvoTiaButton2.HoverImage = null;
            this.belvoTiaButton2.Location = new System.Drawing.Point(324, 0);
            this.belvoTiaButton2.Name = "belvoTiaButton2";
            this.belvoTiaButton2.NormalImage = null;
            this.belvoTiaButton2.PressColor = System.Drawing.Color.Empty;
            this.belvoTiaButton2.PressedImage = null;
            this.belvoTiaButton2.Radius = 0;
            this.belvoTiaButton2.ShowButtonBorder = true;
            this.belvoTiaButton2.Size = new System.Drawing.Size(31, 33);
            this.belvoTiaButton2.TabIndex = 3;
            this.belvoTiaButton2.Text = "今\r\n日";
            this.belvoTiaButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.belvoTiaButton2.TextEffect = DSkin.DirectUI.TextEffects.TextAll;
            this.belvoTiaButton2.TextPadding = 0;
            this.belvoTiaButton2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.belvoTiaButton2.Click += new System.EventHandler(this.belvoTiaButton2_Click);
            // 
            // belvoTiaLabel1
            // 
            this.belvoTiaLabel1.EffectValue = 1;
            this.belvoTiaLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.belvoTiaLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(181)))), ((int)(((byte)(195)))));
            this.belvoTiaLabel1.Location = new System.Drawing.Point(171, 5);
            this.belvoTiaLabel1.Name = "belvoTiaLabel1";
            this.belvoTiaLabel1.Size = new System.Drawing.Size(72, 24);
            this.belvoTiaLabel1.TabIndex = 2;
            this.belvoTiaLabel1.Text = "00:00:00";
            this.belvoTiaLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.belvoTiaLabel1.TextEffect = DSkin.DirectUI.TextEffects.TextAll;
            this.belvoTiaLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MonthBaseControl
            // 
            this.MonthBaseControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MonthBaseControl.Location = new System.Drawing.Point(0, 34);
            this.MonthBaseControl.Name = "MonthBaseControl";
            this.MonthBaseControl.Size = new System.Drawing.Size(371, 198);
            this.MonthBaseControl.TabIndex = 5;
            this.MonthBaseControl.Text = "belvoTiaBaseControl1";
            // 
            // belvoTiaComboBoxEx1
            // 
            this.belvoTiaComboBoxEx1.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.belvoTiaComboBoxEx1.ButtonBorderWidth = 1;
            this.belvoTiaComboBoxEx1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.belvoTiaComboBoxEx1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.belvoTiaComboBoxEx1.HoverColor = System.Drawing.Color.Empty;
            this.belvoTiaComboBoxEx1.HoverImage = null;
            this.belvoTiaComboBoxEx1.Image = ((System.Drawing.Image)(resources.GetObject("belvoTiaComboBoxEx1.Image")));
            this.belvoTiaComboBoxEx1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.belvoTiaComboBoxEx1.ImageOffset = new System.Drawing.Point(-10, 0);
            this.belvoTiaComboBoxEx1.InnertListBackColor = System.Drawing.Color.White;
            this.belvoTiaComboBoxEx1.IsCanEdit = false;
            this.belvoTiaComboBoxEx1.ItemHeight = 30;
            this.belvoTiaComboBoxEx1.Items = new string[0];
            this.belvoTiaComboBoxEx1.Location = new System.Drawing.Point(5, 3);
            this.belvoTiaComboBoxEx1.Name = "belvoTiaComboBoxEx1";
            this.belvoTiaComboBoxEx1.NormalImage = null;
            this.belvoTiaComboBoxEx1.PressColor = System.Drawing.Color.Empty;
            this.belvoTiaComboBoxEx1.PressedImage = null;
            this.belvoTiaComboBoxEx1.Radius = 4;
            this.belvoTiaComboBoxEx1.SelectedIndex = -1;
            this.belvoTiaComboBoxEx1.SelectedText = "";
            this.belvoTiaComboBoxEx1.ShowButtonBorder = true;
            this.belvoTiaComboBoxEx1.Size = new System.Drawing.Size(88, 28);
            this.belvoTiaComboBoxEx1.TabIndex = 0;
            this.belvoTiaComboBoxEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.belvoTiaComboBoxEx1.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.belvoTiaComboBoxEx1.TextPadding = 0;
            this.belvoTiaComboBoxEx1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.belvoTiaComboBoxEx1.SelectedIndexChanged += new System.EventHandler<System.EventArgs>(this.belvoTiaComboBox1_SelectedIndexChanged);
            // 
            // belvoTiaComboBoxEx2
            // 
            this.belvoTiaComboBoxEx2.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.belvoTiaComboBoxEx2.ButtonBorderWidth = 1;
            this.belvoTiaComboBoxEx2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.belvoTiaComboBoxEx2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.belvoTiaComboBoxEx2.HoverColor = System.Drawing.Color.Empty;
            this.belvoTiaComboBoxEx2.HoverImage = null;
            this.belvoTiaComboBoxEx2.Image = ((System.Drawing.Image)(resources.GetObject("belvoTiaComboBoxEx2.Image")));
            this.belvoTiaComboBoxEx2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.belvoTiaComboBoxEx2.ImageOffset = new System.Drawing.Point(-10, 0);
            this.belvoTiaComboBoxEx2.InnertListBackColor = System.Drawing.Color.White;
            this.belvoTiaComboBoxEx2.IsCanEdit = false;
            this.belvoTiaComboBoxEx2.ItemHeight = 30;
            this.belvoTiaComboBoxEx2.Items = new string[0];
            this.belvoTiaComboBoxEx2.Location = new System.Drawing.Point(96, 3);
            this.belvoTiaComboBoxEx2.Name = "belvoTiaComboBoxEx2";
            this.belvoTiaComboBoxEx2.NormalImage = null;
            this.belvoTiaComboBoxEx2.PressColor = System.Drawing.Color.Empty;
            this.belvoTiaComboBoxEx2.PressedImage = null;
            this.belvoTiaComboBoxEx2.Radius = 4;
            this.belvoTiaComboBoxEx2.SelectedIndex = -1;
            this.belvoTiaComboBoxEx2.SelectedText = "";
            this.belvoTiaComboBoxEx2.ShowButtonBorder = true;
            this.belvoTiaComboBoxEx2.Size = new System.Drawing.Size(67, 28);
            this.belvoTiaComboBoxEx2.TabIndex = 4;
            this.belvoTiaComboBoxEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.belvoTiaComboBoxEx2.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.belvoTiaComboBoxEx2.TextPadding = 0;
            this.belvoTiaComboBoxEx2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.belvoTiaComboBoxEx2.SelectedIndexChanged += new System.EventHandler<System.EventArgs>(this.belvoTiaComboBox1_SelectedIndexChanged);
            // 
            // BelvoTiaCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.MonthBaseControl);
            this.Controls.Add(this.dSkinPanel2);
            this.Controls.Add(this.dSkinPanel1);
            this.Name = "BelvoTiaCalendar";
            this.Size = new System.Drawing.Size(371, 266);
            this.dSkinPanel1.ResumeLayout(false);
            this.dSkinPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
