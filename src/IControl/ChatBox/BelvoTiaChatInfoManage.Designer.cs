namespace BelvoTia.IControl.ChatBox
{
    partial class BelvoTiaChatInfoManage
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
            this.BtnSendOne = new DSkin.Controls.DSkinButton();
            this.BtnSendTwo = new DSkin.Controls.DSkinButton();
            this.BtnCollection = new DSkin.Controls.DSkinButton();
            this.BtnDel = new DSkin.Controls.DSkinButton();
            this.dSkinButton1 = new DSkin.Controls.DSkinButton();
            this.SuspendLayout();
            // 
            // BtnSendOne
            // 
            this.BtnSendOne.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BtnSendOne.BaseColor = System.Drawing.Color.Transparent;
            this.BtnSendOne.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.BtnSendOne.ButtonBorderWidth = 1;
            this.BtnSendOne.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnSendOne.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnSendOne.HoverColor = System.Drawing.Color.Empty;
            this.BtnSendOne.HoverImage = null;
            this.BtnSendOne.Image = global::BelvoTia.Properties.Resources.chat_Ico_send1;
            this.BtnSendOne.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnSendOne.ImageOffset = new System.Drawing.Point(0, -6);
            this.BtnSendOne.ImageSize = new System.Drawing.Size(41, 41);
            this.BtnSendOne.Location = new System.Drawing.Point(64, 9);
            this.BtnSendOne.Name = "BtnSendOne";
            this.BtnSendOne.NormalImage = null;
            this.BtnSendOne.PressColor = System.Drawing.Color.Empty;
            this.BtnSendOne.PressedImage = null;
            this.BtnSendOne.Radius = 44;
            this.BtnSendOne.ShowButtonBorder = true;
            this.BtnSendOne.Size = new System.Drawing.Size(70, 75);
            this.BtnSendOne.TabIndex = 0;
            this.BtnSendOne.Tag = "";
            this.BtnSendOne.Text = "逐条转发";
            this.BtnSendOne.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BtnSendOne.TextPadding = 0;
            this.BtnSendOne.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.BtnSendOne.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnSendTwo
            // 
            this.BtnSendTwo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BtnSendTwo.BaseColor = System.Drawing.Color.Transparent;
            this.BtnSendTwo.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.BtnSendTwo.ButtonBorderWidth = 1;
            this.BtnSendTwo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnSendTwo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnSendTwo.HoverColor = System.Drawing.Color.Empty;
            this.BtnSendTwo.HoverImage = null;
            this.BtnSendTwo.Image = global::BelvoTia.Properties.Resources.chat_Ico_send2;
            this.BtnSendTwo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnSendTwo.ImageOffset = new System.Drawing.Point(0, -6);
            this.BtnSendTwo.ImageSize = new System.Drawing.Size(41, 41);
            this.BtnSendTwo.Location = new System.Drawing.Point(138, 9);
            this.BtnSendTwo.Name = "BtnSendTwo";
            this.BtnSendTwo.NormalImage = null;
            this.BtnSendTwo.PressColor = System.Drawing.Color.Empty;
            this.BtnSendTwo.PressedImage = null;
            this.BtnSendTwo.Radius = 44;
            this.BtnSendTwo.ShowButtonBorder = true;
            this.BtnSendTwo.Size = new System.Drawing.Size(70, 75);
            this.BtnSendTwo.TabIndex = 1;
            this.BtnSendTwo.Text = "合并发送";
            this.BtnSendTwo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BtnSendTwo.TextPadding = 0;
            this.BtnSendTwo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.BtnSendTwo.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnCollection
            // 
            this.BtnCollection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BtnCollection.BaseColor = System.Drawing.Color.Transparent;
            this.BtnCollection.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.BtnCollection.ButtonBorderWidth = 1;
            this.BtnCollection.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnCollection.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCollection.HoverColor = System.Drawing.Color.Empty;
            this.BtnCollection.HoverImage = null;
            this.BtnCollection.Image = global::BelvoTia.Properties.Resources.chat_Ico_collection;
            this.BtnCollection.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCollection.ImageOffset = new System.Drawing.Point(0, -6);
            this.BtnCollection.ImageSize = new System.Drawing.Size(41, 41);
            this.BtnCollection.Location = new System.Drawing.Point(207, 9);
            this.BtnCollection.Name = "BtnCollection";
            this.BtnCollection.NormalImage = null;
            this.BtnCollection.PressColor = System.Drawing.Color.Empty;
            this.BtnCollection.PressedImage = null;
            this.BtnCollection.Radius = 44;
            this.BtnCollection.ShowButtonBorder = true;
            this.BtnCollection.Size = new System.Drawing.Size(70, 75);
            this.BtnCollection.TabIndex = 2;
            this.BtnCollection.Text = "收藏";
            this.BtnCollection.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BtnCollection.TextPadding = 0;
            this.BtnCollection.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.BtnCollection.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnDel
            // 
            this.BtnDel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BtnDel.BaseColor = System.Drawing.Color.Transparent;
            this.BtnDel.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.BtnDel.ButtonBorderWidth = 1;
            this.BtnDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnDel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnDel.HoverColor = System.Drawing.Color.Empty;
            this.BtnDel.HoverImage = null;
            this.BtnDel.Image = global::BelvoTia.Properties.Resources.chat_Ico_del;
            this.BtnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnDel.ImageOffset = new System.Drawing.Point(0, -6);
            this.BtnDel.ImageSize = new System.Drawing.Size(41, 41);
            this.BtnDel.Location = new System.Drawing.Point(277, 9);
            this.BtnDel.Name = "BtnDel";
            this.BtnDel.NormalImage = null;
            this.BtnDel.PressColor = System.Drawing.Color.Empty;
            this.BtnDel.PressedImage = null;
            this.BtnDel.Radius = 44;
            this.BtnDel.ShowButtonBorder = true;
            this.BtnDel.Size = new System.Drawing.Size(70, 75);
            this.BtnDel.TabIndex = 3;
            this.BtnDel.Text = "删除";
            this.BtnDel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BtnDel.TextPadding = 0;
            this.BtnDel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.BtnDel.Click += new System.EventHandler(this.BtnClick);
            // 
            // dSkinButton1
            // 
            this.dSkinButton1.AdaptImage = true;
            this.dSkinButton1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dSkinButton1.ButtonBorderWidth = 1;
            this.dSkinButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dSkinButton1.HoverColor = System.Drawing.Color.Empty;
            this.dSkinButton1.HoverImage = global::BelvoTia.Properties.Resources.退出;
            this.dSkinButton1.Location = new System.Drawing.Point(362, 37);
            this.dSkinButton1.Name = "dSkinButton1";
            this.dSkinButton1.NormalImage = global::BelvoTia.Properties.Resources.chat_Ico_close;
            this.dSkinButton1.PressColor = System.Drawing.Color.Empty;
            this.dSkinButton1.PressedImage = global::BelvoTia.Properties.Resources.chat_Ico_close;
            this.dSkinButton1.Radius = 10;
            this.dSkinButton1.ShowButtonBorder = true;
            this.dSkinButton1.Size = new System.Drawing.Size(12, 12);
            this.dSkinButton1.TabIndex = 4;
            this.dSkinButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinButton1.TextPadding = 0;
            this.dSkinButton1.Click += new System.EventHandler(this.BtnClose);
            // 
            // BelvoTiaChatInfoManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(245)))));
            this.Controls.Add(this.dSkinButton1);
            this.Controls.Add(this.BtnDel);
            this.Controls.Add(this.BtnCollection);
            this.Controls.Add(this.BtnSendTwo);
            this.Controls.Add(this.BtnSendOne);
            this.Name = "BelvoTiaChatInfoManage";
            this.Size = new System.Drawing.Size(411, 95);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinButton BtnSendOne;
        private DSkin.Controls.DSkinButton BtnSendTwo;
        private DSkin.Controls.DSkinButton BtnCollection;
        private DSkin.Controls.DSkinButton BtnDel;
        private DSkin.Controls.DSkinButton dSkinButton1;
    }
}
