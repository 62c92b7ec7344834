namespace BelvoTia.IControl
{
    partial class BelvoTiaFrmFileDialog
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelvoTiaFrmFileDialog));
            this.dSkinGridList1 = new DSkin.Controls.DSkinGridList();
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel5 = new DSkin.Controls.DSkinPanel();
            this.TxtFilePath = new DSkin.Controls.DSkinTextBox();
            this.dSkinButton1 = new DSkin.Controls.DSkinButton();
            this.BtnOk = new DSkin.Controls.DSkinButton();
            this.dSkinComboBox2 = new DSkin.Controls.DSkinComboBox();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel4 = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.TxtPath = new DSkin.Controls.DSkinTextBox();
            this.dSkinComboBox3 = new DSkin.Controls.DSkinComboBox();
            this.dSkinLabel6 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel5 = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel4 = new DSkin.Controls.DSkinPanel();
            this.TxtServerPort = new DSkin.Controls.DSkinTextBox();
            this.dSkinLabel3 = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dSkinListBox1 = new DSkin.Controls.DSkinListBox();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.dSkinBaseControl1 = new DSkin.Controls.DSkinBaseControl();
            ((System.ComponentModel.ISupportInitialize)(this.dSkinGridList1)).BeginInit();
            this.dSkinPanel3.SuspendLayout();
            this.dSkinPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dSkinComboBox2.InnerListBox)).BeginInit();
            this.dSkinPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dSkinComboBox3.InnerListBox)).BeginInit();
            this.dSkinPanel4.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dSkinListBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // dSkinGridList1
            // 
            this.dSkinGridList1.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dSkinGridList1.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dSkinGridList1.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinGridList1.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.BackPageButton.Location = new System.Drawing.Point(448, 4);
            this.dSkinGridList1.BackPageButton.Name = "BtnBackPage";
            this.dSkinGridList1.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dSkinGridList1.BackPageButton.Radius = 0;
            this.dSkinGridList1.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.dSkinGridList1.BackPageButton.Text = "上一页";
            this.dSkinGridList1.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinGridList1.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinGridList1.Borders.AllColor = System.Drawing.Color.FromArgb(100, 192, 192, 255);
            this.dSkinGridList1.Borders.BottomColor = System.Drawing.Color.FromArgb(100, 192, 192, 255);
            this.dSkinGridList1.Borders.LeftColor = System.Drawing.Color.FromArgb(100, 192, 192, 255);
            this.dSkinGridList1.Borders.RightColor = System.Drawing.Color.FromArgb(100, 192, 192, 255);
            this.dSkinGridList1.Borders.TopColor = System.Drawing.Color.FromArgb(100, 192, 192, 255);
            this.dSkinGridList1.ColumnHeight = 30;
            this.dSkinGridList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinGridList1.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.dSkinGridList1.EnabledOrder = false;
            this.dSkinGridList1.EnablePage = false;
            this.dSkinGridList1.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dSkinGridList1.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dSkinGridList1.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinGridList1.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.FirstPageButton.Location = new System.Drawing.Point(400, 4);
            this.dSkinGridList1.FirstPageButton.Name = "BtnFistPage";
            this.dSkinGridList1.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dSkinGridList1.FirstPageButton.Radius = 0;
            this.dSkinGridList1.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.dSkinGridList1.FirstPageButton.Text = "首页";
            this.dSkinGridList1.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinGridList1.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinGridList1.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dSkinGridList1.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.dSkinGridList1.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dSkinGridList1.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinGridList1.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.dSkinGridList1.GoPageButton.Name = "BtnGoPage";
            this.dSkinGridList1.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dSkinGridList1.GoPageButton.Radius = 0;
            this.dSkinGridList1.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.dSkinGridList1.GoPageButton.Text = "跳转";
            this.dSkinGridList1.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinGridList1.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinGridList1.GridLineColor = System.Drawing.Color.FromArgb(100, 192, 192, 255);
            this.dSkinGridList1.HeaderFont = new System.Drawing.Font("微软雅黑", 9F);
            this.dSkinGridList1.HScrollBar.AutoSize = false;
            this.dSkinGridList1.HScrollBar.Fillet = true;
            this.dSkinGridList1.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinGridList1.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.dSkinGridList1.HScrollBar.Maximum = 441;
            this.dSkinGridList1.HScrollBar.Name = "";
            this.dSkinGridList1.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dSkinGridList1.HScrollBar.ScrollBarLenght = 10;
            this.dSkinGridList1.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.dSkinGridList1.HScrollBar.Size = new System.Drawing.Size(604, 12);
            this.dSkinGridList1.HScrollBar.Visible = false;
            this.dSkinGridList1.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dSkinGridList1.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dSkinGridList1.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinGridList1.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.LastPageButton.Location = new System.Drawing.Point(556, 4);
            this.dSkinGridList1.LastPageButton.Name = "BtnLastPage";
            this.dSkinGridList1.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dSkinGridList1.LastPageButton.Radius = 0;
            this.dSkinGridList1.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.dSkinGridList1.LastPageButton.Text = "末页";
            this.dSkinGridList1.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinGridList1.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinGridList1.Location = new System.Drawing.Point(182, 70);
            this.dSkinGridList1.Name = "dSkinGridList1";
            this.dSkinGridList1.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.dSkinGridList1.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dSkinGridList1.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinGridList1.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.dSkinGridList1.NextPageButton.Location = new System.Drawing.Point(502, 4);
            this.dSkinGridList1.NextPageButton.Name = "BtnNextPage";
            this.dSkinGridList1.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.dSkinGridList1.NextPageButton.Radius = 0;
            this.dSkinGridList1.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.dSkinGridList1.NextPageButton.Text = "下一页";
            this.dSkinGridList1.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinGridList1.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinGridList1.SelectedItem = null;
            this.dSkinGridList1.Size = new System.Drawing.Size(604, 355);
            this.dSkinGridList1.TabIndex = 5;
            this.dSkinGridList1.Text = "dSkinGridList1";
            this.dSkinGridList1.VScrollBar.AutoSize = false;
            this.dSkinGridList1.VScrollBar.BitmapCache = true;
            this.dSkinGridList1.VScrollBar.Fillet = true;
            this.dSkinGridList1.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinGridList1.VScrollBar.LargeChange = 1000;
            this.dSkinGridList1.VScrollBar.Location = new System.Drawing.Point(591, 1);
            this.dSkinGridList1.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.dSkinGridList1.VScrollBar.Maximum = 10000;
            this.dSkinGridList1.VScrollBar.Name = "";
            this.dSkinGridList1.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.dSkinGridList1.VScrollBar.Size = new System.Drawing.Size(12, 322);
            this.dSkinGridList1.VScrollBar.SmallChange = 500;
            this.dSkinGridList1.VScrollBar.Visible = false;
            this.dSkinGridList1.ItemClick += new System.EventHandler<DSkin.Controls.DSkinGridListMouseEventArgs>(this.dSkinGridList1_ItemClick);
            this.dSkinGridList1.ItemDoubleClick += new System.EventHandler<DSkin.Controls.DSkinGridListMouseEventArgs>(this.dSkinGridList1_ItemDoubleClick);
            // 
            // dSkinPanel3
            // 
            this.dSkinPanel3.BackColor = System.Drawing.Color.White;
            this.dSkinPanel3.Borders.TopColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dSkinPanel3.Controls.Add(this.dSkinPanel5);
            this.dSkinPanel3.Controls.Add(this.dSkinButton1);
            this.dSkinPanel3.Controls.Add(this.BtnOk);
            this.dSkinPanel3.Controls.Add(this.dSkinComboBox2);
            this.dSkinPanel3.Controls.Add(this.dSkinLabel2);
            this.dSkinPanel3.Controls.Add(this.dSkinLabel4);
            this.dSkinPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dSkinPanel3.Location = new System.Drawing.Point(182, 425);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel3.RightBottom")));
            this.dSkinPanel3.Size = new System.Drawing.Size(604, 76);
            this.dSkinPanel3.TabIndex = 6;
            this.dSkinPanel3.Text = "dSkinPanel3";
            this.dSkinPanel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dSkinPanel2_MouseDown);
            // 
            // dSkinPanel5
            // 
            this.dSkinPanel5.BackColor = System.Drawing.Color.White;
            this.dSkinPanel5.Controls.Add(this.TxtFilePath);
            this.dSkinPanel5.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(194, 195, 195);
            this.dSkinPanel5.DuiBackgroundRender.RenderBorders = true;
            this.dSkinPanel5.Location = new System.Drawing.Point(96, 6);
            this.dSkinPanel5.Name = "dSkinPanel5";
            this.dSkinPanel5.Padding = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.dSkinPanel5.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel5.RightBottom")));
            this.dSkinPanel5.Size = new System.Drawing.Size(398, 25);
            this.dSkinPanel5.TabIndex = 15;
            // 
            // TxtFilePath
            // 
            this.TxtFilePath.BitmapCache = false;
            this.TxtFilePath.BorderColor = System.Drawing.Color.Transparent;
            this.TxtFilePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtFilePath.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.TxtFilePath.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtFilePath.HoverBorderColor = System.Drawing.Color.Transparent;
            this.TxtFilePath.Location = new System.Drawing.Point(3, 4);
            this.TxtFilePath.Name = "TxtFilePath";
            this.TxtFilePath.Size = new System.Drawing.Size(392, 16);
            this.TxtFilePath.TabIndex = 2;
            this.TxtFilePath.TransparencyKey = System.Drawing.Color.Empty;
            this.TxtFilePath.WaterColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.TxtFilePath.WaterFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtFilePath.WaterText = "";
            this.TxtFilePath.WaterTextOffset = new System.Drawing.Point(2, 0);
            this.TxtFilePath.WaterTextTextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.TxtFilePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFilePath_KeyDown);
            // 
            // dSkinButton1
            // 
            this.dSkinButton1.BaseColor = System.Drawing.Color.FromArgb(228, 229, 231);
            this.dSkinButton1.ButtonBorderColor = System.Drawing.Color.FromArgb(100, 64, 64, 64);
            this.dSkinButton1.ButtonBorderWidth = 1;
            this.dSkinButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dSkinButton1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dSkinButton1.ForeColor = System.Drawing.Color.Black;
            this.dSkinButton1.HoverColor = System.Drawing.Color.Empty;
            this.dSkinButton1.HoverImage = null;
            this.dSkinButton1.Location = new System.Drawing.Point(504, 38);
            this.dSkinButton1.Name = "dSkinButton1";
            this.dSkinButton1.NormalImage = null;
            this.dSkinButton1.PressColor = System.Drawing.Color.Empty;
            this.dSkinButton1.PressedImage = null;
            this.dSkinButton1.Radius = 0;
            this.dSkinButton1.ShowButtonBorder = true;
            this.dSkinButton1.Size = new System.Drawing.Size(86, 25);
            this.dSkinButton1.TabIndex = 14;
            this.dSkinButton1.Tag = "";
            this.dSkinButton1.Text = "取消";
            this.dSkinButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinButton1.TextPadding = 0;
            this.dSkinButton1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinButton1.Click += new System.EventHandler(this.dSkinButton1_Click);
            // 
            // BtnOk
            // 
            this.BtnOk.BackColor = System.Drawing.Color.White;
            this.BtnOk.BaseColor = System.Drawing.Color.FromArgb(92, 137, 189);
            this.BtnOk.ButtonBorderColor = System.Drawing.Color.FromArgb(100, 64, 64, 64);
            this.BtnOk.ButtonBorderWidth = 1;
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnOk.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.BtnOk.ForeColor = System.Drawing.Color.White;
            this.BtnOk.HoverColor = System.Drawing.Color.Empty;
            this.BtnOk.HoverImage = null;
            this.BtnOk.IsPureColor = false;
            this.BtnOk.Location = new System.Drawing.Point(504, 7);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.NormalImage = null;
            this.BtnOk.PressColor = System.Drawing.Color.Empty;
            this.BtnOk.PressedImage = null;
            this.BtnOk.Radius = 0;
            this.BtnOk.ShowButtonBorder = true;
            this.BtnOk.Size = new System.Drawing.Size(86, 25);
            this.BtnOk.TabIndex = 13;
            this.BtnOk.Tag = "";
            this.BtnOk.Text = "打开(O)";
            this.BtnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnOk.TextPadding = 0;
            this.BtnOk.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // dSkinComboBox2
            // 
            this.dSkinComboBox2.AdaptImage = true;
            this.dSkinComboBox2.AutoDrawSelecedItem = true;
            this.dSkinComboBox2.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dSkinComboBox2.ButtonBorderWidth = 1;
            this.dSkinComboBox2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dSkinComboBox2.DisplayMember = null;
            this.dSkinComboBox2.HoverColor = System.Drawing.Color.Empty;
            this.dSkinComboBox2.HoverImage = null;
            this.dSkinComboBox2.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.dSkinComboBox2.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dSkinComboBox2.InnerListBox.Name = "";
            this.dSkinComboBox2.InnerListBox.ScrollBarWidth = 12;
            this.dSkinComboBox2.InnerListBox.TabIndex = 0;
            this.dSkinComboBox2.InnerListBox.Value = 0D;
            this.dSkinComboBox2.IsDrawText = false;
            this.dSkinComboBox2.ItemHoverBackColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.dSkinComboBox2.Location = new System.Drawing.Point(95, 40);
            this.dSkinComboBox2.Name = "dSkinComboBox2";
            this.dSkinComboBox2.NormalImage = null;
            this.dSkinComboBox2.PaddingLeft = 2;
            this.dSkinComboBox2.PressColor = System.Drawing.Color.Empty;
            this.dSkinComboBox2.PressedImage = null;
            this.dSkinComboBox2.Radius = 0;
            this.dSkinComboBox2.SelectedIndex = -1;
            this.dSkinComboBox2.ShowArrow = true;
            this.dSkinComboBox2.ShowButtonBorder = true;
            this.dSkinComboBox2.Size = new System.Drawing.Size(399, 23);
            this.dSkinComboBox2.TabIndex = 12;
            this.dSkinComboBox2.Text = "dSkinComboBox1";
            this.dSkinComboBox2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinComboBox2.TextPadding = 3;
            this.dSkinComboBox2.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dSkinComboBox2.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dSkinComboBox2.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dSkinComboBox2.ToolStripDropDown.Name = "";
            this.dSkinComboBox2.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dSkinComboBox2.ToolStripDropDown.Resizable = false;
            this.dSkinComboBox2.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.dSkinComboBox2.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dSkinComboBox2.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dSkinComboBox2.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dSkinComboBox2.ValueMember = null;
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.EffectColor = System.Drawing.Color.Gainsboro;
            this.dSkinLabel2.EffectValue = 2;
            this.dSkinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dSkinLabel2.ForeColor = System.Drawing.Color.Black;
            this.dSkinLabel2.Location = new System.Drawing.Point(8, 42);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(82, 18);
            this.dSkinLabel2.TabIndex = 11;
            this.dSkinLabel2.Text = "文件类型(T)：";
            this.dSkinLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dSkinLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel4
            // 
            this.dSkinLabel4.EffectColor = System.Drawing.Color.Gainsboro;
            this.dSkinLabel4.EffectValue = 2;
            this.dSkinLabel4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dSkinLabel4.ForeColor = System.Drawing.Color.Black;
            this.dSkinLabel4.Location = new System.Drawing.Point(18, 8);
            this.dSkinLabel4.Name = "dSkinLabel4";
            this.dSkinLabel4.Size = new System.Drawing.Size(72, 18);
            this.dSkinLabel4.TabIndex = 11;
            this.dSkinLabel4.Text = "文件名(N)：";
            this.dSkinLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dSkinLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.dSkinPanel2.Controls.Add(this.TxtPath);
            this.dSkinPanel2.Controls.Add(this.dSkinComboBox3);
            this.dSkinPanel2.Controls.Add(this.dSkinLabel6);
            this.dSkinPanel2.Controls.Add(this.dSkinLabel5);
            this.dSkinPanel2.Controls.Add(this.dSkinPanel4);
            this.dSkinPanel2.Controls.Add(this.dSkinLabel3);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel2.Location = new System.Drawing.Point(182, 0);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(604, 70);
            this.dSkinPanel2.TabIndex = 4;
            this.dSkinPanel2.Text = "dSkinPanel2";
            this.dSkinPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dSkinPanel2_MouseDown);
            // 
            // TxtPath
            // 
            this.TxtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtPath.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.TxtPath.BitmapCache = false;
            this.TxtPath.BorderColor = System.Drawing.Color.Transparent;
            this.TxtPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtPath.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPath.ForeColor = System.Drawing.Color.DarkGray;
            this.TxtPath.HoverBorderColor = System.Drawing.Color.DarkGray;
            this.TxtPath.Location = new System.Drawing.Point(96, 49);
            this.TxtPath.Name = "TxtPath";
            this.TxtPath.Size = new System.Drawing.Size(503, 16);
            this.TxtPath.TabIndex = 16;
            this.TxtPath.Text = "E:\\Android Project";
            this.TxtPath.TransparencyKey = System.Drawing.Color.Empty;
            this.TxtPath.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPath.WaterText = "";
            this.TxtPath.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.TxtPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFilePath_KeyDown);
            // 
            // dSkinComboBox3
            // 
            this.dSkinComboBox3.AdaptImage = true;
            this.dSkinComboBox3.AutoDrawSelecedItem = true;
            this.dSkinComboBox3.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dSkinComboBox3.ButtonBorderWidth = 1;
            this.dSkinComboBox3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dSkinComboBox3.DisplayMember = null;
            this.dSkinComboBox3.HoverColor = System.Drawing.Color.Empty;
            this.dSkinComboBox3.HoverImage = null;
            this.dSkinComboBox3.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.dSkinComboBox3.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dSkinComboBox3.InnerListBox.Name = "";
            this.dSkinComboBox3.InnerListBox.ScrollBarWidth = 12;
            this.dSkinComboBox3.InnerListBox.TabIndex = 0;
            this.dSkinComboBox3.InnerListBox.Value = 0D;
            this.dSkinComboBox3.IsDrawText = false;
            this.dSkinComboBox3.ItemHoverBackColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.dSkinComboBox3.Location = new System.Drawing.Point(93, 19);
            this.dSkinComboBox3.Name = "dSkinComboBox3";
            this.dSkinComboBox3.NormalImage = null;
            this.dSkinComboBox3.PaddingLeft = 2;
            this.dSkinComboBox3.PressColor = System.Drawing.Color.Empty;
            this.dSkinComboBox3.PressedImage = null;
            this.dSkinComboBox3.Radius = 0;
            this.dSkinComboBox3.SelectedIndex = -1;
            this.dSkinComboBox3.ShowArrow = true;
            this.dSkinComboBox3.ShowButtonBorder = true;
            this.dSkinComboBox3.Size = new System.Drawing.Size(142, 23);
            this.dSkinComboBox3.TabIndex = 15;
            this.dSkinComboBox3.Text = "dSkinComboBox3";
            this.dSkinComboBox3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinComboBox3.TextPadding = 3;
            this.dSkinComboBox3.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dSkinComboBox3.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dSkinComboBox3.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dSkinComboBox3.ToolStripDropDown.Name = "";
            this.dSkinComboBox3.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dSkinComboBox3.ToolStripDropDown.Resizable = false;
            this.dSkinComboBox3.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.dSkinComboBox3.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dSkinComboBox3.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dSkinComboBox3.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dSkinComboBox3.ValueMember = null;
            // 
            // dSkinLabel6
            // 
            this.dSkinLabel6.EffectColor = System.Drawing.Color.Gainsboro;
            this.dSkinLabel6.EffectValue = 2;
            this.dSkinLabel6.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dSkinLabel6.ForeColor = System.Drawing.Color.DarkGray;
            this.dSkinLabel6.Location = new System.Drawing.Point(25, 48);
            this.dSkinLabel6.Name = "dSkinLabel6";
            this.dSkinLabel6.Size = new System.Drawing.Size(66, 18);
            this.dSkinLabel6.TabIndex = 14;
            this.dSkinLabel6.Text = "当前路径：";
            this.dSkinLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dSkinLabel6.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel5
            // 
            this.dSkinLabel5.EffectColor = System.Drawing.Color.Gainsboro;
            this.dSkinLabel5.EffectValue = 2;
            this.dSkinLabel5.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dSkinLabel5.ForeColor = System.Drawing.Color.Black;
            this.dSkinLabel5.Location = new System.Drawing.Point(8, 20);
            this.dSkinLabel5.Name = "dSkinLabel5";
            this.dSkinLabel5.Size = new System.Drawing.Size(84, 18);
            this.dSkinLabel5.TabIndex = 14;
            this.dSkinLabel5.Text = "本地磁盘(D)：";
            this.dSkinLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dSkinLabel5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPanel4
            // 
            this.dSkinPanel4.BackColor = System.Drawing.Color.White;
            this.dSkinPanel4.Controls.Add(this.TxtServerPort);
            this.dSkinPanel4.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(194, 195, 195);
            this.dSkinPanel4.DuiBackgroundRender.RenderBorders = true;
            this.dSkinPanel4.Location = new System.Drawing.Point(456, 18);
            this.dSkinPanel4.Name = "dSkinPanel4";
            this.dSkinPanel4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.dSkinPanel4.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel4.RightBottom")));
            this.dSkinPanel4.Size = new System.Drawing.Size(145, 25);
            this.dSkinPanel4.TabIndex = 13;
            // 
            // TxtServerPort
            // 
            this.TxtServerPort.BitmapCache = false;
            this.TxtServerPort.BorderColor = System.Drawing.Color.Transparent;
            this.TxtServerPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtServerPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtServerPort.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.TxtServerPort.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtServerPort.HoverBorderColor = System.Drawing.Color.Transparent;
            this.TxtServerPort.Location = new System.Drawing.Point(3, 4);
            this.TxtServerPort.Name = "TxtServerPort";
            this.TxtServerPort.Size = new System.Drawing.Size(139, 16);
            this.TxtServerPort.TabIndex = 2;
            this.TxtServerPort.TransparencyKey = System.Drawing.Color.Empty;
            this.TxtServerPort.WaterColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.TxtServerPort.WaterFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtServerPort.WaterText = "关键词查找";
            this.TxtServerPort.WaterTextOffset = new System.Drawing.Point(2, 0);
            this.TxtServerPort.WaterTextTextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel3
            // 
            this.dSkinLabel3.EffectColor = System.Drawing.Color.Gainsboro;
            this.dSkinLabel3.EffectValue = 2;
            this.dSkinLabel3.Enabled = false;
            this.dSkinLabel3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dSkinLabel3.ForeColor = System.Drawing.Color.Black;
            this.dSkinLabel3.Location = new System.Drawing.Point(264, 3);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Size = new System.Drawing.Size(60, 20);
            this.dSkinLabel3.TabIndex = 12;
            this.dSkinLabel3.Text = "打开文件";
            this.dSkinLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dSkinLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.dSkinListBox1);
            this.dSkinPanel1.Controls.Add(this.dSkinLabel1);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(182, 501);
            this.dSkinPanel1.TabIndex = 3;
            this.dSkinPanel1.Text = "dSkinPanel1";
            this.dSkinPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dSkinPanel2_MouseDown);
            // 
            // dSkinListBox1
            // 
            this.dSkinListBox1.BackColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.dSkinListBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinListBox1.Location = new System.Drawing.Point(0, 70);
            this.dSkinListBox1.Name = "dSkinListBox1";
            this.dSkinListBox1.ScrollBarWidth = 12;
            this.dSkinListBox1.Size = new System.Drawing.Size(182, 201);
            this.dSkinListBox1.TabIndex = 2;
            this.dSkinListBox1.Text = "dSkinListBox1";
            this.dSkinListBox1.Value = 0D;
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.AutoSize = false;
            this.dSkinLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinLabel1.EffectValue = 2;
            this.dSkinLabel1.Enabled = false;
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel1.ForeColor = System.Drawing.Color.Gray;
            this.dSkinLabel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(182, 70);
            this.dSkinLabel1.TabIndex = 1;
            this.dSkinLabel1.Text = "本地文档";
            this.dSkinLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinLabel1.TextEffect = DSkin.DirectUI.TextEffects.Forme;
            this.dSkinLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinBaseControl1
            // 
            this.dSkinBaseControl1.BackColor = System.Drawing.Color.White;
            this.dSkinBaseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinBaseControl1.Location = new System.Drawing.Point(182, 70);
            this.dSkinBaseControl1.Name = "dSkinBaseControl1";
            this.dSkinBaseControl1.Size = new System.Drawing.Size(604, 355);
            this.dSkinBaseControl1.TabIndex = 7;
            this.dSkinBaseControl1.Text = "dSkinBaseControl1";
            this.dSkinBaseControl1.Visible = false;
            // 
            // BelvoTiaFrmFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionBackColors = new System.Drawing.Color[0];
            this.CaptionHeight = 4;
            this.CaptionOffset = new System.Drawing.Point(30, -40);
            this.ClientSize = new System.Drawing.Size(786, 501);
            this.CloseBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.CloseBox.HoverImage")));
            this.CloseBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.CloseBox.NormalImage")));
            this.CloseBox.PressImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.CloseBox.PressImage")));
            this.CloseBox.Size = new System.Drawing.Size(30, 27);
            this.Controls.Add(this.dSkinBaseControl1);
            this.Controls.Add(this.dSkinGridList1);
            this.Controls.Add(this.dSkinPanel3);
            this.Controls.Add(this.dSkinPanel2);
            this.Controls.Add(this.dSkinPanel1);
            this.MaxBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.MaxBox.HoverImage")));
            this.MaxBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.MaxBox.NormalImage")));
            this.MaxBox.PressImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.MaxBox.PressImage")));
            this.MaxBox.Size = new System.Drawing.Size(30, 27);
            this.MinBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.MinBox.HoverImage")));
            this.MinBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.MinBox.NormalImage")));
            this.MinBox.PressImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.MinBox.PressImage")));
            this.MinBox.Size = new System.Drawing.Size(30, 27);
            this.MinimizeBox = false;
            this.Name = "BelvoTiaFrmFileDialog";
            this.NormalBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.NormalBox.HoverImage")));
            this.NormalBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.NormalBox.NormalImage")));
            this.NormalBox.PressImage = ((System.Drawing.Image)(resources.GetObject("BelvoTiaFrmFileDialog.NormalBox.PressImage")));
            this.NormalBox.Size = new System.Drawing.Size(30, 27);
            this.Padding = new System.Windows.Forms.Padding(-4);
            this.ShowInTaskbar = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmExplorerDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dSkinGridList1)).EndInit();
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel3.PerformLayout();
            this.dSkinPanel5.ResumeLayout(false);
            this.dSkinPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dSkinComboBox2.InnerListBox)).EndInit();
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dSkinComboBox3.InnerListBox)).EndInit();
            this.dSkinPanel4.ResumeLayout(false);
            this.dSkinPanel4.PerformLayout();
            this.dSkinPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dSkinListBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinListBox dSkinListBox1;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinGridList dSkinGridList1;
        private DSkin.Controls.DSkinPanel dSkinPanel3;
        private DSkin.Controls.DSkinComboBox dSkinComboBox2;
        private DSkin.Controls.DSkinLabel dSkinLabel2;
        private DSkin.Controls.DSkinLabel dSkinLabel4;
        private DSkin.Controls.DSkinButton dSkinButton1;
        private DSkin.Controls.DSkinButton BtnOk;
        private DSkin.Controls.DSkinLabel dSkinLabel3;
        private DSkin.Controls.DSkinPanel dSkinPanel4;
        private DSkin.Controls.DSkinTextBox TxtServerPort;
        private DSkin.Controls.DSkinComboBox dSkinComboBox3;
        private DSkin.Controls.DSkinLabel dSkinLabel5;
        private DSkin.Controls.DSkinPanel dSkinPanel5;
        private DSkin.Controls.DSkinTextBox TxtFilePath;
        private DSkin.Controls.DSkinTextBox TxtPath;
        private DSkin.Controls.DSkinLabel dSkinLabel6;
        private DSkin.Controls.DSkinBaseControl dSkinBaseControl1;
    }
}
