// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using DSkin.Common;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A list element: Items are stacked top to bottom inside an inner container (callers only ever
    /// ask for a vertical list), and scrolling moves the container. Value is the scroll position as
    /// a fraction (0–1) of the scroll range. Positions reflow when an item changes size or
    /// visibility; hidden items leave no gap.
    /// </summary>
    public class DuiListBox : DuiBaseControl, ISupportInitialize
    {
        private readonly Collection<DuiBaseControl> items = new Collection<DuiBaseControl>();
        private readonly ListContainer container;
        private readonly DuiScrollBar scrollBar;
        private bool showScrollBar = true;
        private bool containerAutoSize = true;
        private double value;
        private int contentLength;
        private bool initializing;
        private bool placing;

        public DuiListBox()
        {
            container = new ListContainer();
            Controls.Add(container);
            scrollBar = new DuiScrollBar();
            scrollBar.Visible = false;
            Controls.Add(scrollBar);
            scrollBar.BringToFront();
            scrollBar.ValueChanged += ScrollBarValueChanged;
            items.ItemAdded += ItemAdded;
            items.ItemRemoved += ItemRemoved;
            ItemSize = new Size(100, 30);
            RollSize = 30;
        }

        /// <summary>Raised when the mouse clicks an item or an element inside it; the sender is the top-level item, coordinates are the item's.</summary>
        internal event EventHandler<MouseEventArgs> ItemMouseClick;

        public Collection<DuiBaseControl> Items
        {
            get { return items; }
        }

        /// <summary>Scroll position as a fraction (0–1) of the scroll range.</summary>
        public double Value
        {
            get { return value; }
            set
            {
                // 0/0 (a position asked of an empty list) is the top.
                this.value = double.IsNaN(value) ? 0 : Math.Max(0, Math.Min(1, value));
                Place();
            }
        }

        public DuiScrollBar InnerScrollBar
        {
            get { return scrollBar; }
        }

        public int ScrollBarWidth
        {
            get { return scrollBar.Width; }
            set { scrollBar.Width = value; Place(); }
        }

        public bool ShowScrollBar
        {
            get { return showScrollBar; }
            set { showScrollBar = value; Place(); }
        }

        /// <summary>Size given to an item that is added without a size of its own.</summary>
        public Size ItemSize { get; set; }

        public Orientation Orientation { get; set; }

        /// <summary>Pixels scrolled per wheel notch.</summary>
        public int RollSize { get; set; }

        public bool SmoothScroll { get; set; }

        public bool Ulmul { get; set; }

        /// <summary>True: the inner container is as long as the content; false: at least as long as the list.</summary>
        internal bool ContainerAutoSize
        {
            get { return containerAutoSize; }
            set { containerAutoSize = value; Place(); }
        }

        /// <summary>Length of the stacked visible items.</summary>
        internal int ContentLength
        {
            get { return contentLength; }
        }

        private int Range
        {
            get { return Math.Max(0, contentLength - Height); }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            LayoutContent();
        }

        /// <summary>Stacks the visible items one after another and places the container and the scroll bar.</summary>
        internal void LayoutContent()
        {
            if (initializing)
            {
                return;
            }
            int pos = 0;
            foreach (DuiBaseControl item in items)
            {
                if (!DuiBaseControl.OwnVisible(item))
                {
                    continue;
                }
                item.Location = new Point(0, pos);
                pos += item.Height;
            }
            contentLength = pos;
            Place();
        }

        /// <summary>Scrolls by the wheel: RollSize pixels per notch, upwards for a positive delta.</summary>
        internal void WheelScroll(int delta)
        {
            int range = Range;
            if (range == 0 || delta == 0)
            {
                return;
            }
            int notches = delta / 120 != 0 ? delta / 120 : Math.Sign(delta);
            Value = (Math.Round(value * range) - notches * RollSize) / range;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The list takes the wheel itself; it is not passed on to the parent.
            WheelScroll(e.Delta);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Place();
        }

        /// <summary>Moves the container to the scroll offset and fits the scroll bar to the content.</summary>
        private void Place()
        {
            if (initializing || placing)
            {
                return;
            }
            placing = true;
            int range = Range;
            int offset = (int)Math.Round(value * range);
            container.Bounds = new Rectangle(0, -offset, Width, containerAutoSize ? contentLength : Math.Max(contentLength, Height));
            scrollBar.Bounds = new Rectangle(Width - scrollBar.Width, 0, scrollBar.Width, Height);
            scrollBar.Maximum = range;
            scrollBar.Value = offset;
            scrollBar.SmallChange = RollSize;
            scrollBar.LargeChange = Height;
            scrollBar.ThumbFraction = contentLength == 0 ? 1 : Height / (double)contentLength;
            scrollBar.Visible = showScrollBar && range > 0;
            placing = false;
        }

        private void ScrollBarValueChanged(object sender, EventArgs e)
        {
            int range = Range;
            if (!placing && range > 0)
            {
                Value = scrollBar.Value / (double)range;
            }
        }

        private void ItemAdded(object sender, CollectionEventArgs<DuiBaseControl> e)
        {
            DuiBaseControl item = e.Item;
            if (item.Width == 0 && item.Height == 0)
            {
                item.Size = ItemSize;
            }
            container.Controls.Add(item);
            item.SizeChanged += ItemChanged;
            item.VisibleChanged += ItemChanged;
            HookClicks(item, true);
            LayoutContent();
        }

        private void ItemRemoved(object sender, CollectionEventArgs<DuiBaseControl> e)
        {
            DuiBaseControl item = e.Item;
            item.SizeChanged -= ItemChanged;
            item.VisibleChanged -= ItemChanged;
            HookClicks(item, false);
            container.Controls.Remove(item);
            LayoutContent();
        }

        private void ItemChanged(object sender, EventArgs e)
        {
            LayoutContent();
        }

        /// <summary>Watches clicks on an item and on every element inside it, before the elements' own Dui handlers run.</summary>
        private void HookClicks(Control c, bool on)
        {
            if (on)
            {
                c.MouseClick += PartClick;
                c.ControlAdded += PartAdded;
                c.ControlRemoved += PartRemoved;
            }
            else
            {
                c.MouseClick -= PartClick;
                c.ControlAdded -= PartAdded;
                c.ControlRemoved -= PartRemoved;
            }
            foreach (Control child in c.Controls)
            {
                HookClicks(child, on);
            }
        }

        private void PartAdded(object sender, ControlEventArgs e)
        {
            HookClicks(e.Control, true);
        }

        private void PartRemoved(object sender, ControlEventArgs e)
        {
            HookClicks(e.Control, false);
        }

        private void PartClick(object sender, MouseEventArgs e)
        {
            // Climbs to the top-level item; an element that keeps its mouse events stops the click here.
            Control c = (Control)sender;
            Point p = e.Location;
            while (c != null && c.Parent != container)
            {
                DuiBaseControl d = c as DuiBaseControl;
                if (d != null && !d.MouseEventBubble)
                {
                    return;
                }
                p.Offset(c.Location);
                c = c.Parent;
            }
            DuiBaseControl item = c as DuiBaseControl;
            if (item == null || !item.MouseEventBubble || ItemMouseClick == null)
            {
                return;
            }
            ItemMouseClick(item, new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
        }

        /// <summary>The element that holds the items; the list places them itself.</summary>
        private sealed class ListContainer : DuiBaseControl
        {
            private static readonly LayoutEngine none = new NoLayout();

            public override LayoutEngine LayoutEngine
            {
                get { return none; }
            }
        }

        private sealed class NoLayout : LayoutEngine
        {
            public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
            {
                return false;
            }
        }
    }
}
