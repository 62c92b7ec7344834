/*
 * Builds a multi-line editor with a line-number gutter: a DuiBaseControl docked on the left and a
 * DuiTextBox filling the rest. The gutter draws nothing by itself. Its Paint handler walks the
 * editor's Lines and draws each number right-aligned at that line's vertical position, shifted by
 * the current scroll. Text changes and invalidations of the editor both trigger a gutter repaint,
 * so the numbers follow edits and redraws. InnertTextBox gives callers direct access to the
 * editor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 亮色皮肤 文本编辑框
    /// </summary>
    public class BelvoTiaTextBoxLine : DSkinUserControl
    {
        private System.ComponentModel.IContainer components;
        private DuiBaseControl duiBaseControl1;
        private DuiTextBox duiTextBox1;

        public BelvoTiaTextBoxLine()
        {
            InitializeComponent();
            this.duiTextBox1.TextChanged += DuiTextBox1_TextChanged;
            // The gutter's only drawing is done in this handler; it draws the numbers on top of
            // the LightGray background.
            this.duiBaseControl1.Paint += DuiBaseControl1_Paint;
            //刷新行号行
            this.duiTextBox1.Invalidated += DuiTextBox1_Invalidated;
        }

        /// <summary>
        /// Every repaint request on the editor also repaints the gutter, which keeps the drawn
        /// numbers in line with what the editor shows.
        /// </summary>
        private void DuiTextBox1_Invalidated(object sender, InvalidateEventArgs e)
        {
            this.duiBaseControl1.Invalidate();
        }

        /// <summary>
        /// Edits can add or remove lines, so the numbers must be redrawn.
        /// </summary>
        private void DuiTextBox1_TextChanged(object sender, EventArgs e)
        {
            //刷新行号行
            this.duiBaseControl1.Invalidate();
        }
        /// <summary>
        /// 内部的编辑框控件
        /// </summary>
        public DuiTextBox InnertTextBox
        {
            get
            {
                return this.duiTextBox1;
            }
        }
        /// <summary>
        /// 绘制左侧的行号
        /// </summary>
        private void DuiBaseControl1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            //画行号行
            using (Brush displayTxtBrush = new SolidBrush(Color.Black))
            {
                SizeF lineNumberTxtSize = new SizeF(0, 0);
                //当前已绘制行号的行总高度，每换行一行，就累加
                int totalHeight = 0;
                // Treats the scroll bar Value as a percentage of the content that overflows the
                // view. For example, ContentHeight 900, Height 482 and Value 50 give -(50 × 418) /
                // 100 = -209, which moves every number up by 209 pixels.
                float realY = -duiTextBox1.InnerScrollBar.Value * (duiTextBox1.ContentHeight - duiTextBox1.Height) / 100;
                // Each Lines entry is a TextLine made of positioned elements. The index i gives
                // the displayed number i + 1, so the first line is 1.
                for (int i = 0; i < duiTextBox1.Lines.Count; i++)
                {
                    if (duiTextBox1.Lines[i].Count > 0)
                    {
                        //确定当前行好TextLine，用于获取行高
                        TextLine line = duiTextBox1.Lines[i];
                        if (line.Count > 0)
                        {
                            // The first element's Y is in content coordinates; adding realY below
                            // converts it to the visible position.
                            float lineY = line[0].Location.Y;
                            string lineNumberText = (i + 1).ToString();
                            // The number is measured and drawn with the editor's font rather than
                            // the gutter's, so it matches the size of the line text.
                            lineNumberTxtSize = g.MeasureString(lineNumberText, duiTextBox1.Font);
                            // X is the gutter width minus the text width, which right-aligns
                            // numbers against the editor. For example, a width of 100 and a
                            // measured "12" of 15 place it at x = 85.
                            g.DrawString(lineNumberText, duiTextBox1.Font, displayTxtBrush, new PointF(duiBaseControl1.Width - lineNumberTxtSize.Width, lineY + realY));
                            // The next line starts where this one ends: its top plus its height.
                            totalHeight = line.Height + line[0].Location.Y;
                        }
                    }
                    else
                    {
                        // An empty line has no element to read a position from, so the running
                        // height is used instead; it is numbered by its own index like the others.
                        float lineY = totalHeight;
                        string lineNumberText = (i + 1).ToString();
                        lineNumberTxtSize = g.MeasureString(lineNumberText, duiTextBox1.Font);
                        g.DrawString(lineNumberText, duiTextBox1.Font, displayTxtBrush, new PointF(duiBaseControl1.Width - lineNumberTxtSize.Width, lineY + realY));
                    }
                }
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
            duiBaseControl1 = new DuiBaseControl();
            duiTextBox1 = new DuiTextBox();
            SuspendLayout();
            // 
            // duiBaseControl1
            // 
            duiBaseControl1.AutoSize = false;
            duiBaseControl1.BackColor = Color.LightGray;
            duiBaseControl1.DesignModeCanMove = false;
            duiBaseControl1.DesignModeCanResize = false;
            duiBaseControl1.Dock = DockStyle.Left;
            duiBaseControl1.Font = new Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            duiBaseControl1.Location = new Point(0, 0);
            duiBaseControl1.Name = "duiBaseControl1";
            duiBaseControl1.Size = new Size(100, 482);
            // 
            // duiTextBox1
            // 
            duiTextBox1.AutoSize = false;
            duiTextBox1.Controls.Add(duiTextBox1.InnerScrollBar);
            duiTextBox1.Cursor = Cursors.IBeam;
            duiTextBox1.DesignModeCanMove = false;
            duiTextBox1.DesignModeCanResize = false;
            duiTextBox1.Dock = DockStyle.Fill;
            duiTextBox1.Font = new Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            duiTextBox1.Location = new Point(100, 0);
            duiTextBox1.Multiline = true;
            duiTextBox1.Name = "duiTextBox1";
            duiTextBox1.Size = new Size(531, 482);
            // 
            // BelvoTiaTextBoxLine
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            DUIControls.Add(duiBaseControl1);
            DUIControls.Add(duiTextBox1);
            Name = "BelvoTiaTextBoxLine";
            Size = new Size(631, 482);
            ResumeLayout(false);
        }
        #endregion
    }
}
