using System.Drawing;
using System.Windows.Forms;

namespace BelvoTia.IControl.ChatBox
{
    partial class BelvoTiaChatBoxMsgTemplate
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.duiBaseControl1 = new DSkin.DirectUI.DuiBaseControl();
            this.duiTextBox1 = new DSkin.DirectUI.DuiTextBox();
            this.SuspendLayout();
            // 
            // duiBaseControl1
            // 
            this.duiBaseControl1.AutoSize = false;
            this.duiBaseControl1.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.duiBaseControl1.BackgroundRender.BorderColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.duiBaseControl1.BackgroundRender.Radius = 10;
            this.duiBaseControl1.BackgroundRender.RenderBorders = true;
            this.duiBaseControl1.Controls.Add(this.duiTextBox1);
            this.duiBaseControl1.DesignModeCanMove = false;
            this.duiBaseControl1.DesignModeCanResize = false;
            this.duiBaseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.duiBaseControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiBaseControl1.Location = new System.Drawing.Point(5, 5);
            this.duiBaseControl1.Margin = new System.Windows.Forms.Padding(5);
            this.duiBaseControl1.Name = "duiBaseControl1";
            this.duiBaseControl1.Size = new System.Drawing.Size(274, 200);
            // 
            // duiTextBox1
            // 
            this.duiTextBox1.AutoSize = false;
            this.duiTextBox1.Controls.Add(this.duiTextBox1.InnerScrollBar);
            this.duiTextBox1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.duiTextBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiTextBox1.Location = new System.Drawing.Point(30, 42);
            this.duiTextBox1.Multiline = true;
            this.duiTextBox1.Name = "duiTextBox1";
            this.duiTextBox1.Size = new System.Drawing.Size(100, 12);
            // 
            // BelvoTiaChatBoxMsgTemplate
            // 
            this.Borders.AllColor = System.Drawing.Color.Silver;
            this.Borders.BottomColor = System.Drawing.Color.Silver;
            this.Borders.LeftColor = System.Drawing.Color.Silver;
            this.Borders.RightColor = System.Drawing.Color.Silver;
            this.Borders.TopColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.duiBaseControl1);
            this.Size = new System.Drawing.Size(284, 210);
            this.ResumeLayout();

        }

        #endregion
        private DSkin.DirectUI.DuiBaseControl duiBaseControl1;
        private DSkin.DirectUI.DuiTextBox duiTextBox1;
    }
}
