using System;
using System.Drawing;
using System.Windows.Forms;

using DSkin.DirectUI;

namespace BelvoTia.IControl {
    partial class ContactsItem {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.PicHead = new DSkin.DirectUI.DuiPictureBox();
            this.LblMarkName = new DSkin.DirectUI.DuiLabel();
            this.BtnClose = new DSkin.DirectUI.DuiButton();
            this.SuspendLayout();
            // 
            // PicHead
            // 
            this.PicHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PicHead.AutoSize = false;
            this.PicHead.BackgroundImage = global::BelvoTia.Properties.Resources._1_100;
            this.PicHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PicHead.BackgroundRender.BorderColor = System.Drawing.Color.White;
            this.PicHead.BackgroundRender.Radius = 4;
            this.PicHead.BackgroundRender.RenderBorders = true;
            this.PicHead.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PicHead.Images = null;
            this.PicHead.Location = new System.Drawing.Point(9, 4);
            this.PicHead.Name = "PicHead";
            this.PicHead.Size = new System.Drawing.Size(45, 45);
            this.PicHead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.PicHead.Paint += new System.EventHandler<System.Windows.Forms.PaintEventArgs>(this.PicHead_Paint);
            // 
            // LblMarkName
            // 
            this.LblMarkName.AutoEllipsis = true;
            this.LblMarkName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.LblMarkName.Location = new System.Drawing.Point(63, 17);
            this.LblMarkName.Name = "LblMarkName";
            this.LblMarkName.Size = new System.Drawing.Size(186, 18);
            this.LblMarkName.Text = "Dui设计模式";
            // 
            // BtnClose
            // 
            this.BtnClose.AdaptImage = true;
            this.BtnClose.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnClose.HoverColor = System.Drawing.Color.Empty;
            this.BtnClose.HoverImage = global::BelvoTia.Properties.Resources.page_close_btn_hover;
            this.BtnClose.Location = new System.Drawing.Point(292, 15);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.NormalImage = global::BelvoTia.Properties.Resources.page_close_btn_normal;
            this.BtnClose.PressColor = System.Drawing.Color.Empty;
            this.BtnClose.PressedImage = global::BelvoTia.Properties.Resources.page_close_btn_click;
            this.BtnClose.Size = new System.Drawing.Size(25, 25);
            this.BtnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnClose.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.BtnClose.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.BtnClose_MouseClick);
            // 
            // ContactsItem
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.AddRange(new DSkin.DirectUI.DuiBaseControl[] { this.PicHead, this.LblMarkName, this.BtnClose });
            this.Size = new System.Drawing.Size(318, 53);
            this.ResumeLayout();

        }

        #endregion

        private DuiPictureBox PicHead;
        private DuiLabel LblMarkName;
        private DuiButton BtnClose;

    }
}
