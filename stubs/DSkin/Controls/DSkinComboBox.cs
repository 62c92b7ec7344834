// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// A button whose click drops down a list of Dui items. Choosing an item selects it (before the
    /// item's own click handlers run), shows its text and closes the list. The face holds a text box
    /// that edits Text unless CanEdit is turned off.
    /// </summary>
    public class DSkinComboBox : DSkinButton
    {
        private const int ArrowWidth = 20;
        private const int MaxDropDownHeight = 200;
        private readonly DSkinListBox listBox;
        private readonly DSkinToolStripDropDown dropDown;
        private readonly ToolStripControlHost host;
        private readonly DuiTextBox textBox;
        private int selectedIndex = -1;
        private int paddingLeft;
        private bool showArrow = true;
        private bool syncing;
        private DuiBaseControl hovered;

        public DSkinComboBox()
        {
            BaseColor = Color.White;
            ForeColor = Color.FromArgb(64, 64, 64);
            ButtonBorderColor = Color.Gray;
            ItemHoverBackColor = Color.FromArgb(51, 153, 255);
            listBox = new DSkinListBox();
            listBox.BackColor = Color.White;
            listBox.ItemClick += ListItemClick;
            listBox.LayeredPaintEvent += PaintHoveredItem;
            listBox.Items.ItemAdded += ItemAdded;
            listBox.Items.ItemRemoved += ItemRemoved;
            host = new ToolStripControlHost(listBox);
            host.AutoSize = false;
            host.ControlAlign = ContentAlignment.TopLeft;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            dropDown = new DSkinToolStripDropDown();
            dropDown.Padding = Padding.Empty;
            dropDown.Items.Add(host);
            textBox = new DuiTextBox();
            textBox.MouseEventBubble = false;
            textBox.Cursor = Cursors.IBeam;
            textBox.TextChanged += TextBoxTextChanged;
            DUIControls.Add(textBox);
            PlaceTextBox();
        }

        /// <summary>The list shown in the drop-down.</summary>
        [Browsable(false)]
        public DSkinListBox InnerListBox
        {
            get { return listBox; }
        }

        /// <summary>The drop-down window that hosts InnerListBox.</summary>
        [Browsable(false)]
        public DSkinToolStripDropDown ToolStripDropDown
        {
            get { return dropDown; }
        }

        /// <summary>The text box on the face; it edits Text.</summary>
        [Browsable(false)]
        public DuiTextBox InnerTextBox
        {
            get { return textBox; }
        }

        [Browsable(false)]
        public Collection<DuiBaseControl> Items
        {
            get { return listBox.Items; }
        }

        /// <summary>Index of the selected item (−1 = none); selecting shows the item's text.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < 0 || value >= Items.Count)
                {
                    selectedIndex = -1;
                    SelectedDuiControl = null;
                }
                else
                {
                    selectedIndex = value;
                    SelectedDuiControl = Items[value];
                    Text = SelectedDuiControl.Text;
                }
                Invalidate();
            }
        }

        [Browsable(false)]
        public DuiBaseControl SelectedDuiControl { get; private set; }

        /// <summary>Whether the face is an editable text box (true unless a caller sets it).</summary>
        public bool CanEdit
        {
            get { return !textBox.ReadOnly; }
            set { textBox.ReadOnly = !value; }
        }

        public bool IsDrawText { get; set; }

        /// <summary>Fill of the item under the mouse in the drop-down.</summary>
        public Color ItemHoverBackColor { get; set; }

        /// <summary>Left inset of the text on the face.</summary>
        public int PaddingLeft
        {
            get { return paddingLeft; }
            set { paddingLeft = value; PlaceTextBox(); Invalidate(); }
        }

        /// <summary>Draws the drop-down arrow at the right of the face.</summary>
        public bool ShowArrow
        {
            get { return showArrow; }
            set { showArrow = value; PlaceTextBox(); Invalidate(); }
        }

        public bool AutoDrawSelecedItem { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!syncing && textBox.Text != base.Text)
            {
                syncing = true;
                textBox.Text = base.Text;
                syncing = false;
            }
            base.OnTextChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (dropDown.Visible)
            {
                dropDown.Close();
            }
            else
            {
                ShowDropDown();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceTextBox();
        }

        /// <summary>The face does not draw Text: the text box shows it.</summary>
        protected override bool DrawsText
        {
            get { return false; }
        }

        protected override void PaintContent(PaintEventArgs e)
        {
            base.PaintContent(e);
            if (!showArrow)
            {
                return;
            }
            int cx = Width - ArrowWidth / 2, cy = Height / 2;
            SmoothingMode old = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                e.Graphics.FillPolygon(b, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) });
            }
            e.Graphics.SmoothingMode = old;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Opens the list under the face, as wide as the face and as high as its items (at most 200 px).</summary>
        private void ShowDropDown()
        {
            listBox.LayoutContent();
            int height = Math.Max(1, Math.Min(MaxDropDownHeight, listBox.InnerListBox.ContentLength));
            listBox.Size = new Size(Width, height);
            host.Size = listBox.Size;
            dropDown.Show(this, new Point(0, Height));
        }

        private void PlaceTextBox()
        {
            if (textBox == null)
            {
                return;
            }
            int left = paddingLeft + TextPadding;
            int height = Math.Min(Height, Font.Height + 6);
            textBox.Bounds = new Rectangle(left, (Height - height) / 2, Math.Max(0, Width - left - (showArrow ? ArrowWidth : 2)), height);
        }

        private void TextBoxTextChanged(object sender, EventArgs e)
        {
            if (!syncing)
            {
                syncing = true;
                base.Text = textBox.Text;
                syncing = false;
            }
        }

        private void ListItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedIndex = e.Index;
            dropDown.Close();
        }

        private void ItemAdded(object sender, CollectionEventArgs<DuiBaseControl> e)
        {
            e.Item.MouseEnter += ItemMouseEnter;
            e.Item.MouseLeave += ItemMouseLeave;
        }

        private void ItemRemoved(object sender, CollectionEventArgs<DuiBaseControl> e)
        {
            e.Item.MouseEnter -= ItemMouseEnter;
            e.Item.MouseLeave -= ItemMouseLeave;
            if (hovered == e.Item)
            {
                hovered = null;
            }
        }

        private void ItemMouseEnter(object sender, MouseEventArgs e)
        {
            hovered = (DuiBaseControl)sender;
            listBox.Invalidate(true);
        }

        private void ItemMouseLeave(object sender, EventArgs e)
        {
            if (hovered == sender)
            {
                hovered = null;
                listBox.Invalidate(true);
            }
        }

        private void PaintHoveredItem(object sender, PaintEventArgs e)
        {
            if (hovered == null || !hovered.Visible || ItemHoverBackColor.A == 0)
            {
                return;
            }
            using (SolidBrush b = new SolidBrush(ItemHoverBackColor))
            {
                e.Graphics.FillRectangle(b, new Rectangle(hovered.LocationToControl, hovered.Size));
            }
        }
    }

    /// <summary>The drop-down window of DSkinComboBox: a ToolStripDropDown framed in BorderColor.</summary>
    public class DSkinToolStripDropDown : ToolStripDropDown
    {
        public DSkinToolStripDropDown()
        {
            BorderColor = Color.DarkGray;
        }

        public Color BorderColor { get; set; }

        /// <summary>
        /// In this stub, Resizable and the resize-grid settings are only stored, so the drop-down
        /// shows no grip and cannot be resized by dragging, whereas DSkin's drop-down with
        /// Resizable set draws a grip at WhereIsResizeGrid and can be dragged to a new size.
        /// </summary>
        public bool Resizable { get; set; }

        public Color ResizeGridColor { get; set; }

        public Size ResizeGridSize { get; set; }

        public ResizeGridLocation WhereIsResizeGrid { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
