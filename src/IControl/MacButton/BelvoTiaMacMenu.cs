/*
 * Draws a dock-style row of icon items that swell toward the mouse, built from three DUI layers: a
 * stretched background strip, a wider see-through container holding the items, and a second-level
 * popup above it. Items added to MacItems receive a layout slot (NewIndex) and join the container.
 * Every change goes through LayoutContent, which runs SetPosition to size the layers and lay items
 * left to right by slot. Moving over the container runs EnterAnimotion, which scales each
 * non-separator item between MinSize and MaxSize by its distance from the pointer. Leaving runs
 * LeaveAnimation, which shrinks the items back while HoveIndex is -1.
 */
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DSkin.Win32;
using System.Threading;
using BelvoTia.Properties;
using System.Drawing.Drawing2D;
using DSkin;
using System.IO;
using BelvoTia.IHelper;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Policy;

namespace BelvoTia.IControl.MacButton
{
    /// <summary>
    /// Mac菜单
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.Designer(typeof(BelvoTiaMacMenuDesigner), typeof(IDesigner))]
    [System.ComponentModel.Description("Mac菜单")]
    public class BelvoTiaMacMenu : DSkin.Controls.DSkinBaseControl
    {
        public BelvoTiaMacMenu()
        {
            InitializeComponent();
            // Each resize relays out the items, stretches the strip to full height and recentres
            // the popup above the container.
            SizeChanged += (a, b) =>
            {

                LayoutContent();

                BottonControl.Height = Height;
                BottonControl.Top = -2;
                MacTwoMenuContainer.Top = ContainerControl.Top - MacTwoMenuContainer.Height;
                MacTwoMenuContainer.Left = Width / 2 - MacTwoMenuContainer.Width / 2;
            };

            DUIControls.Add(BottonControl);
            DUIControls.Add(ContainerControl);
            DUIControls.Add(MacTwoMenuContainer);
            BottonControl.BackgroundImage = MacBackGroudImg;
            BottonControl.SudokuDrawBackImage = true;
            BottonControl.SudokuPartitionWidth = MacBgSudokuPartitionWidth;

            ContainerControl.MouseLeave += (a, b) =>
            {
                // The check waits 50 ms on a background thread so the pointer has time to move
                // from the container into the popup. If the pointer has reached the popup, the
                // items stay enlarged.
                Thread thread = new Thread(() =>
                {
                    Thread.Sleep(50);
                    try
                    {
                        if (!MacTwoMenuContainer.IsMouseEnter)
                        {
                            // The reset and the shrink run on the UI thread, so no layout pass sees
                            // HoveIndex change under it; any exception, such as one raised after the
                            // control is disposed, is swallowed.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                HoveIndex = -1;
                                LeaveAnimation();
                            }));
                        }
                    }
                    catch { }
                })
                { IsBackground = true };
                thread.Start();

            };


            ContainerControl.MouseMove += Container_MouseMove;

            // Assigning a theme runs its setter, which loads the theme's background and separator
            // images, or the built-in resources when those are missing.
            MacMenuTheme = new MacMenuTheme();
        }

        /// <summary>
        /// -1 means no item is hovered. Any other value is used directly as an index into MacItems
        /// by SetPosition, so it must be below Count.
        /// </summary>
        public int HoveIndex = -1;


        DuiBaseControl _container;
        MacTwoMenuContainer _macTwoMenuContainer;
        [System.ComponentModel.Description("二级菜单")]
        public MacTwoMenuContainer MacTwoMenuContainer
        {
            get
            {
                // The popup is recreated when missing or disposed, and each new popup starts
                // hidden with its own leave handler. Leaving the popup resets the hover and
                // shrinks the items at once, with exceptions ignored.
                if (_macTwoMenuContainer == null || _macTwoMenuContainer.IsDisposed)
                {
                    _macTwoMenuContainer = new MacTwoMenuContainer();
                    // Alpha 1 of 255 leaves the popup almost fully see-through, rather than using
                    // Transparent.
                    _macTwoMenuContainer.BackColor = Color.FromArgb(1, 255, 255, 255);
                    _macTwoMenuContainer.MouseLeave += (a, b) =>
                    {
                        try
                        {
                            HoveIndex = -1;
                            LeaveAnimation();
                        }
                        catch { }
                    };
                    _macTwoMenuContainer.Visible = false;
                }
                return _macTwoMenuContainer;
            }
        }

        [System.ComponentModel.Description("内部容器控件")]
        public DuiBaseControl ContainerControl
        {
            get
            {
                if (_container == null || _container.IsDisposed)
                {

                    _container = new DuiBaseControl();
                    _container.BackColor = Color.FromArgb(1, 255, 255, 255);

                }
                return _container;
            }
        }
        DuiBaseControl _bottonControl;

        [System.ComponentModel.Description("底部背景空间")]
        public DuiBaseControl BottonControl
        {
            get
            {
                if (_bottonControl == null || _bottonControl.IsDisposed)
                {

                    _bottonControl = new DuiBaseControl();
                }
                // The transparent back colour is applied again on every read, not only when the
                // strip is created.
                _bottonControl.BackColor = Color.Transparent;
                return _bottonControl;
            }
        }

        System.Drawing.Bitmap _macBackGroudImg;
        [System.ComponentModel.Description("底部背景图片")]
        public Bitmap MacBackGroudImg { get => _macBackGroudImg; set 
            { 
                _macBackGroudImg = value;
                BottonControl.BackgroundImage = _macBackGroudImg;
                if(MacBackGroudImg != null)
                {
                    // Sets nine-slice borders: 100 px fixed at each side, 1 px at the top and all
                    // but one pixel at the bottom, so only the middle stretches horizontally. A 60
                    // px tall image gives Padding(100, 1, 100, 59).
                    MacBgSudokuPartitionWidth = new Padding(100,1,100,_macBackGroudImg.Height - 1);
                }
                else
                {
                    MacBgSudokuPartitionWidth = new Padding(0);
                }
            } 
        }

        System.Drawing.Bitmap _macSeparatorImg;
        [System.ComponentModel.Description("分隔符背景图")]
        public Bitmap MacSeparatorImg { 
            get 
            {
                // An unset image falls back to the built-in separator resource on each read.
                if(_macSeparatorImg == null)
                {
                    return Resources.分隔符;
                }
                return _macSeparatorImg;
            } 
            set 
            {
                _macSeparatorImg = value;
                // Only separator items take the new image; other items keep their icons.
                for (int i = 0; i < MacItems.Count; i++)
                {
                    if (MacItems[i].MenuItemType == MacMenuItemType.Separator)
                    {
                        MacItems[i].Icon = MacSeparatorImg;
                    }
                }
            } }

        Padding _macBgSudokuPartitionWidth = new Padding(0);
        [System.ComponentModel.Description("九宫格绘图")]
        [System.ComponentModel.DefaultValue(0)]
        public Padding MacBgSudokuPartitionWidth { get => _macBgSudokuPartitionWidth; set 
            {
                _macBgSudokuPartitionWidth = value;
                BottonControl.SudokuPartitionWidth = _macBgSudokuPartitionWidth;
                LayoutContent();
            } }


        Padding _offsetMargin = new Padding(0);
        [System.ComponentModel.Description("底部容器偏移值")]
        [System.ComponentModel.DefaultValue(0)]
        public Padding OffsetMargin
        {
            get => _offsetMargin;
            set
            {
                // Equal values skip the relayout.
                if (_offsetMargin != value)
                {
                    _offsetMargin = value;
                    LayoutContent();
                }
            }
        }

        int _spacing = 0;
        [System.ComponentModel.Description("按钮间距")]
        [System.ComponentModel.DefaultValue(0)]
        public int Spacing
        {
            get => _spacing;
            set
            {
                if (_spacing != value)
                {
                    _spacing = value;
                    LayoutContent();
                }
            }
        }

        int _maxSize = 130;
        [System.ComponentModel.Description("Mac按钮缩放最大大小")]
        public int MaxSize { get => _maxSize; set
            {
                // The value is clamped to at least MinSize: with MinSize 80, setting 50 stores 80.
                _maxSize = value > MinSize ? value : MinSize;
                BottonControl.Height = _maxSize + 30;
                LayoutContent();
            } }

        int _minSize = 80;
        [System.ComponentModel.Description("Mac按钮缩放最小大小")]
        public int MinSize { get => _minSize; set
            {
                // The value is clamped to at least 10. LeaveAnimation then moves resting items to
                // the new minimum, but only while nothing is hovered.
                _minSize = value > 10 ? value : 10;
                LeaveAnimation();
            } }


        MacMenuTheme _macMenuTheme;
        /// <summary>
        /// 主题
        /// </summary>
        [System.ComponentModel.Description("主题类")]
        public MacMenuTheme MacMenuTheme {
            get {
                // The theme is created on first read, so the getter never returns null.
                if(_macMenuTheme == null)
                {
                    _macMenuTheme = new MacMenuTheme();
                }
                return _macMenuTheme;
            }
            set {

                _macMenuTheme = value;

                if (_macMenuTheme != null)
                {
                    // An empty path, or a path to a file that does not exist, falls back to the
                    // built-in resource, and a null theme resets both images to those resources.
                    // Each assignment goes through the image setters, which update the strip and
                    // the separator icons.
                    if (!string.IsNullOrEmpty(_macMenuTheme.MenuBackGroudImgPath))
                    {
                        MacBackGroudImg = File.Exists(_macMenuTheme.MenuBackGroudImgPath) ? BitMapHelper.GetBitMap(_macMenuTheme.MenuBackGroudImgPath) : Resources.矩形;
                    }
                    else
                    {
                        MacBackGroudImg = Resources.矩形;
                    }
                    if (!string.IsNullOrEmpty(_macMenuTheme.MenuSeparatorImgPath))
                    {
                        MacSeparatorImg = File.Exists(_macMenuTheme.MenuSeparatorImgPath) ? BitMapHelper.GetBitMap(_macMenuTheme.MenuSeparatorImgPath) : Resources.分隔符;
                    }
                    else
                    {
                        MacSeparatorImg = Resources.分隔符;
                    }
                }
                else
                {
                    MacBackGroudImg = Resources.矩形;
                    MacSeparatorImg = Resources.分隔符;
                }
            } 
        }

        Collection<BelvoTiaMacMenuItem> _macItems;
        [System.ComponentModel.Description("标签项集合")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("DSkin")]
        public Collection<BelvoTiaMacMenuItem> MacItems
        {
            get
            {

                // The collection is built on first read, with the add and remove handlers hooked
                // once. Designer serialization writes its contents.
                if (_macItems == null)
                {
                    _macItems = new Collection<BelvoTiaMacMenuItem>();
                    _macItems.ItemAdded += _MacMenuItemAdded;
                    _macItems.ItemRemoved += _MacMenuItemRemoved;
                }
                return _macItems;
            }
        }


        private void _MacMenuItemAdded(object sender, CollectionEventArgs<BelvoTiaMacMenuItem> e)
        {
            // Regular items start MinSize wide and 30 px taller than wide, the shape the
            // animations keep. Separators take the size of their image plus 30 px.
            if(e.Item.MenuItemType != MacMenuItemType.Separator)
            {
                e.Item.Size = new Size(MinSize, MinSize + 30);
            }
            else
            {
                e.Item.Icon = MacSeparatorImg;
                e.Item.Size = new Size(MacSeparatorImg.Width, MacSeparatorImg.Height + 30);
            }
            
            // The item's slot is the collection's last position when the event fires. SetPosition
            // orders items by this slot, not by collection position.
            e.Item.NewIndex = MacItems.Count - 1;

            ContainerControl.Controls.Add(e.Item);
            LayoutContent();
            e.Item.MouseClick += Item_MouseClick;
            
        }
        private void _MacMenuItemRemoved(object sender, CollectionEventArgs<BelvoTiaMacMenuItem> e)
        {
            // Slots above the removed position shift down by one so they stay contiguous from 0.
            // For example, removing slot 1 from slots 0, 1, 2 turns 2 into 1.
            for (int i = 0; i < MacItems.Count; i++)
            {
                if (MacItems[i].NewIndex > e.Index)
                {
                    MacItems[i].NewIndex -= 1;
                }
            }
            ContainerControl.Controls.Remove(e.Item);
            LayoutContent();
            // Unhooking the click handler stops a removed item from raising ItemClick.
            e.Item.MouseClick -= Item_MouseClick;
        }

        private void Item_MouseClick(object sender, DuiMouseEventArgs e)
        {
            BelvoTiaMacMenuItem menuItem = sender as BelvoTiaMacMenuItem;
            // The index passed on is the item's collection position, not its layout slot.
            OnItemClick(menuItem, new ItemClickEventArgs(MacItems.IndexOf(menuItem), menuItem, e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }
       
        /// <summary>
        /// Returns the item at collection position index, or null when index is negative or not
        /// below Count.
        /// </summary>
        public BelvoTiaMacMenuItem FindItemFroIndex(int index)
        {
            for (int i = 0; i < MacItems.Count; i++)
            {
                if(i == index)
                {
                    return MacItems[i];
                }
            }
            return null;
        }

        public void LayoutContent() 
        {
            try
            {
                // SetPosition is handed to the inner DUI control's ManagedTask instead of being
                // called directly. Any exception is swallowed, so a failed relayout is silent.
                this.InnerDuiControl.ManagedTask(new Action(SetPosition), true);
            }
            catch { }
        }

        public void SetPosition()
        {
            var width = 0;
            var height = 0;
            if(HoveIndex >= 0)
            {
                var menuItem = MacItems[HoveIndex];
                if (menuItem.MenuItemType == MacMenuItemType.Folder)
                {
                    // The lists are compared by reference, so the popup's items and caption are
                    // replaced only when a different folder is hovered.
                    if (MacTwoMenuContainer.MenuItems != menuItem.MenuInfo.Items)
                    {
                        MacTwoMenuContainer.MenuItems = menuItem.MenuInfo.Items;
                        MacTwoMenuContainer.Caption = menuItem.MenuInfo.ShowName;
                    }
                    if (MacTwoMenuContainer.Visible)
                    {
                        // Centres the popup over the hovered item and slides its Left there from
                        // where it is now, with 100 as the effect's duration argument.
                        int targetLeft = ContainerControl.Left + menuItem.Left - (MacTwoMenuContainer.Width / 2 - menuItem.Width / 2);
                        MacTwoMenuContainer.Top = ContainerControl.Top - MacTwoMenuContainer.Height;
                        MacTwoMenuContainer.DoEffect(MacTwoMenuContainer.Left, targetLeft, 100, "Left", (a) => { });
                    }

                }
                else
                {
                    MacTwoMenuContainer.MenuItems = null;
                }
            }
            else
            {
                MacTwoMenuContainer.MenuItems = null;
            }
            
            // Sums item widths with one Spacing after each; the trailing spacing is removed below.
            for (int i = 0; i < MacItems.Count; i++)
            {
                var item = MacItems[i];
                width += item.Width + Spacing;
                if (item.Height > height)
                {
                    height = item.Height;
                }
            }
            // The container height depends on MaxSize, not on current item heights, so it stays
            // fixed while items grow and shrink.
            height = OffsetMargin.Bottom + MaxSize + 30;
            width -= Spacing;
            BottonControl.Height = Height;
            // The strip is at least 300 wide, otherwise the row width plus 20. Three 80 px items
            // with Spacing 10 give 260, so the strip is 300; five give 440, so it is 460.
            BottonControl.Width = width < 300 ? 300 : width + 20;
            // The container reaches MaxSize * 2 + 200 beyond the strip, so items near the ends
            // have room to grow toward MaxSize.
            ContainerControl.Width = BottonControl.Width + MaxSize * 2 + 200;
            BottonControl.Left = Width / 2 - BottonControl.Width / 2;
            BottonControl.Top = -2;
            ContainerControl.Left = Width / 2 - ContainerControl.Width / 2;
            ContainerControl.Height = height;
            ContainerControl.Top = Height - ContainerControl.Height;

            // The row starts at the point that centres its total width in the container.
            int offSetLeft = ContainerControl.Width / 2 - width / 2;
            
            for (int i = 0; i < MacItems.Count; i++)
            {
                // Items are placed by slot number. A slot with no item is skipped, and the next
                // item starts right after the last one placed.
                var item = MacItems.Find((a) => { return a.NewIndex == i; });
                if(item != null)
                {
                    item.Left = offSetLeft;
                    offSetLeft += item.Width + Spacing;
                    if(item.MenuItemType == MacMenuItemType.Separator)
                    {
                        // Separators rest on the container's bottom edge and other items sit
                        // OffsetMargin.Bottom above it. Items with isDown set keep their current
                        // Top.
                        item.Top = ContainerControl.Height - item.Height;
                    }
                    else if(!item.isDown)
                    {
                        item.Top = ContainerControl.Height - item.Height - OffsetMargin.Bottom;
                    }
                }
            }


        }

        public void LeaveAnimation()
        {
            for (int i = 0; i < MacItems.Count; i++)
            {
                BelvoTiaMacMenuItem menuItem = MacItems[i];


                if (menuItem.MenuItemType != MacMenuItemType.Separator)
                {
                    // Shrinking runs only when nothing is hovered. Each effect step returns true
                    // to continue or false to stop, and it stops early if hovering resumes.
                    if (HoveIndex == -1)//离开
                    {
                        menuItem.isLeave = false;
                        menuItem.DoEffect(() =>
                        {
                            if (HoveIndex != -1)
                            {
                                return false;
                            }
                            // Shrinks in 4 px steps, then snaps to MinSize. With width 130 and
                            // MinSize 80, the width goes 126, 122, and so on to 82, then 78, then
                            // snaps to 80; the height is always width plus 30.
                            if (menuItem.Width > MinSize)
                            {
                                menuItem.Width -= 4;
                                menuItem.Height = menuItem.Width + 30;
                                
                                LayoutContent();

                                return true;
                            }
                            else
                            {
                                
                                LayoutContent();
                                menuItem.Width = MinSize;
                                menuItem.Height = menuItem.Width + 30;

                                return false;
                            }
                        });
                    }
                }
            }
        }

        public void EnterAnimotion(Point e)
        {
            for (int i = 0; i < MacItems.Count; i++)
            {
                BelvoTiaMacMenuItem menuItem = MacItems[i];

                if (menuItem.MenuItemType != MacMenuItemType.Separator)
                {
                    // ContainerControl.Height is added to the item centre here and again to diffY
                    // below, so the two cancel and diffY is just the pointer's Y minus the item
                    // centre's Y.
                    double offSetX = menuItem.Left + menuItem.Width * 1.0f / 2;
                    double offSetY = menuItem.Top + menuItem.Height * 1.0f / 2 + ContainerControl.Height;

                    double diffX = e.X - offSetX;
                    double diffY = e.Y - offSetY + ContainerControl.Height;
                    double c = Math.Sqrt(Math.Pow(diffX, 2) + Math.Pow(diffY, 2));//开方
                    // Size falls linearly with distance and reaches MinSize at 2 * MaxSize away.
                    // With MaxSize 130, MinSize 80 and a distance of 65, Proportion is 0.75, so
                    // the width becomes 80 + 37 = 117 and the height 147.
                    double Proportion = 1 - c / (MaxSize * 2);
                    if (Proportion < 0)
                    {
                        Proportion = 0;
                    }
                    menuItem.Width = MinSize + (int)(Proportion * (MaxSize - MinSize));
                    menuItem.Height = menuItem.Width + 30;
                    // A relayout follows each resized item, so the row stays packed while widths
                    // change.
                    LayoutContent();
                }
            }
        }


        private void Container_MouseMove(object sender, DuiMouseEventArgs e)
        {
            EnterAnimotion(e.Location);
        }

        /// <summary>
        /// Item clicks raise ItemClick; TwoMenuItemClick is raised only through OnTwoMenuItemClick.
        /// </summary>
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemClickEventArgs> TwoMenuItemClick;
        public void OnItemClick(object sender, ItemClickEventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(sender, e);
            }
        }

        public void OnTwoMenuItemClick(object sender, ItemClickEventArgs e)
        {
            if (TwoMenuItemClick != null)
            {
                TwoMenuItemClick(sender, e);
            }
        }


        System.ComponentModel.IContainer components;
        /// <summary>
        /// Disposes the components container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
