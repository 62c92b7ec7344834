namespace BelvoTia.ITemplate
{
    partial class GridCellCheckBoxTemplate
    {
        private System.ComponentModel.IContainer components = null;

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
            this.duiCheckBox1 = new DSkin.DirectUI.DuiCheckBox();
            // 
            // duiCheckBox1
            // 
            this.duiCheckBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.duiCheckBox1.Checked = false;
            this.duiCheckBox1.CheckFlagColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.duiCheckBox1.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.duiCheckBox1.CheckRectBackColorDisabled = System.Drawing.Color.SeaShell;
            this.duiCheckBox1.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
            this.duiCheckBox1.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(234, 234, 234);
            this.duiCheckBox1.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.duiCheckBox1.CheckRectColor = System.Drawing.Color.FromArgb(186, 185, 185);
            this.duiCheckBox1.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.duiCheckBox1.CheckRectWidth = 14;
            this.duiCheckBox1.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.duiCheckBox1.DesignModeCanResize = false;
            this.duiCheckBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiCheckBox1.InnerPaddingWidth = 2;
            this.duiCheckBox1.InnerRectInflate = 3;
            this.duiCheckBox1.Location = new System.Drawing.Point(46, 7);
            this.duiCheckBox1.Name = "duiCheckBox1";
            this.duiCheckBox1.Size = new System.Drawing.Size(21, 18);
            this.duiCheckBox1.SpaceBetweenCheckMarkAndText = 3;
            this.duiCheckBox1.TextColorDisabled = System.Drawing.Color.Gray;
            this.duiCheckBox1.CheckedChanged += new System.EventHandler(this.duiCheckBox1_CheckedChanged);
            // 
            // GridCellCheckBoxTemplate
            // 
            this.Controls.Add(this.duiCheckBox1);
            this.Size = new System.Drawing.Size(137, 30);
            this.SizeChanged += new System.EventHandler(this.GridCellCheckBoxTemplate_SizeChanged);
        }

        private DSkin.DirectUI.DuiCheckBox duiCheckBox1;
    }
}
