/*
 * Extends DSkinGridList with single-cell selection. A click on a cell resets the previous cell to
 * transparent, tints the new one when IsShowSelectedCellBack is set, and records its row and
 * column in RowIndex and CellIndex. A second click on the same cell, when its control is a
 * GridCellTextBoxTemplate, enables and focuses that text box for editing. Two public raisers let
 * other code fire CellEndEdit and CellValueChanged with row and column numbers.
 */
namespace BelvoTia.IControl
{
    using DSkin.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public class BelvoTiaGridList : DSkinGridList
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Row of the last in-range click, found from the item's position in Rows. A click outside
        /// any cell leaves this field and CellIndex at their previous values.
        /// </summary>
        public int RowIndex;
        public int CellIndex;

        //选中单元背景色
        private Color _selectedCellBackColor = Color.DodgerBlue;
        private bool _isShowSelectedCellBack = false;
        [Description("是否显示选中单元背景")]
        public bool IsShowSelectedCellBack
        {
            get { return _isShowSelectedCellBack; }
            set { _isShowSelectedCellBack = value; }
        }
        [Description("选中单元背景色")]
        public Color SelectedCellBackColor
        {
            get { return _selectedCellBackColor; }
            set { _selectedCellBackColor = value; }
        }

        //选中的单元
        [Description("选中的单元")]
        private DSkinGridListCell _selectedCell = null;
        public DSkinGridListCell SelectedCell
        {
            get { return _selectedCell; }
            set { _selectedCell = value; }
        }

        public BelvoTiaGridList()
        {
            this.InitializeComponent();

        }

        /// <summary>
        /// Resetting the old cell first leaves at most one cell tinted through this method.
        /// SelectedCell is compared by reference, so the first click on a cell selects it and only
        /// a repeat click on that same cell opens its text box.
        /// </summary>
        protected override void OnItemClick(DSkinGridListMouseEventArgs e)
        {
            //清空上一次选择的单元
            if (this.SelectedCell != null)
            {
                this.SelectedCell.CellControl.BackColor = System.Drawing.Color.Transparent;
            }

            //保存当前的单元
            if ((e.CellIndex < 0) || (e.CellIndex >= e.Item.Cells.Count))
            {
                this.SelectedCell = null;
                return;
            }
            else
            {
                var cell = e.Item.Cells[e.CellIndex];
                if (SelectedCell == cell)
                {
                    //如果点的是同一个单元的TextBox
                    var itempl = SelectedCell.CellControl as BelvoTia.ITemplate.GridCellTextBoxTemplate;
                    if (itempl != null)
                    {
                        // The text box is enabled only on the repeat click, and the tint is
                        // cleared while the cell is being edited.
                        itempl.CellTextBox.Enabled = true;
                        itempl.CellTextBox.Focus();
                        SelectedCell.CellControl.BackColor = System.Drawing.Color.Transparent;
                    }
                }
                else
                {
                    //如果点击的不是同一个单元
                    if (cell != null)
                    {
                        cell.CellControl.BackColor = IsShowSelectedCellBack ? SelectedCellBackColor : System.Drawing.Color.Transparent;
                        cell.CellControl.Focus();
                    }
                    cell.CellControl.BackColor = IsShowSelectedCellBack ? SelectedCellBackColor : System.Drawing.Color.Transparent;
                    this.SelectedCell = cell;
                }
            }
            RowIndex = this.Rows.IndexOf(e.Item);
            CellIndex = e.CellIndex;
            base.OnItemClick(e);
        }

        public void GoToRow(int index)
        {
            if (index < Rows.Count)
            {
                // Writes the row's fraction of the list: index 25 of 100 rows gives 0.25. An index
                // equal to or above Rows.Count is ignored.
                InnerListBox.Value = (double)index / (double)Rows.Count;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
       

        #region 事件定义
        [Category("DSkinGridList自定义事件"), Description("结束编辑离开时如果有值变化触发，返回行号和列号")]
        public event EventHandler<CellEvenArgs> CellEndEdit;
        /// <summary>
        /// Public so that code outside the grid can raise the event; with no subscribers the call
        /// does nothing.
        /// </summary>
        public void OnCellEndEdit(CellEvenArgs e)
        {
            if (CellEndEdit != null)
            {
                CellEndEdit(this, e);
            }
        }

        [Category("DSkinGridList自定义事件"), Description("Cell文本变化时触发，返回行号和列号")]
        public event EventHandler<CellEvenArgs> CellValueChanged;
        public void OnCellValueChanged(CellEvenArgs e)
        {
            if (CellValueChanged != null)
            {
                CellValueChanged(this, e);
            }
        }
        #endregion
    }

    public class CellEvenArgs : EventArgs
    {
        public int rowIndex { set; get; }
        public int cellIndex { set; get; }
    }
}
