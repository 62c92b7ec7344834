using System;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;

namespace BelvoTia.IControl
{
    /// <summary>
    /// Tab-strip base: its items stand one after another along Orientation on the DUI surface,
    /// each as long as the subclass makes it and as thick as the bar; a click on one raises
    /// ItemClick with its index.
    /// </summary>
    public class ITabBar : DSkinBaseControl
    {
        private Orientation _orientation = Orientation.Horizontal;
        private bool _layingOut;

        public ITabBar()
        {
            Items = new Collection<ITabBarItem>();
            Items.ItemAdded += Items_ItemAdded;
        }

        /// <summary>
        /// 标签项
        /// </summary>
        public Collection<ITabBarItem> Items { get; private set; }

        /// <summary>
        /// 选中的标签项，可为空
        /// </summary>
        public ITabBarItem SelectedItem { get; set; }

        /// <summary>
        /// 标签排列方向
        /// </summary>
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;
                LayoutItems();
                Invalidate();
            }
        }

        /// <summary>
        /// 点击标签项时发生
        /// </summary>
        public event EventHandler<ItemClickEventArgs> ItemClick;

        protected virtual void OnItemClick(ItemClickEventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        private void Items_ItemAdded(object sender, CollectionEventArgs<ITabBarItem> e)
        {
            e.Item.MouseClick += Item_MouseClick;
            e.Item.SizeChanged += Item_SizeChanged;
            DUIControls.Add(e.Item);
            LayoutItems();
        }

        private void Item_MouseClick(object sender, DuiMouseEventArgs e)
        {
            ITabBarItem item = (ITabBarItem)sender;
            OnItemClick(new ItemClickEventArgs(Items.IndexOf(item), item, e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        private void Item_SizeChanged(object sender, EventArgs e)
        {
            LayoutItems();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutItems();
        }

        /// <summary>
        /// Places the items end to end from the top-left corner: by Width when horizontal, by
        /// Height when vertical. Each item takes the bar's full height or width across the strip.
        /// </summary>
        private void LayoutItems()
        {
            if (_layingOut)
            {
                return;
            }
            _layingOut = true;
            int offset = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                ITabBarItem item = Items[i];
                if (Orientation == Orientation.Horizontal)
                {
                    item.Bounds = new System.Drawing.Rectangle(offset, 0, item.Width, ClientSize.Height);
                    offset += item.Width;
                }
                else
                {
                    item.Bounds = new System.Drawing.Rectangle(0, offset, ClientSize.Width, item.Height);
                    offset += item.Height;
                }
            }
            _layingOut = false;
            Invalidate(true);
        }
    }
}
