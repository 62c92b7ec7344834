/*
 * Builds one collapsible entry of a side menu: a title bar with an icon, a chevron and a count
 * badge, above a list of sub-items that slides open and shut. Clicks on the title toggle IsOpen,
 * which runs ShowControl or HideControl to animate the control's height between the title height
 * and the title plus all sub-item heights. Mouse events on the title, the badge and each sub-item
 * restyle the entries and are passed on as MenuItemArge objects to the hosting BelvoTiaBootStrap,
 * reached through HostMenuList. Selection is kept exclusive across the host's items: IsSelected
 * and SelectedSubItem each clear the selected state of every sibling in the host's Items.
 */
namespace BelvoTia.IControl
{
    using DSkin.DirectUI;
    using BelvoTia.IHelper;
    using BelvoTia.ITemplate;
    using BelvoTia.Properties;
    using IFrmPart;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Expects its host's Items to hold only IBootStrapItem instances, because several members cast
    /// every host item to this type, and its MenuList to hold only IbootStrapSubItemTemplate items.
    /// </summary>
    public class IBootStrapItem : DuiBaseControl
    {
        public Color _fonthoverColor = Color.White;
        public Color _fontnormalColor = Color.Gray;
        public Color _fontselectedColor = Color.White;
        public Image _headImage;
        /// <summary>
        /// Nearly transparent white (alpha 20) laid over the title or a sub-item while the mouse is
        /// over an unselected entry.
        /// </summary>
        public Color _hoverColor = Color.FromArgb(20, 255, 255, 255);
        /// <summary>
        /// Backing state for IsOpen; it drives which chevron is shown and whether the control is
        /// expanded.
        /// </summary>
        private bool _isOpen;
        public bool _isPopInfo;
        private bool _isSelected;
        private int _listMaxHeight = 237;
        public Color _normalColor = Color.Transparent;
        /// <summary>
        /// Stored as a double so PopCount can show its number with double.ToString on the badge.
        /// </summary>
        private double _popCount;
        public Image _selectedHeadImage;
        public Color _selectedColor = Color.FromArgb(0, 153, 204);
        /// <summary>
        /// The one sub-item drawn in the selected style; null when the title itself or nothing in
        /// this entry is selected.
        /// </summary>
        private IbootStrapSubItemTemplate _selectedSubItem;
        public string _tipInfo = "";
        private object _value;
        private DuiButton duiButton1;
        private DuiPictureBox duiPictureBox1;
        /// <summary>
        /// isShow and isHide act as cancel flags for the height animations: each animation step
        /// checks its own flag and stops once the opposite animation has been started.
        /// </summary>
        private bool isHide;
        private bool isShow;
        private DuiListBox MenuList;
        private DuiButton MenuTitle;
        /// <summary>
        /// Tooltip window for TipInfo; created on mouse enter and closed on mouse leave, and
        /// recreated only after the previous one is gone or disposed.
        /// </summary>
        private FrmTip tip;
        private IContainer components;

        /// <summary>
        /// Starts collapsed, with its height equal to the title height, the badge hidden and the
        /// scroll bar fully transparent.
        /// </summary>
        public IBootStrapItem()
        {
            this.InitializeComponent();
            base.Height = this.MenuTitle.Height;
            this.MenuList.Tag = false;
            this.MenuList.Visible = true;
            this.MenuList.InnerScrollBar.Fillet = true;
            this.MenuList.InnerScrollBar.BackColor = Color.Transparent;
            this.MenuList.InnerScrollBar.ScrollBarNormalColor = Color.Transparent;
            this.MenuList.InnerScrollBar.ShowArrow = false;
            this.MenuTitle.Cursor = Cursors.Hand;
            // These handlers run after the chevron and toggle handlers that InitializeComponent
            // wired to the same title events, since multicast delegates fire in subscription
            // order.
            this.MenuTitle.MouseEnter += new EventHandler<MouseEventArgs>(this.ItemMouseEnter);
            this.MenuTitle.MouseLeave += new EventHandler(this.ItemMouseLeave);
            this.MenuTitle.MouseClick += new EventHandler<DuiMouseEventArgs>(this.ItemMouseClick);
            this.MenuTitle.MouseDoubleClick += new EventHandler<DuiMouseEventArgs>(this.ItemMouseDoubleClick);
            this.IsPop = false;
            // Sub-items added later keep the width they were created with until the next resize,
            // when this handler stretches every list item to the control's width.
            base.SizeChanged += (s, e) => {
                for (int i = 0; i < this.MenuList.Items.Count; i++)
                {
                    this.MenuList.Items[i].Width = base.Width;
                }
            };
        }

        /// <summary>
        /// A click on the count badge is reported to the host as a pop-item click, carrying the
        /// title and Value but no sub-item.
        /// </summary>
        private void duiButton1_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnPopItemClick(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    MenuCaption = this.MenuTitle.Text, 
                    MenuItemType = MenuItemType.MenuItem, 
                    Value = this.Value
                });
            }
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose; the base class handles
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Collapses the control toward the title height; the step delegate returns false when it
        /// is cancelled or finished and true after each shrink.
        /// </summary>
        public void HideControl()
        {
            this.isShow = false;
            this.isHide = true;
            // The scroll bar is hidden when collapsing starts; ShowControl shows it again only
            // once fully expanded.
            this.MenuList.InnerScrollBar.ScrollBarNormalColor = Color.Transparent;
            this.DoEffect(delegate {
                // A ShowControl call made during the collapse clears isHide, so this step stops
                // and the expand takes over.
                if (!this.isHide)
                {
                    return false;
                }
                // Snaps to exactly the title height, since the last step can undershoot it.
                // Example with a 34-pixel title: height 40 drops by (40+5)/5 = 9 to 31, and the
                // next step sets it back to 34.
                if (base.Height <= this.MenuTitle.Height)
                {
                    base.Height = this.MenuTitle.Height;
                    return false;
                }
                // Each step removes about a fifth of the height and always at least one pixel.
                // Example: 234 loses (234+5)/5 = 47 to become 187, then 149, and so on.
                base.Height -= (base.Height + 5) / 5;
                // While collapsing, the title text inset returns to the host's TextPadLeft;
                // ShowControl shifts it 10 pixels further right.
                if ((this.HostMenuList != null) && this.HostMenuList.IsTextPadLeft)
                {
                    this.MenuTitle.TextInnerPadding = new Padding(this.HostMenuList.TextPadLeft, this.MenuTitle.TextInnerPadding.Top, this.MenuTitle.TextInnerPadding.Right, this.MenuTitle.TextInnerPadding.Bottom);
                }
                return true;
            });
        }

        /// <summary>
        /// Lays out the parts: the title docked at the top at 34 pixels high, holding the icon
        /// docked left and the orange rounded badge docked right, and the sub-item list filling the
        /// rest. The title starts with the down chevron image, which MenuTitleClick requires to be
        /// non-null, and its enter, leave and click handlers for the chevron and the toggle are
        /// attached here, before the constructor's own handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.MenuTitle = new DuiButton();
            this.duiPictureBox1 = new DuiPictureBox();
            this.duiButton1 = new DuiButton();
            this.MenuList = new DuiListBox();
            this.MenuTitle.SuspendLayout();
            ((ISupportInitialize) this.MenuList).BeginInit();
            base.SuspendLayout();
            this.MenuTitle.BaseColor = Color.Empty;
            this.MenuTitle.ButtonBorderColor = Color.Transparent;
            this.MenuTitle.ButtonBorderWidth = 0;
            this.MenuTitle.Controls.Add(this.duiPictureBox1);
            this.MenuTitle.Controls.Add(this.duiButton1);
            this.MenuTitle.DesignModeCanMove = false;
            this.MenuTitle.DesignModeCanResize = false;
            this.MenuTitle.Dock = DockStyle.Top;
            this.MenuTitle.Font = new Font("微软雅黑", 10f);
            this.MenuTitle.ForeColor = Color.White;
            this.MenuTitle.HoverColor = Color.Empty;
            this.MenuTitle.Image = Resources.chevron_down_gray;
            this.MenuTitle.ImageAlign = ContentAlignment.MiddleRight;
            this.MenuTitle.ImageOffset = new Point(-50, 0);
            this.MenuTitle.Location = new Point(-1, 0);
            this.MenuTitle.Margin = new Padding(-1, 0, 0, 0);
            this.MenuTitle.Name = "MenuTitle";
            this.MenuTitle.PressColor = Color.Empty;
            this.MenuTitle.Radius = 0;
            this.MenuTitle.Size = new Size(276, 34);
            this.MenuTitle.Text = "菜单";
            this.MenuTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.MenuTitle.TextInnerPadding = new Padding(50, 0, 0, 0);
            this.MenuTitle.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.MenuTitle.MouseEnter += new EventHandler<MouseEventArgs>(this.MenuTitle_MouseEnter);
            this.MenuTitle.MouseLeave += new EventHandler(this.MenuTitle_MouseLeave);
            this.MenuTitle.MouseClick += new EventHandler<DuiMouseEventArgs>(this.MenuTitleClick);
            this.duiPictureBox1.AutoSize = false;
            this.duiPictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.duiPictureBox1.DesignModeCanMove = false;
            this.duiPictureBox1.DesignModeCanResize = false;
            this.duiPictureBox1.Dock = DockStyle.Left;
            this.duiPictureBox1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.duiPictureBox1.Images = null;
            this.duiPictureBox1.Location = new Point(5, 0);
            this.duiPictureBox1.Margin = new Padding(5, 0, 0, 0);
            this.duiPictureBox1.Name = "duiPictureBox1";
            this.duiPictureBox1.Size = new Size(34, 34);
            this.duiPictureBox1.SizeMode = PictureBoxSizeMode.Normal;
            this.duiButton1.BackgroundRender.BorderColor = Color.FromArgb(244, 107, 10);
            this.duiButton1.BackgroundRender.Radius = 17;
            this.duiButton1.BackgroundRender.RenderBorders = true;
            this.duiButton1.BaseColor = Color.FromArgb(244, 107, 10);
            this.duiButton1.ButtonBorderColor = Color.Empty;
            this.duiButton1.DesignModeCanMove = false;
            this.duiButton1.DesignModeCanResize = false;
            this.duiButton1.Dock = DockStyle.Right;
            this.duiButton1.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.duiButton1.ForeColor = Color.White;
            this.duiButton1.HoverColor = Color.Empty;
            this.duiButton1.Location = new Point(222, 8);
            this.duiButton1.Margin = new Padding(0, 8, 25, 8);
            this.duiButton1.MouseEventBubble = false;
            this.duiButton1.Name = "duiButton1";
            this.duiButton1.PressColor = Color.Empty;
            this.duiButton1.Radius = 0;
            this.duiButton1.Size = new Size(28, 18);
            this.duiButton1.Text = "99";
            this.duiButton1.TextAlign = ContentAlignment.MiddleCenter;
            this.duiButton1.TextEffect = TextEffects.MouseMove;
            this.duiButton1.MouseClick += new EventHandler<DuiMouseEventArgs>(this.duiButton1_MouseClick);
            this.MenuList.AutoSize = false;
            this.MenuList.DesignModeCanMove = false;
            this.MenuList.DesignModeCanResize = false;
            this.MenuList.Dock = DockStyle.Fill;
            this.MenuList.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.MenuList.ItemSize = new Size(100, 100);
            this.MenuList.Location = new Point(0, 34);
            this.MenuList.Name = "MenuList";
            this.MenuList.Orientation = Orientation.Vertical;
            this.MenuList.RollSize = 20;
            this.MenuList.ScrollBarWidth = 12;
            this.MenuList.ShowScrollBar = true;
            this.MenuList.Size = new Size(275, 200);
            this.MenuList.SmoothScroll = false;
            this.MenuList.Ulmul = false;
            base.Controls.Add(this.MenuTitle);
            base.Controls.Add(this.MenuList);
            base.Size = new Size(275, 234);
            this.MenuTitle.ResumeLayout();
            ((ISupportInitialize) this.MenuList).EndInit();
            base.ResumeLayout();
        }

        /// <summary>
        /// Same selection steps as ItemMouseClick, but the host is told through
        /// OnMenuItemDoubleClick.
        /// </summary>
        private void ItemMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Setting IsSelected clears selection on every other host item. With no host, the
            // setter applies no selected style, so the next lines are what color the title in that
            // case.
            this.IsSelected = true;
            this.MenuTitle.PressColor = this.MenuTitle.HoverColor = this.MenuTitle.BaseColor = this.SelectedColor;
            this.MenuTitle.ForeColor = this.FontSelectedColor;
            this.duiPictureBox1.BackgroundImage = this.SelectedHeadImage;
            // Clearing the sub-item selection returns every sub-item of this entry to the normal
            // style.
            this.SelectedSubItem = null;
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnMenuItemDoubleClick(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    MenuCaption = this.MenuTitle.Text, 
                    MenuItemType = MenuItemType.MenuItem, 
                    Value = this.Value
                });
            }
        }

        /// <summary>
        /// Selects the title itself rather than one of its sub-items and raises the host's
        /// OnMenuItemClick with MenuItemType.MenuItem.
        /// </summary>
        private void ItemMouseClick(object sender, MouseEventArgs e)
        {
            this.IsSelected = true;
            this.MenuTitle.PressColor = this.MenuTitle.HoverColor = this.MenuTitle.BaseColor = this.SelectedColor;
            this.MenuTitle.ForeColor = this.FontSelectedColor;
            this.duiPictureBox1.BackgroundImage = this.SelectedHeadImage;
            this.SelectedSubItem = null;
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnMenuItemClick(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    MenuCaption = this.MenuTitle.Text, 
                    MenuItemType = MenuItemType.MenuItem, 
                    Value = this.Value
                });
            }
        }

        /// <summary>
        /// Hover styling applies only to an unselected title, so a selected title keeps its
        /// selected colors.
        /// </summary>
        private void ItemMouseEnter(object sender, MouseEventArgs e)
        {
            if (!this.IsSelected)
            {
                this.MenuTitle.ForeColor = this.FontHoverColor;
                this.MenuTitle.PressColor = this.MenuTitle.HoverColor = this.MenuTitle.BaseColor = this.HoverColor;
            }
            // A tooltip appears only when TipInfo is a non-empty string; a null TipInfo would
            // throw in IsTip.
            if (this.IsTip)
            {
                Point locationToScreen = this.duiPictureBox1.LocationToScreen;
                if ((this.tip == null) || this.tip.IsDisposed)
                {
                    this.tip = new FrmTip(this.TipInfo);
                    // Places the tip to the right of the icon's screen position, offset by the
                    // full width of this control.
                    locationToScreen = new Point(locationToScreen.X + base.Width, locationToScreen.Y);
                    this.tip.Location = locationToScreen;
                    this.tip.ActiveFocus = false;
                    this.tip.Show(this.HostControl);
                }
            }
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnMenuItemMoseEnter(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    MenuCaption = this.MenuTitle.Text, 
                    MenuItemType = MenuItemType.MenuItem, 
                    Value = this.Value
                });
            }
        }

        private void ItemMouseLeave(object sender, EventArgs e)
        {
            // Restores normal colors only for an unselected title, mirroring ItemMouseEnter.
            if (!this.IsSelected)
            {
                this.MenuTitle.ForeColor = this.FontNormalColor;
                this.MenuTitle.PressColor = this.MenuTitle.HoverColor = this.MenuTitle.BaseColor = this.NormalColor;
            }
            if ((this.tip != null) && !this.tip.IsDisposed)
            {
                this.tip.Close();
            }
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnMenuItemMoseLeave(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    MenuCaption = this.MenuTitle.Text, 
                    MenuItemType = MenuItemType.MenuItem, 
                    Value = this.Value
                });
            }
        }

        /// <summary>
        /// Turns the chevron blue while the mouse is over the title: the down chevron when open and
        /// the up chevron when closed.
        /// </summary>
        private void MenuTitle_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.IsOpen)
            {
                this.MenuTitle.Image = BitMapHelper.BlendBitmap(Resources.chevron_down_gray, Color.Blue, 255);
            }
            else
            {
                this.MenuTitle.Image = BitMapHelper.BlendBitmap(Resources.chevron_up_gray, Color.Blue, 255);
            }
        }

        private void MenuTitle_MouseLeave(object sender, EventArgs e)
        {
            if (this.IsOpen)
            {
                this.MenuTitle.Image = BitMapHelper.BlendBitmap(Resources.chevron_down_gray, Color.Gray, 255);
            }
            else
            {
                this.MenuTitle.Image = BitMapHelper.BlendBitmap(Resources.chevron_up_gray, Color.Gray, 255);
            }
        }

        /// <summary>
        /// Toggles the sub-list, but only when the title has a chevron image and a host exists;
        /// without a host a click changes nothing here.
        /// </summary>
        private void MenuTitleClick(object sender, DuiMouseEventArgs e)
        {
            if (this.MenuTitle.Image != null)
            {
                if (this.HostMenuList != null)
                {
                    // In auto-close mode other open items are collapsed, but only when this item
                    // has sub-items; an item with no sub-items leaves its siblings open.
                    if (this.HostMenuList.isAotuClose)
                    {
                        for (int i = 0; i < this.HostMenuList.Items.Count; i++)
                        {
                            if ((((IBootStrapItem) this.HostMenuList.Items[i]) != this) && ((this.SubItems.Items.Count > 0) && ((IBootStrapItem) this.HostMenuList.Items[i]).IsOpen))
                            {
                                ((IBootStrapItem) this.HostMenuList.Items[i]).IsOpen = false;
                            }
                        }
                    }
                    // In the host's small mode the item is forced closed rather than toggled.
                    if (this.HostMenuList.IsSmall)
                    {
                        this.IsOpen = false;
                    }
                    else
                    {
                        this.IsOpen = !this.IsOpen;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a sub-item through DuiControlHelper, records the normal, hover and selected
        /// images used by the hover and selection styling, wires its mouse events to this item's
        /// handlers and appends it to the list.
        /// </summary>
        public IbootStrapSubItemTemplate AddSubMenuItem(string caption, Point imageOffset, Padding txtPadding, Bitmap head, Bitmap hovehead, Bitmap selectedhead, Size size, Font font, Color foreColor)
        {
            IbootStrapSubItemTemplate template = DuiControlHelper.IbootStrapSubItem(caption, txtPadding, head, hovehead, selectedhead, size, font, foreColor);
            template.HeadImage = head;
            template.HoverHeadImage = hovehead;
            template.SelectedHeadImage = selectedhead;
            template.MouseEnter += new EventHandler<MouseEventArgs>(this.SubItemMouseEnter);
            template.MouseLeave += new EventHandler(this.SubItemMouseLeave);
            template.MouseClick += new EventHandler<DuiMouseEventArgs>(this.SubItemMouseClick);
            template.MouseDoubleClick += new EventHandler<DuiMouseEventArgs>(this.SubItemMouseDoubleClick);
            // A new sub-item starts with its normal image; the hover and selection handlers swap
            // it later.
            template.Image = head;
            template.ImageAlign = ContentAlignment.MiddleLeft;
            template.ImageOffset = imageOffset;
            this.MenuList.Items.Add(template);
            return template;
        }

        /// <summary>
        /// Expands to the title height plus the sum of all sub-item heights. Example: a 34-pixel
        /// title with three 40-pixel sub-items targets 154.
        /// </summary>
        public void ShowControl()
        {
            this.isShow = true;
            this.isHide = false;
            int height = this.MenuTitle.Height;
            for (int i = 0; i < this.MenuList.Items.Count; i++)
            {
                height += this.MenuList.Items[i].Height;
                // The title text is moved to TextPadLeft + 10 only when there is at least one
                // sub-item, since this runs inside the loop.
                if (this.HostMenuList.IsTextPadLeft)
                {
                    this.MenuTitle.TextInnerPadding = new Padding(this.HostMenuList.TextPadLeft + 10, this.MenuTitle.TextInnerPadding.Top, this.MenuTitle.TextInnerPadding.Right, this.MenuTitle.TextInnerPadding.Bottom);
                }
            }
            this.DoEffect(delegate {
                // A HideControl call during the expansion clears isShow, so this step stops.
                if (!this.isShow)
                {
                    return false;
                }
                // Snaps to the exact target and only then makes the scroll bar faintly visible.
                if (base.Height >= height)
                {
                    base.Height = height;
                    this.MenuList.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(50, 255, 255, 255);
                    return false;
                }
                // Each step adds about a fifth of the remaining gap and at least one pixel.
                // Example: from 34 toward 154 it grows by (120+5)/5 = 25 to 59, then by (95+5)/5 =
                // 20 to 79.
                base.Height += ((height - base.Height) + 5) / 5;
                return true;
            });
        }

        /// <summary>
        /// Selects the double-clicked sub-item like SubItemMouseClick, and also shows this item's
        /// selected icon, which the click handler leaves unchanged.
        /// </summary>
        private void SubItemMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Drops the selected text color from the previously selected sub-item before the new
            // one is chosen.
            if (this.SelectedSubItem != null)
            {
                this.SelectedSubItem.ForeColor = this.FontNormalColor;
            }
            // The sender is assumed to be a sub-item created by AddSubMenuItem; anything else
            // would fail this cast.
            IbootStrapSubItemTemplate template = (IbootStrapSubItemTemplate) sender;
            this.SelectedSubItem = template;
            this.duiPictureBox1.BackgroundImage = this.SelectedHeadImage;
            template.ForeColor = this.FontSelectedColor;
            template.BackColor = this.SelectedColor;
            template.Image = template.SelectedHeadImage;
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnMenuItemDoubleClick(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    SubMenuItem = this.SelectedSubItem, 
                    MenuCaption = this.SelectedSubItem.Text, 
                    MenuItemType = MenuItemType.SubMenuType, 
                    Value = this.Value
                });
            }
        }

        /// <summary>
        /// Selects the clicked sub-item and reports it to the host with MenuItemType.SubMenuType
        /// and the sub-item's text as the caption.
        /// </summary>
        private void SubItemMouseClick(object sender, MouseEventArgs e)
        {
            if (this.SelectedSubItem != null)
            {
                this.SelectedSubItem.ForeColor = this.FontNormalColor;
            }
            IbootStrapSubItemTemplate template = (IbootStrapSubItemTemplate) sender;
            // The SelectedSubItem setter restyles every sub-item of this entry and clears
            // selection on every host item; the lines after it restate the selected style on the
            // clicked sub-item.
            this.SelectedSubItem = template;
            template.ForeColor = this.FontSelectedColor;
            template.BackColor = this.SelectedColor;
            template.Image = template.SelectedHeadImage;
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnMenuItemClick(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    SubMenuItem = this.SelectedSubItem, 
                    MenuCaption = this.SelectedSubItem.Text, 
                    MenuItemType = MenuItemType.SubMenuType, 
                    Value = this.Value
                });
            }
        }

        /// <summary>
        /// Shows hover styling on an unselected sub-item and reports the hover with the sub-item
        /// attached.
        /// </summary>
        private void SubItemMouseEnter(object sender, MouseEventArgs e)
        {
            IbootStrapSubItemTemplate template = (IbootStrapSubItemTemplate) sender;
            // The selected sub-item keeps its selected look while hovered.
            if (template != this.SelectedSubItem)
            {
                template.ForeColor = this.FontHoverColor;
                template.BackColor = this.HoverColor;
                template.Image = template.HoverHeadImage;
            }
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnMenuItemMoseEnter(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    SubMenuItem = template, 
                    MenuCaption = template.Text, 
                    MenuItemType = MenuItemType.SubMenuType, 
                    Value = this.Value
                });
            }
        }

        /// <summary>
        /// Undoes the hover styling on unselected sub-items and reports the leave to the host.
        /// </summary>
        private void SubItemMouseLeave(object sender, EventArgs e)
        {
            IbootStrapSubItemTemplate template = (IbootStrapSubItemTemplate) sender;
            if (template != this.SelectedSubItem)
            {
                template.ForeColor = this.FontNormalColor;
                template.BackColor = this.NormalColor;
                template.Image = template.HeadImage;
            }
            if (this.HostMenuList != null)
            {
                this.HostMenuList.OnMenuItemMoseLeave(new MenuItemArge { 
                    Sender = this, 
                    MenuItem = this.MenuTitle, 
                    SubMenuItem = template, 
                    MenuCaption = template.Text, 
                    MenuItemType = MenuItemType.SubMenuType, 
                    Value = this.Value
                });
            }
        }

        public DuiButton MenuControl =>
            this.MenuTitle;

        public string MenuText
        {
            get =>
                this.MenuTitle.Text;
            set =>
                this.MenuTitle.Text = value;
        }

        public DuiButton Pop =>
            this.duiButton1;

        /// <summary>
        /// Setting a count above zero shows the badge, and zero or less hides it. The badge text is
        /// the double's ToString, so 3 shows "3" and 2.5 shows "2.5".
        /// </summary>
        public double PopCount
        {
            get =>
                this._popCount;
            set
            {
                this._popCount = value;
                this.IsPop = this._popCount > 0.0;
                this.duiButton1.Text = this._popCount.ToString();
            }
        }

        /// <summary>
        /// Sets the badge text directly, without changing whether the badge is visible.
        /// </summary>
        public string PopInfo
        {
            get =>
                this.duiButton1.Text;
            set =>
                this.duiButton1.Text = value;
        }

        public Color SelectedColor
        {
            get =>
                this._selectedColor;
            set =>
                this._selectedColor = value;
        }

        /// <summary>
        /// A non-null value clears IsSelected on every host item, this one included, so the title
        /// returns to the normal style. It also clears the sub-item selection on every other item.
        /// A null value only restyles this item's sub-items.
        /// </summary>
        public IbootStrapSubItemTemplate SelectedSubItem
        {
            get =>
                this._selectedSubItem;
            set
            {
                this._selectedSubItem = value;
                if (this._selectedSubItem != null)
                {
                    if (this.HostMenuList != null)
                    {
                        for (int i = 0; i < this.HostMenuList.Items.Count; i++)
                        {
                            ((IBootStrapItem) this.HostMenuList.Items[i]).IsSelected = false;
                            // Clearing another item's sub-item goes through this setter's null
                            // path, which does not loop over the host again, so the calls don't
                            // recurse back.
                            if (this.HostMenuList.Items[i] != this)
                            {
                                ((IBootStrapItem) this.HostMenuList.Items[i]).SelectedSubItem = null;
                            }
                        }
                    }
                }
                // Brings every sub-item in line with the new selection: the selected one gets the
                // selected colors and image, and all others are reset to normal.
                for (int j = 0; j < this.MenuList.Items.Count; j++)
                {
                    // The direct cast throws on any list item that is not an
                    // IbootStrapSubItemTemplate; the null check only skips null entries.
                    IbootStrapSubItemTemplate item = (IbootStrapSubItemTemplate) this.MenuList.Items[j];
                    if (item != null)
                    {
                        if (this.MenuList.Items[j] != this._selectedSubItem)
                        {
                            item.ForeColor = this.FontNormalColor;
                            item.BackColor = this.NormalColor;
                            item.Image = item.HeadImage;
                        }
                        else
                        {
                            item.ForeColor = this.FontSelectedColor;
                            item.BackColor = this.SelectedColor;
                            item.Image = item.SelectedHeadImage;
                        }
                    }
                }
            }
        }

        public int ListMaxHeight
        {
            get =>
                this._listMaxHeight;
            set =>
                this._listMaxHeight = value;
        }

        /// <summary>
        /// Null when this control is not hosted by a BelvoTiaBootStrap; every host event and the
        /// exclusive selection are skipped then.
        /// </summary>
        public BelvoTiaBootStrap HostMenuList =>
            (this.HostControl as BelvoTiaBootStrap);

        /// <summary>
        /// Setting this redraws the chevron (down when open, blue if the mouse is over the title,
        /// gray otherwise) and then collapses or expands.
        /// </summary>
        public bool IsOpen
        {
            get =>
                this._isOpen;
            set
            {
                this._isOpen = value;
                if (this.IsOpen)
                {
                    this.MenuTitle.Image = BitMapHelper.BlendBitmap(Resources.chevron_down_gray, this.MenuTitle.IsMouseEnter ? Color.Blue : Color.Gray, 255);
                }
                else
                {
                    this.MenuTitle.Image = BitMapHelper.BlendBitmap(Resources.chevron_up_gray, this.MenuTitle.IsMouseEnter ? Color.Blue : Color.Gray, 255);
                }
                // Closing always collapses; opening expands only inside a host that is not in
                // small mode, so without a host the chevron changes but the height does not.
                if (!this._isOpen)
                {
                    this.HideControl();
                }
                else if ((this.HostMenuList != null) && !this.HostMenuList.IsSmall)
                {
                    this.ShowControl();
                }
            }
        }

        public Color NormalColor
        {
            get =>
                this._normalColor;
            set =>
                this._normalColor = value;
        }

        /// <summary>
        /// Shows the normal icon or SelectedHeadImage according to the current selection.
        /// SelectedHeadImage has no such refresh, so set it before HeadImage or before selection
        /// changes.
        /// </summary>
        public Image HeadImage
        {
            get =>
                this._headImage;
            set
            {
                this._headImage = value;
                if (!this.IsSelected)
                {
                    this.duiPictureBox1.BackgroundImage = this.HeadImage;
                }
                else
                {
                    this.duiPictureBox1.BackgroundImage = this.SelectedHeadImage;
                }
            }
        }

        public Image SelectedHeadImage
        {
            get =>
                this._selectedHeadImage;
            set =>
                this._selectedHeadImage = value;
        }

        public Color HoverColor
        {
            get =>
                this._hoverColor;
            set =>
                this._hoverColor = value;
        }

        public Padding IcoMarging
        {
            get =>
                this.duiPictureBox1.Margin;
            set =>
                this.duiPictureBox1.Margin = value;
        }

        public ImageLayout IcoBackgroundImageLayout
        {
            get =>
                this.duiPictureBox1.BackgroundImageLayout;
            set =>
                this.duiPictureBox1.BackgroundImageLayout = value;
        }

        public Font TitleFont
        {
            get =>
                this.MenuTitle.Font;
            set =>
                this.MenuTitle.Font = value;
        }

        public DuiButton TitleControl =>
            this.MenuTitle;

        /// <summary>
        /// Changing the title height re-runs the collapse or expand so the control's height matches
        /// the new title.
        /// </summary>
        public int TitleHeight
        {
            get =>
                this.TitleControl.Height;
            set
            {
                this.TitleControl.Height = value;
                if (!this._isOpen)
                {
                    this.HideControl();
                }
                else if ((this.HostMenuList != null) && !this.HostMenuList.IsSmall)
                {
                    this.ShowControl();
                }
            }
        }

        public Color TitleFontColor
        {
            get =>
                this.MenuTitle.ForeColor;
            set =>
                this.MenuTitle.ForeColor = value;
        }

        public Color FontSelectedColor
        {
            get =>
                this._fontselectedColor;
            set =>
                this._fontselectedColor = value;
        }

        public Color FontNormalColor
        {
            get =>
                this._fontnormalColor;
            set =>
                this._fontnormalColor = value;
        }

        public Color FontHoverColor
        {
            get =>
                this._fonthoverColor;
            set =>
                this._fonthoverColor = value;
        }

        public DuiListBox SubItems =>
            this.MenuList;

        /// <summary>
        /// Turning selection off restores the normal colors, icon and a transparent left border.
        /// Turning it on takes effect only with a host: it applies the selected colors and icon, a
        /// left border in the host's SelectedLeftColor and SelectedLeftWidth, and deselects every
        /// other host item.
        /// </summary>
        public override bool IsSelected
        {
            get =>
                this._isSelected;
            set
            {
                this._isSelected = value;
                if (!this._isSelected)
                {
                    this.MenuTitle.PressColor = this.MenuTitle.HoverColor = this.MenuTitle.BaseColor = this.NormalColor;
                    this.MenuTitle.ForeColor = this.FontNormalColor;
                    this.duiPictureBox1.BackgroundImage = this.HeadImage;
                    this.MenuTitle.Borders.LeftColor = Color.Transparent;
                }
                if (this._isSelected && (this.HostMenuList != null))
                {
                    this.MenuTitle.Borders.LeftWidth = this.HostMenuList.SelectedLeftWidth;
                    this.duiPictureBox1.BackgroundImage = this.SelectedHeadImage;
                    this.MenuTitle.PressColor = this.MenuTitle.HoverColor = this.MenuTitle.BaseColor = this.SelectedColor;
                    this.MenuTitle.ForeColor = this.FontSelectedColor;
                    this.MenuTitle.Borders.LeftColor = this.HostMenuList.SelectedLeftColor;
                    // Other items are set to false, which does not loop over the host again, and
                    // their sub-item selection is cleared, so each sub-item in the whole menu
                    // returns to the normal style.
                    for (int i = 0; i < this.HostMenuList.Items.Count; i++)
                    {
                        if (this.HostMenuList.Items[i] != this)
                        {
                            ((IBootStrapItem) this.HostMenuList.Items[i]).IsSelected = false;
                            ((IBootStrapItem) this.HostMenuList.Items[i]).SelectedSubItem = null;
                        }
                    }
                }
            }
        }

        public bool IsTip =>
            !this.TipInfo.Equals("");

        public string TipInfo
        {
            get =>
                this._tipInfo;
            set =>
                this._tipInfo = value;
        }

        /// <summary>
        /// Badge visibility is read and written on the badge control itself, and PopCount also
        /// updates it.
        /// </summary>
        public bool IsPop
        {
            get =>
                this.duiButton1.Visible;
            set =>
                this.duiButton1.Visible = value;
        }

        public bool IsPopInfo
        {
            get =>
                this._isPopInfo;
            set =>
                this._isPopInfo = value;
        }

        public object Value
        {
            get =>
                this._value;
            set =>
                this._value = value;
        }
    }
}
