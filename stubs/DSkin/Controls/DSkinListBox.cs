// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// A list control: its Dui Items are stacked in an inner DuiListBox that covers the control and
    /// scrolls with the mouse wheel. A click on an item raises ItemClick with the top-level item.
    /// </summary>
    public class DSkinListBox : DSkinBaseControl, ISupportInitialize
    {
        private readonly DuiListBox list;

        public DSkinListBox()
        {
            list = new DuiListBox();
            list.Bounds = ClientRectangle;
            list.ItemMouseClick += ListItemMouseClick;
            DUIControls.Add(list);
        }

        /// <summary>Raised when an item is clicked, before the item's own Dui click handlers run.</summary>
        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>Raised after the layered painting, in the coordinates of Items[i].LocationToControl.</summary>
        public event EventHandler<PaintEventArgs> LayeredPaintEvent;

        /// <summary>The list element that holds and scrolls the items.</summary>
        internal DuiListBox InnerListBox
        {
            get { return list; }
        }

        [Browsable(false)]
        public Collection<DuiBaseControl> Items
        {
            get { return list.Items; }
        }

        /// <summary>Scroll position as a fraction (0–1) of the scroll range.</summary>
        public double Value
        {
            get { return list.Value; }
            set { list.Value = value; }
        }

        [Browsable(false)]
        public DuiScrollBar InnerScrollBar
        {
            get { return list.InnerScrollBar; }
        }

        public int ScrollBarWidth
        {
            get { return list.ScrollBarWidth; }
            set { list.ScrollBarWidth = value; }
        }

        /// <summary>True: the inner container is as long as the content; false: at least as long as the list.</summary>
        public bool ContainerAutoSize
        {
            get { return list.ContainerAutoSize; }
            set { list.ContainerAutoSize = value; }
        }

        /// <summary>Recomputes the item positions.</summary>
        public void LayoutContent()
        {
            list.LayoutContent();
        }

        public void BeginInit()
        {
            list.BeginInit();
        }

        public void EndInit()
        {
            list.EndInit();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            list.Bounds = ClientRectangle;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            list.WheelScroll(e.Delta);
        }

        protected override void OnLayeredPaint(PaintEventArgs e)
        {
            base.OnLayeredPaint(e);
            if (LayeredPaintEvent != null)
            {
                LayeredPaintEvent(this, e);
            }
        }

        private void ListItemMouseClick(object sender, MouseEventArgs e)
        {
            DuiBaseControl item = (DuiBaseControl)sender;
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(list.Items.IndexOf(item), item, e.Button, e.Clicks, e.X, e.Y, e.Delta));
            }
        }
    }

    /// <summary>A list control; its callers use nothing beyond what DSkinListBox has.</summary>
    public class DSkinDynamicListBox : DSkinListBox
    {
    }
}
