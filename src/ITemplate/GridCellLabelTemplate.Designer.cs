namespace BelvoTia.ITemplate
{
    partial class GridCellLabelTemplate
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
            this.LblInfo = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // LblInfo
            // 
            this.LblInfo.AutoEllipsis = true;
            this.LblInfo.DesignModeCanMove = false;
            this.LblInfo.DesignModeCanResize = false;
            this.LblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblInfo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.LblInfo.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.LblInfo.Location = new System.Drawing.Point(4, 5);
            this.LblInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 6);
            this.LblInfo.Name = "LblInfo";
            this.LblInfo.Size = new System.Drawing.Size(119, 19);
            this.LblInfo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.LblInfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // GridCellLabelTemplate
            // 
            this.Controls.Add(this.LblInfo);
            this.Size = new System.Drawing.Size(127, 30);
            this.ResumeLayout();
        }

        private DSkin.DirectUI.DuiLabel LblInfo;
    }
}
