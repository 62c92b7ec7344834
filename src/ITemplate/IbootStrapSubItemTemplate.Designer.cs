namespace BelvoTia.ITemplate
{
    partial class IbootStrapSubItemTemplate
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
            this.BaseColor = System.Drawing.Color.Transparent;
            this.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size(100, 100);
        }
    }
}
