// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only
// (the project's own DSkinDataWindowRow.cs, which shares this assembly and writes the internal fields).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>Which grid lines the rows draw.</summary>
    public enum GridLineShowModes
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    /// <summary>The kind of visual a data-window cell gets.</summary>
    public enum DataWindowCellControlType
    {
        None,
        DuiLabel,
        DuiPictureBox,
        DuiCheckBox,
        DuiRadioButton,
        DuiComboBox,
        DuiButton
    }

    /// <summary>
    /// A grid whose rows (DSkinDataWindowRow) place and paint themselves: a header from Columns, the
    /// row visuals in an inner list box, a horizontal scroll bar whose Value is the offset in pixels.
    /// </summary>
    public class DSkinDataWindow : DSkinBaseControl
    {
        private const int HeaderHeight = 30;
        private readonly DuiBaseControl header;
        private readonly Collection<DSkinDataWindowColumn> columns = new Collection<DSkinDataWindowColumn>();
        private readonly Collection<DSkinDataWindowRow> rows = new Collection<DSkinDataWindowRow>();
        private Color singleItemsBackColor = Color.Transparent;
        private Color doubleItemsBackColor = Color.FromArgb(245, 245, 245);
        private Color selectedItemsBackColor = Color.FromArgb(60, 30, 144, 255);
        private Color gridLineColor = Color.FromArgb(220, 220, 220);
        private GridLineShowModes gridLineShowMode = GridLineShowModes.Both;

        public DSkinDataWindow()
        {
            HoverItemsBackColor = Color.FromArgb(30, 30, 144, 255);
            InnerListBox = new DuiListBox();
            header = new DuiBaseControl { Dock = DockStyle.Top, Height = HeaderHeight };
            HScrollBar = GridFrame.Build(this, header, InnerListBox, LayoutColumns);
            columns.ItemAdded += delegate(object s, CollectionEventArgs<DSkinDataWindowColumn> e)
            {
                e.Item.owner = this;
                header.Controls.Add(e.Item.Item);
                LayoutColumns();
            };
            columns.ItemRemoved += delegate(object s, CollectionEventArgs<DSkinDataWindowColumn> e)
            {
                e.Item.owner = null;
                header.Controls.Remove(e.Item.Item);
                LayoutColumns();
            };
            rows.ItemAdded += RowAdded;
            rows.ItemRemoved += RowRemoved;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Collection<DSkinDataWindowColumn> Columns
        {
            get { return columns; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Collection<DSkinDataWindowRow> Rows
        {
            get { return rows; }
        }

        /// <summary>The list the row visuals are stacked in.</summary>
        [Browsable(false)]
        public DuiListBox InnerListBox { get; private set; }

        /// <summary>Horizontal scroll bar; its Value is the offset in pixels.</summary>
        [Browsable(false)]
        public DuiScrollBar HScrollBar { get; private set; }

        /// <summary>Row template type given to rows that have none.</summary>
        public Type RowTemplate { get; set; }

        /// <summary>Colour of selected rows; Color.Empty for none.</summary>
        public Color SelectedItemsBackColor
        {
            get { return selectedItemsBackColor; }
            set { selectedItemsBackColor = value; PaintRows(); }
        }

        /// <summary>Colour of the row under the mouse; Color.Empty for none.</summary>
        public Color HoverItemsBackColor { get; set; }

        /// <summary>Colour of rows at even indexes.</summary>
        public Color SingleItemsBackColor
        {
            get { return singleItemsBackColor; }
            set { singleItemsBackColor = value; PaintRows(); }
        }

        /// <summary>Colour of rows at odd indexes.</summary>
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

        public GridLineShowModes GridLineShowMode
        {
            get { return gridLineShowMode; }
            set { gridLineShowMode = value; Invalidate(true); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (header != null)
            {
                LayoutColumns();
            }
        }

        /// <summary>Places the header items, sets the scroll range and repaints the rows (they place their cells as they paint).</summary>
        internal void LayoutColumns()
        {
            int left = GridFrame.Scroll(HScrollBar, columns.Where(c => c.Visble).Sum(c => c.Width), InnerDuiControl.Width);
            foreach (DSkinDataWindowColumn column in columns)
            {
                column.Item.Visible = column.Visble;
                column.Item.Bounds = new Rectangle(left, 0, column.Width, HeaderHeight);
                left += column.Visble ? column.Width : 0;
            }
            Invalidate(true);
        }

        private void RowAdded(object sender, CollectionEventArgs<DSkinDataWindowRow> e)
        {
            DSkinDataWindowRow row = e.Item;
            if (row.Template == null)
            {
                row.Template = RowTemplate;
            }
            for (int i = 0; i < row.Cells.Count && i < columns.Count; i++)
            {
                if (row.Cells[i] != null && row.Cells[i].Template == null)
                {
                    row.Cells[i].Template = columns[i].CellTemplate;
                }
            }
            InnerListBox.Items.Insert(e.Index, row.RowControl);
            PaintRows();
        }

        private void RowRemoved(object sender, CollectionEventArgs<DSkinDataWindowRow> e)
        {
            if (e.Item.rowControl != null)
            {
                InnerListBox.Items.Remove(e.Item.rowControl);
            }
            e.Item.DestroyItem();
            PaintRows();
        }

        /// <summary>Stripes by index; selected rows take the selection colour.</summary>
        private void PaintRows()
        {
            for (int i = 0; i < rows.Count; i++)
            {
                DSkinDataWindowRow row = rows[i];
                if (row.rowControl != null)
                {
                    row.rowControl.BackColor = row.IsSelected && selectedItemsBackColor != Color.Empty ? selectedItemsBackColor
                        : (i % 2 != 0 ? doubleItemsBackColor : singleItemsBackColor);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (DSkinDataWindowRow row in rows)
                {
                    row.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A data-window column: a header visual of the column's width.</summary>
    public class DSkinDataWindowColumn
    {
        internal DSkinDataWindow owner;
        private int width = 100;
        private bool visble = true;

        public DSkinDataWindowColumn()
        {
            Item = new DuiBaseControl();
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                Changed();
            }
        }

        public bool Visble
        {
            get { return visble; }
            set
            {
                visble = value;
                Changed();
            }
        }

        /// <summary>Cell visual type given to this column's cells that have none.</summary>
        public Type CellTemplate { get; set; }

        /// <summary>The header visual; the window gives it the column's width, which is where the next column starts.</summary>
        [Browsable(false)]
        public DuiBaseControl Item { get; private set; }

        private void Changed()
        {
            if (owner != null)
            {
                owner.LayoutColumns();
            }
        }
    }

    /// <summary>One data-window cell: a visual made from its Template type or by its ItemType.</summary>
    public class DSkinDataWindowCell
    {
        internal DSkinDataWindowRow row;
        private DuiBaseControl cellControl;

        public DSkinDataWindowCell()
        {
            ItemType = DataWindowCellControlType.DuiLabel;
            DockStyle = DockStyle.Fill;
            Font = Control.DefaultFont;
        }

        public Type Template { get; set; }

        public DataWindowCellControlType ItemType { get; set; }

        public DockStyle DockStyle { get; set; }

        /// <summary>Given to the visual when it is made; its Height sizes label and combo cells.</summary>
        public Font Font { get; set; }

        /// <summary>Natural size of the content: a picture's image size, otherwise the visual's size.</summary>
        public Size ContentSize
        {
            get
            {
                DuiPictureBox picture = CellControl as DuiPictureBox;
                return picture != null && picture.Image != null ? picture.Image.Size : CellControl.Size;
            }
        }

        [Browsable(false)]
        public DuiBaseControl CellControl
        {
            get
            {
                if (cellControl == null)
                {
                    cellControl = Template != null ? (DuiBaseControl)Activator.CreateInstance(Template) : CreateControl();
                    cellControl.Font = Font;
                }
                return cellControl;
            }
        }

        private DuiBaseControl CreateControl()
        {
            switch (ItemType)
            {
                case DataWindowCellControlType.None:
                    return new DuiTextBox();
                case DataWindowCellControlType.DuiPictureBox:
                    return new DuiPictureBox();
                case DataWindowCellControlType.DuiCheckBox:
                case DataWindowCellControlType.DuiRadioButton:
                    return new DuiCheckBox { Size = new Size(18, 18) };
                case DataWindowCellControlType.DuiComboBox:
                case DataWindowCellControlType.DuiButton:
                    return new DuiButton();
                default:
                    return new DuiLabel();
            }
        }

        /// <summary>Disposes the cell's visual; the next CellControl read builds a new one.</summary>
        public void DestroyItem()
        {
            if (cellControl != null)
            {
                cellControl.Dispose();
                cellControl = null;
            }
        }
    }

    /// <summary>Base of a row visual made from a row template type; the row and its data are set right after construction.</summary>
    public class DSkinDataWindowRowTemplate : DuiBaseControl
    {
        internal DSkinDataWindowRow row;
        internal object rowData;
    }
}
