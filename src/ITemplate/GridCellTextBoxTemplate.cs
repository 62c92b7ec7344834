/*
 * Edits a grid cell's value in place through an embedded text box and reports edits to the owning
 * BelvoTiaGridList. The cell value and the box text are mirrored both ways, and each direction
 * writes only when the two differ, which keeps the two change handlers from re-triggering each
 * other. A text change raises a cell-value-changed notification at once. Losing focus with text
 * that differs from the text at focus gain raises a cell-end-edit notification.
 */
using System;
using DSkin.Controls;
using DSkin.DirectUI;
using BelvoTia.IControl;
using System.ComponentModel;

namespace BelvoTia.ITemplate
{
    /// <summary>
    /// 单元格文本输入框
    /// </summary>
    public class GridCellTextBoxTemplate : DSkinGridListCellTemplate
    {
        /// <summary>
        /// 最初进入编辑状态的时候的文本值,用于判断是否修改值
        /// </summary>
        private string oldText;

        /// <summary>
        /// Null when the template is hosted by any other grid type, and both notifications are then
        /// skipped.
        /// </summary>
        public BelvoTiaGridList HostGridList
        {
            get { return this.HostControl as BelvoTiaGridList; }
        }

        /// <summary>
        /// 单元格文本框
        /// </summary>
        public DuiTextBox CellTextBox
        {
            get { return DTxtBox; }
        }

        public GridCellTextBoxTemplate()
        {
            InitializeComponent();

            this.ForeColorChanged += delegate(object a, EventArgs b)
            {
                try
                {
                    DTxtBox.ForeColor = this.ForeColor;
                }
                catch { }
            };

            this.FontChanged += delegate(object a, EventArgs b)
            {
                try
                {
                    DTxtBox.Font = this.Font;
                }
                catch { }
            };

            this.ValueChanged += delegate(object a, EventArgs b)
            {
                try
                {
                    // A null cell value is shown as an empty string, and the tooltip follows the
                    // displayed text.
                    string text = this.DSkinGridListCell.Value == null ? "" : this.DSkinGridListCell.Value.ToString();
                    if (text != DTxtBox.Text)
                    {
                        DTxtBox.Text = text;
                        this.ToolTip = DTxtBox.Text;
                    }
                }
                catch { }
            };

            DTxtBox.TextChanged += delegate(object a, EventArgs b)
            {
                try
                {
                    if ((this.DSkinGridListCell.Value == null ? "" : this.DSkinGridListCell.Value.ToString()) != DTxtBox.Text)
                    {
                        this.DSkinGridListCell.Value = DTxtBox.Text;

                        var host = HostGridList;
                        if (host != null)
                        {
                            // The row index is the selected row's position in the host's rows, and
                            // the cell index is this cell's position in that row; errors here are
                            // swallowed after the value has already been written.
                            var rowIndex = host.Rows.IndexOf(this.DSkinGridList.SelectedItem);
                            var cellIndex = host.SelectedItem.Cells.IndexOf(this.DSkinGridListCell);
                            host.OnCellValueChanged(new CellEvenArgs { cellIndex = cellIndex, rowIndex = rowIndex });
                        }
                    }
                }
                catch { }
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            // Shrinks the box by 8 pixels in height and 10 in width and centres it: a 182 by 30
            // cell gives a 172 by 22 box at left 5, top 4.
            DTxtBox.Height = Height - 8;
            DTxtBox.Width = Width - 10;
            DTxtBox.Left = (Width - DTxtBox.Width) / 2;
            DTxtBox.Top = (Height - DTxtBox.Height) / 2;
            DTxtBox.Text = Value == null ? "" : Value.ToString();
            ToolTip = DTxtBox.Text;
            oldText = DTxtBox.Text;
            DTxtBox.Font = this.Font;
            DTxtBox.ForeColor = this.ForeColor;

            base.OnLoad(e);
        }

        private void duiTextBox1_FocusedChanged(object sender, EventArgs e)
        {
            if (DTxtBox.Focused == true)
            {
                oldText = DTxtBox.Text;
                this.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                DTxtBox.SelectionStart = 0;
                DTxtBox.SelectionLength = 0;
                // Leaving the box disables it again, matching the disabled state it is created in.
                DTxtBox.Enabled = false;
                this.BackColor = System.Drawing.Color.Transparent;
            }

            // On focus gain oldText has just been set to the current text, so this fires only on
            // focus loss when the text changed after focus was gained.
            if (oldText != DTxtBox.Text && this.DSkinGridList.SelectedItem != null)
            {
                var host = HostGridList;
                if (host != null)
                {
                    int rowIndex = host.RowIndex;
                    int cellIndex = host.CellIndex;
                    host.OnCellEndEdit(new CellEvenArgs { rowIndex = rowIndex, cellIndex = cellIndex });
                }
            }
        }

        #region 自动组件产生代码

        private IContainer components = null;
        private DSkin.DirectUI.DuiTextBox DTxtBox;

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
            this.DTxtBox = new DSkin.DirectUI.DuiTextBox();
            this.SuspendLayout();
            // 
            // DTxtBox
            // 
            this.DTxtBox.AutoSize = false;
            this.DTxtBox.BackColor = System.Drawing.Color.Transparent;
            this.DTxtBox.BackgroundRender.Radius = 1;
            this.DTxtBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.DTxtBox.Borders.AllWidth = 0;
            this.DTxtBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.DTxtBox.Borders.BottomWidth = 0;
            this.DTxtBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.DTxtBox.Borders.LeftWidth = 0;
            this.DTxtBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.DTxtBox.Borders.RightWidth = 0;
            this.DTxtBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.DTxtBox.Borders.TopWidth = 0;
            this.DTxtBox.Controls.Add(this.DTxtBox.InnerScrollBar);
            this.DTxtBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.DTxtBox.DesignModeCanMove = false;
            this.DTxtBox.DesignModeCanResize = false;
            this.DTxtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DTxtBox.Enabled = false;
            this.DTxtBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DTxtBox.Location = new System.Drawing.Point(1, 1);
            this.DTxtBox.Margin = new System.Windows.Forms.Padding(1);
            this.DTxtBox.MaxLength = 255;
            this.DTxtBox.Name = "DTxtBox";
            this.DTxtBox.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            this.DTxtBox.Size = new System.Drawing.Size(180, 28);
            this.DTxtBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.DTxtBox.FocusedChanged += new System.EventHandler(this.duiTextBox1_FocusedChanged);
            // 
            // GridCellTextBoxTemplate
            // 
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.Controls.Add(this.DTxtBox);
            this.Size = new System.Drawing.Size(182, 30);
            this.ResumeLayout();
        }

        #endregion
    }
}
