/*
 * Builds a search box whose placeholder is drawn by the label TxtWater. The DuiTextBox TxtBox1
 * sits inside that label's DUI controls, fills it and has a transparent background, so the label's
 * text shows through it while nothing is typed. Typing hides the placeholder by turning the
 * label's text transparent, and clearing the text brings it back. Each text change is then raised
 * again as this control's own TextChanged. The public properties pass text, font and colours
 * through to the two inner controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 亮色皮肤 搜索框
    /// </summary>
    public class BelvoTiaTextBoxEx : DSkinUserControl
    {
        private System.ComponentModel.IContainer components;
        private DSkin.DirectUI.DuiTextBox TxtBox1;
        /// <summary>
        /// Placeholder colour that is used while the box is empty; the label's ForeColor is
        /// switched between this value and Transparent.
        /// </summary>
        private Color _waterTextColor = Color.Gray;
        private Color _foreColor = Color.Black;
        /// <summary>
        /// Typed-text font, applied in the constructor over the Light font set by the designer
        /// code.
        /// </summary>
        private Font _font = new Font("微软雅黑", 9);
        private BelvoTiaLabel TxtWater;

        public BelvoTiaTextBoxEx()
        {
            InitializeComponent();
            this.TxtBox1.TextChanged += TxtBox1_TextChanged;
            // Runs after InitializeComponent, so the field defaults replace the designer's white
            // text and Light font.
            this.TxtBox1.ForeColor = _foreColor;
            this.TxtBox1.Font = _font;
            TxtWater.ForeColor = _waterTextColor;
        }

        /// <summary>
        /// 文本改变处理水印文本的显示
        /// </summary>
        private void TxtBox1_TextChanged(object sender, EventArgs e)
        {
            // The placeholder is hidden by colour instead of clearing the label's text, so
            // WaterText keeps its value across edits.
            if (string.IsNullOrEmpty(this.TxtBox1.Text))
            {
                TxtWater.ForeColor = _waterTextColor;
            }
            else
            {
                TxtWater.ForeColor = Color.Transparent;
            }
            // Passes the same EventArgs on, so subscribers to this control see every edit made in
            // the inner box.
            this.OnTextChanged(e);
        }

        /// <summary>
        /// 水印文本
        /// </summary>
        public string WaterText
        {
            get
            {
                return TxtWater.Text;
            }
            set
            {
                TxtWater.Text = value;
            }
        }
        /// <summary>
        /// 水印文本字体
        /// </summary>
        public Font WaterTextFont
        {
            get
            {
                return TxtWater.Font;
            }
            set
            {
                // Has no backing field and writes straight to the label, unlike TextFont, which
                // keeps its own copy.
                TxtWater.Font = value;
            }
        }
        /// <summary>
        /// 水印文本颜色
        /// </summary>
        public Color WaterTextColor
        {
            get
            {
                return this._waterTextColor;
            }
            set
            {
                // The visibility check is repeated here so that a new colour does not make the
                // placeholder reappear over text already typed.
                this._waterTextColor = value;
                if (string.IsNullOrEmpty(this.TxtBox1.Text))
                {
                    TxtWater.ForeColor = _waterTextColor;
                }
                else
                {
                    TxtWater.ForeColor = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// 文本输入控件中的文本
        /// </summary>
        public string TextInfo
        {
            get
            {
                return this.TxtBox1.Text;
            }
            set
            {
                this.TxtBox1.Text = value;
            }
        }
        /// <summary>
        /// 输入中文本的颜色设置
        /// </summary>
        public Color TextForeColor
        {
            get
            {
                return this._foreColor;
            }
            set
            {
                this._foreColor = value;
                // The getter returns the field, so a colour later set directly on TxtBox1 is not
                // reflected by TextForeColor.
                this.TxtBox1.ForeColor = this._foreColor;
            }
        }
        /// <summary>
        /// 输入文中本中字体设置
        /// </summary>
        public Font TextFont
        {
            get
            {
                return this._font;
            }
            set
            {
                // The stored font is what the getter returns, even if TxtBox1.Font is changed by
                // other code.
                this._font = value;
                this.TxtBox1.Font = this._font;
            }
        }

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
            this.TxtWater = new BelvoTiaLabel();
            this.TxtBox1 = new DSkin.DirectUI.DuiTextBox();
            this.SuspendLayout();
            //
            // TxtWater
            // 
            this.TxtWater.AutoSize = false;
            this.TxtWater.Dock = DockStyle.Fill;
            TxtWater.DuiBackgroundRender.BorderColor = Color.FromArgb(100, 255, 255, 255);
            TxtWater.DuiBackgroundRender.Radius = 6;
            TxtWater.DuiBackgroundRender.RenderBorders = true;
            this.TxtWater.DUIControls.Add(this.TxtBox1);
            this.TxtWater.EffectValue = 0;
            this.TxtWater.Font = new Font("微软雅黑 Light", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtWater.ForeColor = Color.FromArgb(100, 255, 255, 255);
            this.TxtWater.Location = new Point(2, 0);
            this.TxtWater.Margin = new System.Windows.Forms.Padding(2);
            this.TxtWater.Name = "TxtWater";
            this.TxtWater.Size = new Size(195, 52);
            this.TxtWater.TabIndex = 7;
            this.TxtWater.Text = "搜索功能关键词";
            this.TxtWater.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TxtWater.TextEffect = DSkin.DirectUI.TextEffects.ENGRAVED;
            this.TxtWater.TextInnerPadding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TxtWater.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // TxtBox1
            // 
            this.TxtBox1.AutoSize = false;
            this.TxtBox1.BackColor = Color.Transparent;
            this.TxtBox1.Cursor = Cursors.IBeam;
            this.TxtBox1.DesignModeCanMove = false;
            this.TxtBox1.DesignModeCanResize = false;
            this.TxtBox1.Dock = DockStyle.Fill;
            this.TxtBox1.Font = new Font("微软雅黑 Light", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtBox1.ForeColor = Color.White;
            this.TxtBox1.InnerScrollBar.AutoSize = false;
            this.TxtBox1.InnerScrollBar.DesignModeCanSelect = false;
            this.TxtBox1.InnerScrollBar.Location = new System.Drawing.Point(179, 0);
            this.TxtBox1.InnerScrollBar.Name = "";
            this.TxtBox1.InnerScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.TxtBox1.InnerScrollBar.Size = new Size(10, 46);
            this.TxtBox1.InnerScrollBar.Visible = false;
            this.TxtBox1.Location = new Point(3, 3);
            this.TxtBox1.Margin = new System.Windows.Forms.Padding(3);
            this.TxtBox1.Name = "TxtBox1";
            this.TxtBox1.SelectionBackColor = Color.DodgerBlue;
            this.TxtBox1.Size = new Size(189, 46);
            this.TxtBox1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // BelvoTiaTextBoxEx
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.TxtWater);
            this.Name = "BelvoTiaTextBoxEx";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Size = new Size(199, 52);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
