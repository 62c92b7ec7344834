/*
 * Represents one row of a data grid: its cells, the data object behind it, an optional template
 * type, and the DirectUI control that draws it, built lazily. Reading RowControl creates either an
 * instance of the template type or a plain DuiBaseControl that paints grid lines and adds every
 * cell's control when it loads. Both kinds get hover and leave handlers that recolor the row, and
 * a StartPaint handler that lays the cells out. Cells added later are attached to this row and,
 * once the row control has loaded, added to it; removed cells are destroyed. Selection and hover
 * colors come from the host DSkinDataWindow, alternating by the row's index in the enclosing list,
 * and DestroyItem, reached from Dispose or the finalizer, tears down the cells and the control.
 */
using System;
using System.Windows.Forms;
using DSkin.DirectUI;
using System.Drawing;
using DSkin.Common;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace DSkin.Controls
{
    /// <summary>
    /// 数据表格行
    /// </summary>
    public class DSkinDataWindowRow : IDisposable

    {
        #region 数据

        private object _tag;

        public object Tag
        {
            set { _tag = value; }
            get { return _tag; }
        }

        private Collection<DSkinDataWindowCell> _subItems;

        /// <summary>
        /// 单元格集合
        /// </summary>
        [Description("单元格集合")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<DSkinDataWindowCell> Cells
        {
            get
            {
                // The collection is created on first read and its add and remove handlers are
                // wired once here, so every later change to Cells passes through SubItemAdded and
                // SubItemRemoved.
                if (_subItems == null)
                {
                    _subItems = new Collection<DSkinDataWindowCell>();
                    _subItems.ItemAdded += new EventHandler<CollectionEventArgs<DSkinDataWindowCell>>(SubItemAdded);
                    _subItems.ItemRemoved += new EventHandler<CollectionEventArgs<DSkinDataWindowCell>>(SubItemRemoved);
                }

                return _subItems;
            }
        }

        private int _height = 30;
        /// <summary>
        /// 行高度
        /// </summary>
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                // Before the row control exists, only the field changes; a default row control
                // later picks up _height when it is constructed, while a template control is not
                // given it.
                if (_height != value)
                {
                    _height = value;
                    if (rowControl != null)
                        rowControl.Height = value;
                }
            }
        }

        private bool _isSelected = false;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    // Without a created row control hosted in a DSkinDataWindow, only the flag is
                    // stored and no color changes.
                    if (rowControl != null)
                    {
                        DSkinDataWindow datawindow = rowControl.HostControl as DSkinDataWindow;
                        if (datawindow != null)
                        {
                            // A selected row takes the selection color only when one is set;
                            // otherwise, and on deselection, it falls back to the alternating row
                            // colors.
                            if (_isSelected && datawindow.SelectedItemsBackColor != Color.Empty)
                            {
                                RowControl.BackColor = datawindow.SelectedItemsBackColor;
                            }
                            else
                            {
                                // The row control is expected to sit in a DuiBaseControl whose
                                // parent is a DuiListBox; its index in that list's Items picks the
                                // color, e.g. index 3 is odd and gets DoubleItemsBackColor, index
                                // 4 gets SingleItemsBackColor.
                                DuiListBox listview = (DuiListBox)((DuiBaseControl)RowControl.Parent).Parent;
                                RowControl.BackColor = ((listview.Items.IndexOf(RowControl) % 2 != 0) ? datawindow.DoubleItemsBackColor : datawindow.SingleItemsBackColor);
                            }
                        }
                    }
                }
            }
        }

        internal DuiBaseControl rowControl;

        [Browsable(false)]
        public DuiBaseControl RowControl
        {
            get
            {
                if (rowControl == null)
                {
                    if (template != null)
                    {
                        // The template type needs a parameterless constructor and must be a
                        // DSkinDataWindowRowTemplate for the cast; row and rowData are assigned
                        // only after construction, so the template's constructor cannot see them.
                        rowControl = (DSkinDataWindowRowTemplate)Activator.CreateInstance(template);
                        ((DSkinDataWindowRowTemplate)rowControl).row = this;
                        ((DSkinDataWindowRowTemplate)rowControl).rowData = rowData;
                    }
                    else
                    {
                        rowControl = new DuiBaseControl()
                        {
                            Height = _height
                        };
                        rowControl.Margin = new Padding(0);
                        rowControl.InheritanceSize = new SizeF(1, 0);
                        // Grid lines are drawn in PrePaint, before the row's own content, and only
                        // when the host is a DSkinDataWindow and GridLineShowMode is not None.
                        rowControl.PrePaint += delegate(object s, PaintEventArgs e)
                        {
                            DSkinDataWindow datawindow = rowControl.HostControl as DSkinDataWindow;
                            if (datawindow != null)
                            {
                                using (Pen pen = new Pen(datawindow.GridLineColor))
                                {
                                    if (datawindow.GridLineShowMode != GridLineShowModes.None)
                                    {
                                        DuiBaseControl row = (DuiBaseControl)s;
                                        if (datawindow.GridLineShowMode != GridLineShowModes.Horizontal)
                                        {
                                            // Vertical lines start at the negative horizontal
                                            // scroll offset and sit at each visible column's right
                                            // edge; with scroll 10 and visible widths 80 and 100,
                                            // lines fall at x = 70 and x = 170. Hidden columns add
                                            // no width.
                                            int lineX = -datawindow.HScrollBar.Value;
                                            for (int i = 0; i < datawindow.Columns.Count; i++)
                                            {
                                                if (datawindow.Columns[i].Visble)
                                                {
                                                    lineX += datawindow.Columns[i].Width;
                                                    e.Graphics.DrawLine(pen, lineX, 0, lineX, row.Height);
                                                }
                                            }
                                        }
                                        if (datawindow.GridLineShowMode != GridLineShowModes.Vertical)
                                        {
                                            // The horizontal separator runs along the last pixel
                                            // row of the row's height.
                                            e.Graphics.DrawLine(pen, 0, row.Height - 1, row.Width, row.Height - 1);
                                        }
                                    }
                                }
                            }
                        };
                        // Cells present when the control loads are added here; cells added
                        // afterwards are handled by SubItemAdded, which checks Loaded so no cell
                        // control is added twice.
                        rowControl.Load += delegate(object s, EventArgs e)
                        {
                            foreach (var cell in Cells)
                            {
                                rowControl.Controls.Add(cell.CellControl);
                            }
                        };
                    }
                    // Hover coloring skips selected rows, so a selected row keeps its selection
                    // color while the mouse passes over it.
                    rowControl.MouseEnter += delegate(object s, MouseEventArgs e)
                    {
                        if (rowControl != null && !IsSelected)
                        {
                            DSkinDataWindow datawindow = rowControl.HostControl as DSkinDataWindow;
                            if (datawindow != null && datawindow.HoverItemsBackColor != Color.Empty)
                            {
                                rowControl.BackColor = datawindow.HoverItemsBackColor;
                            }
                        }
                    };
                    // Leaving restores the alternating color by list index, again leaving a
                    // selected row untouched.
                    rowControl.MouseLeave += delegate(object s, EventArgs e)
                    {
                        if (rowControl != null && !IsSelected)
                        {
                            DSkinDataWindow datawindow = rowControl.HostControl as DSkinDataWindow;
                            if (datawindow != null)
                            {
                                DuiListBox listview = (DuiListBox)((DuiBaseControl)rowControl.Parent).Parent;
                                rowControl.BackColor = ((listview.Items.IndexOf(rowControl) % 2 != 0) ? datawindow.DoubleItemsBackColor : datawindow.SingleItemsBackColor);
                            }
                        }
                    };
                    // The control's Tag points back to this row object.
                    rowControl.Tag = this;

                    // The field is already set here, so this getter call returns at once instead
                    // of recursing. Cells are repositioned at the start of every paint, which
                    // keeps them in step with horizontal scrolling and column widths.
                    this.RowControl.StartPaint += delegate(object a, EventArgs b)
                    {
                        SetSubItemsControlPositon();
                    };
                }
                return rowControl;
            }
        }
        #endregion

        #region 接口实现

        public DSkinDataWindowRow()
        {
        }

        public DSkinDataWindowRow(object rowData)
        {
            this.rowData = rowData;
        }

        /// <summary>
        /// With a template type, RowControl builds an instance of it rather than the default
        /// cell-based control.
        /// </summary>
        public DSkinDataWindowRow(Type template, object rowData)
        {
            this.template = template;
            this.rowData = rowData;
        }

        private Type template;
        public Type Template
        {
            get
            {
                return template;
            }
            set
            {
                template = value;
            }
        }

        /// <summary>
        /// Row data is set only through the constructors and exposed read-only.
        /// </summary>
        private object rowData;
        public object RowData
        {
            get
            {
                return rowData;
            }
        }

        void SubItemAdded(object sender, CollectionEventArgs<DSkinDataWindowCell> e)
        {
            // Each added cell is linked to this row; its control is added at once only if the row
            // control has already loaded, otherwise the Load handler adds it.
            e.Item.row = this;
            if (rowControl != null && rowControl.Loaded)
            {
                rowControl.Controls.Add(e.Item.CellControl);
            }
        }

        void SubItemRemoved(object sender, CollectionEventArgs<DSkinDataWindowCell> e)
        {
            // Removal destroys the cell.
            e.Item.DestroyItem();
        }

        void SetSubItemsControlPositon()
        {
            DSkinDataWindow datawindow = rowControl.HostControl as DSkinDataWindow;
            if (datawindow != null)
            {
                // Layout starts at the negative scroll offset so that content moves left as the
                // horizontal scroll bar advances.
                int _left = -datawindow.HScrollBar.Value;
                // When the host has a row template set, the whole row control is shifted by the
                // scroll offset and no per-cell layout is done.
                if (datawindow.RowTemplate != null)
                {
                    this.RowControl.Margin = new Padding(_left, 0, 0, 0);
                    rowControl.Left = _left;
                }
                else
                {
                    for (int i = 0; i < Cells.Count; i++)
                    {
                        DSkinDataWindowCell cell = Cells[i];
                        // Cell i is paired with column i; cells beyond the column count or under a
                        // hidden column are hidden, and null entries are skipped.
                        if (i < datawindow.Columns.Count && datawindow.Columns[i].Visble && cell != null)
                        {
                            cell.CellControl.Visible = true;
                            // Cells with a column or cell template fill the full column width and
                            // row height; otherwise the size depends on the cell's control type.
                            if (datawindow.Columns[i].CellTemplate != null || cell.Template != null)
                            {
                                cell.CellControl.Size = new Size(datawindow.Columns[i].Width, Height);
                            }
                            else if (cell.ItemType == DataWindowCellControlType.DuiLabel)
                            {
                                cell.CellControl.Size = new Size(datawindow.Columns[i].Width, cell.Font.Height);
                            }
                            else if (cell.ItemType == DataWindowCellControlType.DuiPictureBox)
                            {
                                cell.CellControl.Size = cell.ContentSize;
                            }
                            else if (cell.ItemType == DataWindowCellControlType.DuiCheckBox || cell.ItemType == DataWindowCellControlType.DuiRadioButton)
                            {
                                // A check box or radio button with no text sizes itself; with text
                                // it takes the column width, leaving its height unchanged.
                                if (String.IsNullOrEmpty(cell.CellControl.Text))
                                {
                                    cell.CellControl.AutoSize = true;
                                }
                                else
                                {
                                    cell.CellControl.AutoSize = false;
                                    cell.CellControl.Width = datawindow.Columns[i].Width;
                                }
                            }
                            else if (cell.ItemType == DataWindowCellControlType.DuiComboBox)
                            {
                                // Combo boxes and buttons are inset 4 pixels from the column
                                // width, and buttons also 4 pixels from the row height.
                                cell.CellControl.Size = new Size(datawindow.Columns[i].Width - 4, cell.Font.Height);
                            }
                            else if (cell.ItemType == DataWindowCellControlType.DuiButton)
                            {
                                cell.CellControl.Size = new Size(datawindow.Columns[i].Width - 4, Height - 4);
                            }
                            else if (cell.ItemType == DataWindowCellControlType.None)
                            {
                                // For type None only the width is set, 2 pixels narrower than the
                                // column.
                                cell.CellControl.Width = datawindow.Columns[i].Width - 2;
                            }
                            // The cell is placed inside the box from _left across the column width
                            // and the full row height.
                            SetControlLocation(cell.DockStyle, cell.CellControl, _left, new Size(datawindow.Columns[i].Width, Height));
                            // The next column starts after this column's header item width, not
                            // after Columns[i].Width as the grid lines use.
                            _left += ((DuiBaseControl)datawindow.Columns[i].Item).Width;
                        }
                        else if (cell != null)
                        {
                            cell.CellControl.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Positions a control inside a box starting at leftposition with the given size. Centering
        /// with left 100, box 80 by 30 and a 60 by 20 control gives (110, 5); Right gives x = 100 +
        /// 80 - 60 - 2 = 118; Left gives x = 102.
        /// </summary>
        void SetControlLocation(DockStyle dock, DuiBaseControl control, int leftposition, Size size)
        {
            switch (dock)
            {
                case DockStyle.Fill:
                    control.Location = new Point(leftposition + (size.Width - control.Width) / 2, (size.Height - control.Height) / 2);
                    if (control is DuiLabel)
                    {
                        control.Location = new Point(leftposition + (size.Width - control.Width) / 2, (size.Height - control.Height) / 2);
                    }
                    else if (control is DuiTextBox)
                    {
                        (control as DuiTextBox).TextAlign = HorizontalAlignment.Center;
                    }
                    break;
                case DockStyle.Left:
                    control.Location = new Point(leftposition + 2, (size.Height - control.Height) / 2);
                    if (control is DuiTextBox)
                    {
                        (control as DuiTextBox).TextAlign = HorizontalAlignment.Left;
                    }
                    break;
                case DockStyle.Top:
                    // Top keeps a 2 pixel gap from the top edge, while Bottom sits flush with the
                    // bottom.
                    control.Location = new Point(leftposition + (size.Width - control.Width) / 2, 2);
                    break;
                case DockStyle.Right:
                    control.Location = new Point(leftposition + size.Width - control.Width - 2, (size.Height - control.Height) / 2);
                    if (control is DuiTextBox)
                    {
                        (control as DuiTextBox).TextAlign = HorizontalAlignment.Right;
                    }
                    break;
                case DockStyle.Bottom:
                    control.Location = new Point(leftposition + (size.Width - control.Width) / 2, size.Height - control.Height);
                    break;
                default:
                    control.Location = new Point(leftposition + (size.Width - control.Width) / 2, (size.Height - control.Height) / 2);
                    break;
            }

            // Labels get text alignment matching the dock: Right and Left map to middle right and
            // middle left, and every other dock to middle center.
            if (control is DuiLabel)
            {
                DuiLabel label = (DuiLabel)control;
                label.TextAlign = dock == DockStyle.Right ? ContentAlignment.MiddleRight : (dock == DockStyle.Left ?
                ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter);
            }
            else if (control is DuiCheckBox)
            {
                // Check boxes are re-centered in the box whatever the dock, replacing the location
                // set above.
                control.Location = new Point(leftposition + (size.Width - control.Width) / 2, (size.Height - control.Height) / 2);
            }
        }

        /// <summary>
        /// The finalizer runs the same teardown as Dispose.
        /// </summary>
        ~DSkinDataWindowRow()
        {
            Dispose();
        }

        public void Dispose()
        {
            DestroyItem();
            // After an explicit Dispose the finalizer is suppressed, so the teardown does not run
            // a second time.
            GC.SuppressFinalize(this);
        }

        public void DestroyItem()
        {
            // Reading Cells here creates an empty collection if none existed yet.
            foreach (DSkinDataWindowCell subItem in Cells)
            {
                subItem.DestroyItem();
            }

            if (rowControl != null)
            {
                rowControl.Dispose();
                // Clearing the field means a later read of RowControl builds a fresh control.
                rowControl = null;
            }
        }
        #endregion
    }
}
