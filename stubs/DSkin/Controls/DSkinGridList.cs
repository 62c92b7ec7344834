// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>What a cell without a template shows.</summary>
    public enum ControlType
    {
        Text,
        None,
        CheckBox,
        PictureBox
    }

    /// <summary>
    /// A grid of Dui cells: a header built from Columns, one row visual per row of Rows in an inner
    /// list box, stripes, grid lines, a selected row, click events with the hit cell and header sorting.
    /// </summary>
    public class DSkinGridList : DSkinBaseControl, ISupportInitialize
    {
        internal const int RowHeight = 30;
        private static readonly Color SelectedRowColor = Color.FromArgb(60, 30, 144, 255);
        private readonly DuiBaseControl header;
        private readonly Collection<DSkinGridListRow> rows = new Collection<DSkinGridListRow>();
        private readonly List<DSkinGridListRow> selectedItems = new List<DSkinGridListRow>();
        private DSkinGridListColumn orderColumn;
        private bool orderDescending;
        private int columnHeight = 30;
        private Color doubleItemsBackColor = Color.FromArgb(245, 245, 245);
        private Color gridLineColor = Color.FromArgb(220, 220, 220);
        private Font headerFont;

        public DSkinGridList()
        {
            Columns = new List<DSkinGridListColumn>();
            EnabledOrder = true;
            FirstPageButton = new DuiButton();
            BackPageButton = new DuiButton();
            GoPageButton = new DuiButton();
            NextPageButton = new DuiButton();
            LastPageButton = new DuiButton();
            InnerListBox = new DuiListBox();
            header = new DuiBaseControl { Dock = DockStyle.Top, Height = columnHeight };
            header.PrePaint += delegate(object s, PaintEventArgs e) { DrawGridLines(header, e, false); };
            HScrollBar = GridFrame.Build(this, header, InnerListBox, LayoutColumns);
            rows.ItemAdded += RowAdded;
            rows.ItemRemoved += RowRemoved;
        }

        public event EventHandler<DSkinGridListMouseEventArgs> ItemClick;
        public event EventHandler<DSkinGridListMouseEventArgs> ItemDoubleClick;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DSkinGridListColumn> Columns { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Collection<DSkinGridListRow> Rows
        {
            get { return rows; }
        }

        [Browsable(false)]
        public DSkinGridListRow SelectedItem
        {
            get { return selectedItems.Count == 0 ? null : selectedItems[0]; }
            set
            {
                DSkinGridListRow old = SelectedItem;
                selectedItems.Clear();
                if (value != null)
                {
                    selectedItems.Add(value);
                }
                PaintRow(old);
                PaintRow(value);
            }
        }

        [Browsable(false)]
        public List<DSkinGridListRow> SelectedItems
        {
            get { return selectedItems; }
        }

        /// <summary>The list the row visuals are stacked in; its Value is the vertical scroll fraction.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiListBox InnerListBox { get; private set; }

        /// <summary>Horizontal scroll bar; its Value is the offset in pixels.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiScrollBar HScrollBar { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiScrollBar VScrollBar
        {
            get { return InnerListBox.InnerScrollBar; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiButton FirstPageButton { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiButton BackPageButton { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiButton GoPageButton { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiButton NextPageButton { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiButton LastPageButton { get; private set; }

        /// <summary>Paging is off in the only use; the page buttons are only configured.</summary>
        public bool EnablePage { get; set; }

        /// <summary>Clicking a header sorts by its column (when the column allows it too).</summary>
        public bool EnabledOrder { get; set; }

        public int ColumnHeight
        {
            get { return columnHeight; }
            set { columnHeight = value; header.Height = value; LayoutColumns(); }
        }

        /// <summary>Back colour of the rows at odd indexes.</summary>
        public Color DoubleItemsBackColor
        {
            get { return doubleItemsBackColor; }
            set { doubleItemsBackColor = value; PaintRows(); }
        }

        public Color GridLineColor
        {
            get { return gridLineColor; }
            set { gridLineColor = value; Invalidate(true); }
        }

        public Font HeaderFont
        {
            get { return headerFont ?? Font; }
            set { headerFont = value; LayoutColumns(); }
        }

        /// <summary>Builds the header from Columns and places every row's cells under its columns.</summary>
        public void LayoutContent()
        {
            header.Controls.Clear();
            foreach (DSkinGridListColumn column in Columns)
            {
                column.Item.MouseClick -= HeaderClick;
                column.Item.MouseClick += HeaderClick;
                header.Controls.Add(column.Item);
            }
            LayoutColumns();
            PaintRows();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            LayoutContent();
        }

        protected virtual void OnItemClick(DSkinGridListMouseEventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        protected virtual void OnItemDoubleClick(DSkinGridListMouseEventArgs e)
        {
            if (ItemDoubleClick != null)
            {
                ItemDoubleClick(this, e);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (header != null)
            {
                LayoutColumns();
            }
        }

        private static int ColumnWidth(DSkinGridListColumn column)
        {
            return Math.Max(column.Width, column.MinWidth);
        }

        /// <summary>Places the header items and the cells of every row; sets the horizontal scroll range.</summary>
        private void LayoutColumns()
        {
            int left = GridFrame.Scroll(HScrollBar, Columns.Where(c => c.Visble).Sum(c => ColumnWidth(c)), InnerDuiControl.Width);
            foreach (DSkinGridListColumn column in Columns)
            {
                column.Item.Visible = column.Visble;
                column.Item.Text = column.Name;
                column.Item.Font = HeaderFont;
                column.Item.Bounds = new Rectangle(left, 0, ColumnWidth(column), columnHeight);
                left += column.Visble ? ColumnWidth(column) : 0;
            }
            foreach (DSkinGridListRow row in rows)
            {
                PlaceCells(row);
            }
            Invalidate(true);
        }

        private void PlaceCells(DSkinGridListRow row)
        {
            int left = -HScrollBar.Value;
            for (int i = 0; i < row.Cells.Count; i++)
            {
                DSkinGridListCell cell = row.Cells[i];
                bool shown = i < Columns.Count && Columns[i].Visble;
                cell.CellControl.Visible = shown;
                if (shown)
                {
                    int width = ColumnWidth(Columns[i]);
                    cell.Place(new Rectangle(left, 0, width, RowHeight));
                    left += width;
                }
            }
        }

        private void RowAdded(object sender, CollectionEventArgs<DSkinGridListRow> e)
        {
            DSkinGridListRow row = e.Item;
            DuiBaseControl visual = new DuiBaseControl { Height = RowHeight, Margin = Padding.Empty, Tag = row };
            visual.InheritanceSize = new SizeF(1, 0);
            visual.PrePaint += delegate(object s, PaintEventArgs p) { DrawGridLines(visual, p, true); };
            visual.MouseClick += delegate(object s, DuiMouseEventArgs m) { RowClick(row, m, false); };
            visual.MouseDoubleClick += delegate(object s, DuiMouseEventArgs m) { RowClick(row, m, true); };
            row.RowControl = visual;
            // Cells are sized before they join the host's tree, so templates know their size in OnLoad.
            PlaceCells(row);
            foreach (DSkinGridListCell cell in row.Cells)
            {
                visual.Controls.Add(cell.CellControl);
            }
            InnerListBox.Items.Insert(e.Index, visual);
            PaintRows();
        }

        private void RowRemoved(object sender, CollectionEventArgs<DSkinGridListRow> e)
        {
            DSkinGridListRow row = e.Item;
            selectedItems.Remove(row);
            if (row.RowControl != null)
            {
                InnerListBox.Items.Remove(row.RowControl);
                row.RowControl.Dispose();
                row.RowControl = null;
            }
            foreach (DSkinGridListCell cell in row.Cells)
            {
                cell.DestroyControl();
            }
            PaintRows();
        }

        private void RowClick(DSkinGridListRow row, DuiMouseEventArgs e, bool twice)
        {
            int x = e.X + HScrollBar.Value;
            int index = x < 0 ? -1 : Columns.Count;
            for (int i = 0; i < Columns.Count && x >= 0; i++)
            {
                if (Columns[i].Visble)
                {
                    if (x < ColumnWidth(Columns[i]))
                    {
                        index = i;
                        break;
                    }
                    x -= ColumnWidth(Columns[i]);
                }
            }
            SelectedItem = row;
            DSkinGridListMouseEventArgs args = new DSkinGridListMouseEventArgs(row, index, e);
            if (twice)
            {
                OnItemDoubleClick(args);
            }
            else
            {
                OnItemClick(args);
            }
        }

        private void HeaderClick(object sender, DuiMouseEventArgs e)
        {
            DSkinGridListColumn column = Columns.Find(c => c.Item == sender);
            if (!EnabledOrder || column == null || !column.EnabledOrder)
            {
                return;
            }
            orderDescending = column == orderColumn && !orderDescending;
            orderColumn = column;
            int index = Columns.IndexOf(column);
            // OrderBy is stable: rows that compare equal keep their order.
            IComparer<object> comparer = Comparer<object>.Create(Compare);
            List<DSkinGridListRow> sorted = (orderDescending ? rows.OrderByDescending(r => CellValue(r, index), comparer)
                : rows.OrderBy(r => CellValue(r, index), comparer)).ToList();
            InnerListBox.Items.Clear();
            rows.ItemAdded -= RowAdded;
            rows.ItemRemoved -= RowRemoved;
            rows.Clear();
            foreach (DSkinGridListRow row in sorted)
            {
                rows.Add(row);
                InnerListBox.Items.Add(row.RowControl);
            }
            rows.ItemAdded += RowAdded;
            rows.ItemRemoved += RowRemoved;
            PaintRows();
        }

        private static object CellValue(DSkinGridListRow row, int index)
        {
            return index < row.Cells.Count ? row.Cells[index].Value : null;
        }

        private static int Compare(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (a.GetType() == b.GetType() && a is IComparable)
            {
                return ((IComparable)a).CompareTo(b);
            }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>Stripes: odd rows take DoubleItemsBackColor; the selected row is tinted.</summary>
        private void PaintRows()
        {
            foreach (DSkinGridListRow row in rows)
            {
                PaintRow(row);
            }
        }

        private void PaintRow(DSkinGridListRow row)
        {
            if (row == null || row.RowControl == null)
            {
                return;
            }
            row.RowControl.BackColor = selectedItems.Contains(row) ? SelectedRowColor
                : (rows.IndexOf(row) % 2 != 0 ? doubleItemsBackColor : Color.Transparent);
        }

        /// <summary>A line at the right edge of each visible column and, on rows, one along the bottom.</summary>
        private void DrawGridLines(DuiBaseControl visual, PaintEventArgs e, bool bottom)
        {
            using (Pen pen = new Pen(gridLineColor))
            {
                int x = -HScrollBar.Value;
                foreach (DSkinGridListColumn column in Columns)
                {
                    if (column.Visble)
                    {
                        x += ColumnWidth(column);
                        e.Graphics.DrawLine(pen, x - 1, 0, x - 1, visual.Height);
                    }
                }
                if (bottom)
                {
                    e.Graphics.DrawLine(pen, 0, visual.Height - 1, visual.Width, visual.Height - 1);
                }
            }
        }
    }

    public class DSkinGridListColumn
    {
        public DSkinGridListColumn()
        {
            Item = new DuiButton();
            Visble = true;
            EnabledOrder = true;
            Width = 100;
        }

        /// <summary>Header text; also the name GridListUnit matches record descriptions by.</summary>
        public string Name { get; set; }

        public int Width { get; set; }

        public int MinWidth { get; set; }

        public bool Visble { get; set; }

        public bool EnabledOrder { get; set; }

        /// <summary>The header visual.</summary>
        public DuiButton Item { get; private set; }
    }

    public class DSkinGridListRow
    {
        public DSkinGridListRow()
        {
            Cells = new List<DSkinGridListCell>();
        }

        public object Tag { get; set; }

        /// <summary>One cell per column, in column order.</summary>
        public List<DSkinGridListCell> Cells { get; private set; }

        internal DuiBaseControl RowControl { get; set; }
    }

    /// <summary>
    /// One cell: an instance of its Template type when set, otherwise a visual by ItemType (label,
    /// text box, picture) showing its Value.
    /// </summary>
    public class DSkinGridListCell
    {
        private object value;
        private DuiBaseControl cellControl;
        private Action showValue;

        public DSkinGridListCell()
        {
            DockStyle = DockStyle.Fill;
            BackgroundImageLayout = ImageLayout.Tile;
        }

        public event EventHandler ValueChanged;

        public object Value
        {
            get { return value; }
            set
            {
                if (Equals(this.value, value))
                {
                    return;
                }
                this.value = value;
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
                if (showValue != null)
                {
                    showValue();
                }
            }
        }

        /// <summary>The value as text.</summary>
        public string Text
        {
            get { return value == null ? "" : value.ToString(); }
            set { Value = value; }
        }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public ControlType ItemType { get; set; }

        /// <summary>A DSkinGridListCellTemplate type the cell's visual is made from.</summary>
        public Type Template { get; set; }

        /// <summary>Where the content sits in the cell.</summary>
        public DockStyle DockStyle { get; set; }

        public Image BackgroundImage { get; set; }

        public ImageLayout BackgroundImageLayout { get; set; }

        [Browsable(false)]
        public DuiBaseControl CellControl
        {
            get
            {
                if (cellControl == null)
                {
                    cellControl = CreateControl();
                    if (Font != null)
                    {
                        cellControl.Font = Font;
                    }
                }
                return cellControl;
            }
        }

        private DuiBaseControl CreateControl()
        {
            if (Template != null)
            {
                DSkinGridListCellTemplate template = (DSkinGridListCellTemplate)Activator.CreateInstance(Template);
                template.Cell = this;
                showValue = template.OnValueChanged;
                return template;
            }
            switch (ItemType)
            {
                case ControlType.None:
                    DuiTextBox box = new DuiTextBox { Text = Text, TextAlign = HorizontalAlignment.Center };
                    box.TextChanged += delegate { if (box.Text != Text) Value = box.Text; };
                    showValue = delegate { if (box.Text != Text) box.Text = Text; };
                    return box;
                case ControlType.PictureBox:
                    return new DuiBaseControl { BackgroundImage = BackgroundImage, BackgroundImageLayout = BackgroundImageLayout };
                default:
                    ContentAlignment align = DockStyle == DockStyle.Left ? ContentAlignment.MiddleLeft
                        : DockStyle == DockStyle.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
                    DuiLabel label = new DuiLabel { AutoSize = false, Text = Text, AutoEllipsis = true, TextAlign = align };
                    showValue = delegate { label.Text = Text; };
                    return label;
            }
        }

        /// <summary>Sizes and places the visual in the cell's rectangle of its row.</summary>
        internal void Place(Rectangle r)
        {
            DuiBaseControl c = CellControl;
            if (Template != null || c is DuiLabel)
            {
                c.Bounds = r;
                return;
            }
            if (c is DuiTextBox)
            {
                c.Bounds = new Rectangle(r.X + 5, r.Y + 4, r.Width - 10, r.Height - 8);
                return;
            }
            // A picture: its image's size (at most the cell's), centred.
            Size size = BackgroundImage == null ? c.Size : new Size(Math.Min(BackgroundImage.Width, r.Width), Math.Min(BackgroundImage.Height, r.Height));
            c.Bounds = new Rectangle(r.X + (r.Width - size.Width) / 2, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height);
        }

        internal void DestroyControl()
        {
            if (cellControl != null)
            {
                cellControl.Dispose();
                cellControl = null;
                showValue = null;
            }
        }
    }

    /// <summary>Base of a cell's visual made by the grid from DSkinGridListCell.Template; bound to its cell before OnLoad.</summary>
    public class DSkinGridListCellTemplate : DuiBaseControl
    {
        public event EventHandler ValueChanged;

        /// <summary>The cell this visual shows.</summary>
        [Browsable(false)]
        public DSkinGridListCell Cell { get; internal set; }

        [Browsable(false)]
        public DSkinGridListCell DSkinGridListCell
        {
            get { return Cell; }
        }

        /// <summary>The grid the cell is in.</summary>
        [Browsable(false)]
        public DSkinGridList DSkinGridList
        {
            get { return HostControl as DSkinGridList; }
        }

        /// <summary>The bound cell's value.</summary>
        [Browsable(false)]
        public object Value
        {
            get { return Cell == null ? null : Cell.Value; }
            set { Cell.Value = value; }
        }

        internal void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
    }

    public class DSkinGridListMouseEventArgs : MouseEventArgs
    {
        public DSkinGridListMouseEventArgs(DSkinGridListRow item, int cellIndex, MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Item = item;
            CellIndex = cellIndex;
        }

        /// <summary>The clicked row.</summary>
        public DSkinGridListRow Item { get; private set; }

        /// <summary>Index of the clicked cell in Item.Cells; negative or past the cells when none was hit.</summary>
        public int CellIndex { get; private set; }
    }

    /// <summary>What the grid list and the data window share: a header, a horizontal scroll bar and the row list.</summary>
    internal static class GridFrame
    {
        /// <summary>Docks the header, a hidden horizontal scroll bar and the list on the host, in the order DirectUI lays them out.</summary>
        internal static DuiScrollBar Build(DSkinBaseControl host, DuiBaseControl header, DuiListBox list, Action layout)
        {
            DuiScrollBar bar = new DuiScrollBar();
            bar.Orientation = Orientation.Horizontal;
            bar.Dock = DockStyle.Bottom;
            bar.Height = 12;
            bar.Visible = false;
            bar.ValueChanged += delegate { layout(); };
            list.Dock = DockStyle.Fill;
            host.DUIControls.Add(header);
            host.DUIControls.Add(bar);
            host.DUIControls.Add(list);
            return bar;
        }

        /// <summary>Sets the bar's range (in pixels) to how far the columns overflow; returns where the first column starts.</summary>
        internal static int Scroll(DuiScrollBar bar, int total, int width)
        {
            int range = Math.Max(0, total - width);
            bar.Maximum = range;
            bar.Visible = range > 0;
            if (bar.Value > range)
            {
                bar.Value = range;
            }
            return -bar.Value;
        }
    }
}
