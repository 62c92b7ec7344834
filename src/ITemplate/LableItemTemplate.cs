/*
 * Shows a line of text in a grid cell and holds an arbitrary object in ObjectValue that is stored
 * apart from the text. The text is kept vertically centred by recomputing its padding on every
 * resize.
 */
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace BelvoTia.ITemplate
{
    /// <summary>
    /// 显示文本模板
    /// </summary>
    public class LableItemTemplate : DuiLabel
    {
        private object _objectValue;

        /// <summary>
        /// 显示文本模板
        /// </summary>
        public LableItemTemplate()
        {
            InitializeComponent();
            // Centres an 18-pixel text band: at the designer height of 87, top and bottom padding
            // are each (87 - 18) / 2 = 34. InitializeComponent sets its size before it attaches
            // the resize handler, so this line is needed.
            this.TextInnerPadding = new Padding(5, (this.Height - 18) / 2, 10, (this.Height - 18) / 2);
        }

        /// <summary>
        /// 对象值
        /// </summary>
        public object ObjectValue
        {
            get
            {
                return _objectValue;
            }
            set
            {
                _objectValue = value;
            }
        }

        #region 组件模板产生的代码

        private System.ComponentModel.IContainer components = null;

        private void LableItemTemplate_SizeChanged(object sender, EventArgs e)
        {
            this.TextInnerPadding = new Padding(5, (this.Height - 18) / 2, 10, (this.Height - 18) / 2);
        }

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
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Size = new System.Drawing.Size(176, 87);
            this.Text = "11";
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TextInnerPadding = new Padding(5, 0, 0, 0);
            this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.SizeChanged += LableItemTemplate_SizeChanged;
        }

        #endregion
    }
}
