/*
 * A side-menu list control built on a DSkin list box, which mirrors a designer-editable collection
 * of IBootStrapItem entries into its own Items list. Adding to MenuItems sets the entry's width to
 * the control's width and appends it to Items. Removing an entry takes it out of Items and lays
 * out the content again. Resizing the control stretches every MenuItems entry, and toggling
 * IsSmall switches each entry in Items into or out of popup mode. The click and mouse events fire
 * only through the public On* methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;


namespace BelvoTia.IControl
{
    public class BelvoTiaBootStrap : DSkin.Controls.DSkinListBox
    {
        private bool _isTextPadLeft = false;
        private bool _isAotuClose = false;
        private int _textPadLeft = 50;
        private int _selectedLeftWidth = 5;
        private bool _isSmall = false;
        private Color _selectedLeftColor = Color.FromArgb(158, 196, 76);
        private IContainer components;
        public BelvoTiaBootStrap()
        {
            InitializeComponent();
            // Only entries in MenuItems are resized here; anything placed straight into Items
            // keeps its old width.
            this.SizeChanged += (s, e) =>
            {
                for (int i = 0; i < this.MenuItems.Count; i++)
                {
                    this.MenuItems[i].Width = this.Width;
                }
            };
        }
        /// <summary>
        /// The scrollbar styling runs after base.OnCreateControl, so it is applied when the control
        /// is first created rather than in the constructor.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.InnerScrollBar.Fillet = true;
            this.InnerScrollBar.BackColor = Color.Transparent;
            this.InnerScrollBar.ScrollBarNormalColor = Color.Transparent;
            this.InnerScrollBar.ShowArrow = false;
            this.ContainerAutoSize = false;
        }
        #region 对外属性
        public bool IsTextPadLeft
        {
            set { _isTextPadLeft = value; }
            get { return _isTextPadLeft; }
        }
        public bool isAotuClose
        {
            set { _isAotuClose = value; }
            get { return _isAotuClose; }
        }
        public int TextPadLeft
        {
            set { _textPadLeft = value; }
            get { return _textPadLeft; }
        }
        public int SelectedLeftWidth
        {
            set { _selectedLeftWidth = value; }
            get { return _selectedLeftWidth; }
        }
        public Color SelectedLeftColor
        {
            set { _selectedLeftColor = value; }
            get { return _selectedLeftColor; }
        }
        public bool IsSmall
        {
            set
            {
                _isSmall = value;
                // Every entry in Items must be an IBootStrapItem, or the casts below throw
                // InvalidCastException.
                if (_isSmall)
                {
                    // Collapsing hides each item's control, turns on popup info and closes it.
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        ((IBootStrapItem)this.Items[i]).HideControl();
                        ((IBootStrapItem)this.Items[i]).IsPopInfo = true;
                        ((IBootStrapItem)this.Items[i]).IsOpen = false;
                    }
                }
                else
                {
                    // Expanding only clears IsPopInfo; items stay closed and their controls are
                    // not shown again here.
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        ((IBootStrapItem)this.Items[i]).IsPopInfo = false;
                    }
                }
            }
            get { return _isSmall; }
        }

       
        #endregion
        #region 集合
        private DSkin.Common.Collection<IBootStrapItem> _menuItems;

        [Description("分组集合")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("DSkin")]
        public DSkin.Common.Collection<IBootStrapItem> MenuItems
        {
            // The collection is created once, on first access, and the add and remove handlers are
            // attached at that moment. Every change made through this property, including one from
            // designer serialization of its content, therefore reaches Items.
            get
            {
                if (_menuItems == null)
                {
                    _menuItems = new DSkin.Common.Collection<IBootStrapItem>();
                    _menuItems.ItemAdded += ItemAdded;
                    _menuItems.ItemRemoved += ItemRemoved;
                }
                return _menuItems;
            }
        }

        void ItemAdded(object sender, DSkin.Common.CollectionEventArgs<IBootStrapItem> e)
        {
            // A failure is shown in a message box and not rethrown, so the entry stays in
            // MenuItems even when Items.Add fails.
            try
            {
                e.Item.Width = this.Width;
                this.Items.Add(e.Item);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        void ItemRemoved(object sender, DSkin.Common.CollectionEventArgs<IBootStrapItem> e)
        {
            // The layout is run again after removal so the remaining items are positioned without
            // the removed one.
            this.Items.Remove(e.Item);
            this.LayoutContent();
        }
        #endregion
        #region 对外事件
        public event EventHandler<MenuItemArge> MenuItemClick;
        /// <summary>
        /// Each On* method raises its event only when a handler is attached, with this control as
        /// sender; with no subscribers the call does nothing.
        /// </summary>
        public void OnMenuItemClick(MenuItemArge e)
        {
            if (MenuItemClick != null)
            {
                MenuItemClick(this, e);
            }
        }
        public event EventHandler<MenuItemArge> PopItemClick;
        public void OnPopItemClick(MenuItemArge e)
        {
            if (PopItemClick != null)
            {
                PopItemClick(this, e);
            }
        }
        public event EventHandler<MenuItemArge> MenuItemDoubleClick;
        public void OnMenuItemDoubleClick(MenuItemArge e)
        {
            if (MenuItemDoubleClick != null)
            {
                MenuItemDoubleClick(this, e);
            }
        }
        public event EventHandler<MenuItemArge> MenuItemMoseEnter;
        public void OnMenuItemMoseEnter(MenuItemArge e)
        {
            if (MenuItemMoseEnter != null)
            {
                MenuItemMoseEnter(this, e);
            }
        }
        public event EventHandler<MenuItemArge> MenuItemMoseLeave;
        public void OnMenuItemMoseLeave(MenuItemArge e)
        {
            if (MenuItemMoseLeave != null)
            {
                MenuItemMoseLeave(this, e);
            }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not during
            // finalization, before the base list box cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的其他代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
