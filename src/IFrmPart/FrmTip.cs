using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace BelvoTia.IFrmPart
{
    /// <summary>
    /// Small borderless, topmost window that shows a tip beside the side menu. With ActiveFocus
    /// false it is shown without taking the focus from the form that owns it.
    /// </summary>
    public class FrmTip : Form
    {
        private bool _activeFocus = true;

        /// <summary>
        /// 提示窗口，标题为提示文字，大小随提示文字
        /// </summary>
        /// <param name="tipInfo">提示文字</param>
        public FrmTip(string tipInfo)
        {
            InitializeComponent();
            this.Text = tipInfo;
            Size textSize = TextRenderer.MeasureText(tipInfo, this.Font);
            this.ClientSize = new Size(textSize.Width + this.Padding.Horizontal, textSize.Height + this.Padding.Vertical);
        }

        /// <summary>
        /// 显示时是否获取焦点
        /// </summary>
        public bool ActiveFocus
        {
            get { return _activeFocus; }
            set { _activeFocus = value; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return !_activeFocus; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.FromArgb(194, 195, 195)))
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(this.Text, this.Font, brush, this.Padding.Left, this.Padding.Top);
            }
        }

        private void InitializeComponent()
        {
            this.BackColor = Color.White;
            this.Font = new Font("微软雅黑", 9F);
            this.ForeColor = Color.FromArgb(64, 64, 64);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Padding = new Padding(6, 4, 6, 4);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
        }
    }
}
