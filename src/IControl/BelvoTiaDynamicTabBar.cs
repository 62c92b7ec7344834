/*
 * A tab strip that marks its selected tab in one of several paint styles and can switch the pages
 * of a bound DSkinTabControl. Clicking an item sets SelectedIndex, which restyles every item
 * through SetFontStyle, passes the index to the bound tab control and starts a slide of the Style9
 * marker toward the selected tab. Moving the mouse slides the same marker toward the tab under the
 * cursor, and leaving the control slides it back. All three slides move DrawLine9Start and are
 * coordinated through isEnter and isLeave. OnLayeredPaint adds the decoration for the current
 * style after the base paint, while item fonts, colors, borders and images come from SetFontStyle.
 */
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace BelvoTia.IControl
{
    [ToolboxItem(true)]
    public class BelvoTiaDynamicTabBar : ITabBar
    {
        #region 属性 Fileds

        /// <summary>
        /// True from the moment a mouse move starts a hover slide until that slide lands or the
        /// mouse leaves. While it is true, later mouse moves do not start another slide; they only
        /// change the target of the one already running.
        /// </summary>
        private bool isEnter = false;
        /// <summary>
        /// Set on mouse leave and cleared when a new hover slide starts. The leave slide checks it
        /// on each step and stops as soon as the mouse comes back.
        /// </summary>
        private bool isLeave = false;
        /// <summary>
        /// Backing field for PaintStyle. It chooses which DrawStyle method OnLayeredPaint calls and
        /// which branch SetFontStyle takes.
        /// </summary>
        private ControlPaintStyle _paintStyle;
        /// <summary>
        /// Index of the item under the cursor, or -1 when the cursor is over no item. The hover
        /// slide reads it on every step, so the slide's target follows the cursor while it runs.
        /// </summary>
        private int _style9index = -1;
        private Image style4NomalBackImage;
        private Image style4HoverBackImage;
        /// <summary>
        /// When true, item widths (horizontal) or heights (vertical) are divided evenly again on
        /// construction, on every add and on every resize.
        /// </summary>
        private bool _isFullItem = true;

        /// <summary>
        /// Fore color given to items that AddItem creates. Items that already exist are not changed
        /// when this is set.
        /// </summary>
        private Color _itemForeColor = Color.White;

        /// <summary>
        /// Controls whether the constructor and OnCreateControl apply SetFontStyle, and whether
        /// Style1 and Style2 enlarge the selected item's font.
        /// </summary>
        private bool _isChangedFont = true;
        private Font style1font = new Font("微软雅黑", 9);
        private Color style1lineColor = Color.FromArgb(100, 183, 190, 213);
        private Color style1FontNormalColor = Color.FromArgb(168, 182, 206);
        private Color style1SelectedFontNormalColor = Color.FromArgb(31, 125, 184);
        private Color style2lineColor = Color.FromArgb(183, 190, 213);
        private Color style3lineColor = Color.FromArgb(100, 183, 190, 213);
        private Color style3FontNormalColor = Color.FromArgb(168, 182, 206);
        private Color style3SelectedFontNormalColor = Color.FromArgb(31, 125, 184);
        private Color style4FontNormalColor = Color.FromArgb(168, 182, 206);
        private Color style4SelectedFontNormalColor = Color.FromArgb(255, 255, 255);
        private Color style5lineColor = Color.FromArgb(31, 125, 184);
        private Color style5FontNormalColor = Color.FromArgb(168, 182, 206);
        private Color style5SelectedFontNormalColor = Color.FromArgb(31, 125, 184);
        /// <summary>
        /// Width in pixels that SetFontStyle gives to the bottom or right border of the selected
        /// item in Style6.
        /// </summary>
        private int style6lineWidth = 6;
        private Font style6font = new Font("微软雅黑", 9);
        private Color style6lineColor = Color.FromArgb(31, 125, 184);
        private Color style6SelectedBackColor = Color.FromArgb(50, 255, 255, 255);
        private Color style6FontNormalColor = Color.FromArgb(101, 124, 169);
        private Color style6SelectedFontNormalColor = Color.FromArgb(255, 255, 255);
        private Color style7lineColor = Color.FromArgb(173, 179, 169);
        private Color style7SelectedBackColor = Color.FromArgb(50, 255, 255, 255);
        private Color style8NormalColor = Color.FromArgb(173, 179, 169);
        private Color style8SelectedBackColor = Color.FromArgb(50, 255, 255, 255);
        private Color style8FontNormalColor = Color.FromArgb(168, 182, 206);
        private Color style8SelectedFontNormalColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Height in pixels of the Style9 marker bar that DrawStyle9 draws along the bottom edge.
        /// </summary>
        private int _style9lineWidth = 2;
        private Font _style9font = new Font("微软雅黑", 12);
        private Color _style9lineColor = Color.FromArgb(89, 127, 202);
        private Color _style9SelectedBackColor = Color.Transparent;
        private Color _style9FontNormalColor = Color.FromArgb(102, 102, 102);
        private Color _style9SelectedFontNormalColor = Color.FromArgb(89, 127, 202);

        /// <summary>
        /// Left edge of the Style9 marker bar, in control coordinates; only X is read or changed.
        /// The selection, hover and leave slides all move this one value, and DrawStyle9 draws the
        /// bar from it.
        /// </summary>
        public Point DrawLine9Start;

        /// <summary>
        /// Starts at 0, so the first item counts as selected before any click.
        /// </summary>
        private int _selectedIndex = 0;
        DSkinTabControl _tabControl = null;
        #endregion Fileds

        /// <summary>
        /// Runs in order: the component container is created, styles and sizes are applied to the
        /// items that exist so far, then handlers are hooked so that later additions, clicks,
        /// resizes and mouse movement keep layout, selection and marker in step.
        /// </summary>
        public BelvoTiaDynamicTabBar()
        {

            InitializeComponent();

            if (IsChangedFont)
                SetFontStyle();

            if (IsFullItem)
                SetSize();


            // Whenever a child control is added, sizes are divided again if IsFullItem is set.
            ControlAdded += (s, e) =>
            {
                if (IsFullItem)
                    SetSize();
            };

            // A click goes through the SelectedIndex setter, so the item restyle, the marker slide
            // and the repaint all follow from that one assignment.
            this.ItemClick += (s, e) =>
            {
                SelectedIndex = e.Index;
                Invalidate();

                if (BandTabControl != null)
                {
                    BandTabControl.SelectedIndex = SelectedIndex;
                }
            };

            SizeChanged += (s, e) =>
            {
                // SetSize makes the same empty check itself. Returning here first skips the
                // IsFullItem test on an empty bar.
                if (this.Items.Count == 0)
                    return;

                if (IsFullItem)
                    SetSize();
            };
            MouseMove += BelvoTiaDynamicTabBar_MouseMove;
            MouseLeave += BelvoTiaDynamicTabBar_MouseLeave;
        }

        /// <summary>
        /// Records which tab is under the cursor, or -1 for none, and starts a hover slide only if
        /// one is not already running.
        /// </summary>
        private void BelvoTiaDynamicTabBar_MouseMove(object sender, MouseEventArgs e)
        {
            // The loop does not stop at the first hit, so if item rectangles overlap, the highest
            // index under the cursor wins.
            bool IsContain = false;
            for (int i = 0; i < Items.Count; i++)
            {
                // Item bounds are built from Location and size, in the same control coordinates as
                // e.Location.
                Rectangle rec = new Rectangle(Items[i].Location.X, Items[i].Location.Y, Items[i].Width, Items[i].Height);
                if (rec.Contains(e.Location))
                {
                    _style9index = i;
                    IsContain = true;
                }
            }
            if (IsContain == false)
            {
                _style9index = -1;
            }
            // Only the first move after entering, or after a hover slide has landed, starts a
            // slide. StyleAnimation clears isEnter when it lands, which lets the next move start a
            // fresh one.
            if (!isEnter)
            {
                isEnter = true;
                // Clearing isLeave makes a leave slide that is still running stop at its next
                // step, so it does not pull the marker back toward the selected tab.
                this.isLeave = false;
                StyleAnimation();
            }
        }
        private void BelvoTiaDynamicTabBar_MouseLeave(object sender, EventArgs e)
        {
            // Clearing isEnter stops the hover slide at its next step. Resetting _style9index
            // removes the hover target before the marker is carried back to the selected tab.
            isEnter = false;
            this.isLeave = true;
            _style9index = -1;
            this.DoEffect(() =>
            {
                if (!this.isLeave)
                {
                    return false;
                }
                // If no valid tab is selected there is nothing to return to, and the slide ends
                // without moving the marker.
                if (this.Items.Count == 0 || SelectedIndex < 0 || SelectedIndex >= Items.Count)
                {
                    return false;
                }

                if (DrawLine9Start.X < this.Items[SelectedIndex].Location.X)
                {
                    // Moves one fifth of the gap plus five, rounded down, so each step is at least
                    // one pixel even when the gap is under five, and the marker always makes
                    // progress. From X 0 toward 100 it goes 21, 37, 50, 61, 69, 76, 81, 85, 89,
                    // 92, 94, 96; the gap is then 4, under 5, so it snaps to 100.
                    DrawLine9Start.X += (this.Items[SelectedIndex].Location.X - DrawLine9Start.X + 5) / 5;
                    // Once within 5 pixels, the marker snaps exactly onto the tab's left edge and
                    // the slide ends.
                    if (Math.Abs(DrawLine9Start.X - this.Items[SelectedIndex].Location.X) < 5)
                    {
                        DrawLine9Start.X = this.Items[SelectedIndex].Location.X;
                        this.Invalidate();
                        return false;
                    }
                    this.Invalidate();
                    return true;
                }
                else if (DrawLine9Start.X > this.Items[SelectedIndex].Location.X)
                {
                    // Mirror of the rightward step. From X 100 toward 0, the first step is (100 +
                    // 5) / 5 = 21, which gives 79.
                    DrawLine9Start.X -= (DrawLine9Start.X - this.Items[SelectedIndex].Location.X + 5) / 5;
                    // After snapping, this branch still returns true, so the next step finds the
                    // marker on target, takes the equal-position branch below, and ends there.
                    if (Math.Abs(DrawLine9Start.X - this.Items[SelectedIndex].Location.X) < 5)
                    {
                        DrawLine9Start.X = this.Items[SelectedIndex].Location.X;
                        this.Invalidate();
                    }
                    this.Invalidate();
                    return true;
                }
                else
                {
                    // The marker is already on the target; the slide ends after one repaint.
                    DrawLine9Start.X = this.Items[SelectedIndex].Location.X;
                    this.Invalidate();
                    return false;
                }
            });
        }

        /// <summary>
        /// Slides the Style9 marker toward the hovered item, using the same step rule as the leave
        /// and selection slides. It ends and clears isEnter when the marker lands, and it also ends
        /// without moving if MouseLeave has already cleared isEnter, if the bar is empty or if the
        /// cursor is over no item.
        /// </summary>
        public void StyleAnimation()
        {
            this.DoEffect(() =>
            {
                if (!isEnter)
                {
                    return false;
                }
                if (this.Items.Count == 0)
                {
                    return false;
                }
                // _style9index is read again on each step, so moving onto another item while the
                // slide runs sends the marker toward that item instead.
                if (_style9index > -1)
                {
                    if (DrawLine9Start.X < this.Items[_style9index].Location.X)
                    {
                        // Same step as the leave slide: one fifth of the gap plus five, rounded
                        // down, so the marker moves at least one pixel per step.
                        DrawLine9Start.X += (this.Items[_style9index].Location.X - DrawLine9Start.X + 5) / 5;
                        if (Math.Abs(DrawLine9Start.X - this.Items[_style9index].Location.X) < 5)
                        {
                            DrawLine9Start.X = this.Items[_style9index].Location.X;
                            this.Invalidate();
                            // Clearing isEnter on landing lets the next mouse move start a new
                            // slide.
                            isEnter = false;
                            return false;
                        }
                        this.Invalidate();
                        return true;
                    }
                    else if (DrawLine9Start.X > this.Items[_style9index].Location.X)
                    {
                        DrawLine9Start.X -= (DrawLine9Start.X - this.Items[_style9index].Location.X + 5) / 5;
                        if (Math.Abs(DrawLine9Start.X - this.Items[_style9index].Location.X) < 5)
                        {
                            DrawLine9Start.X = this.Items[_style9index].Location.X;
                            this.Invalidate();
                            isEnter = false;
                            return false;

                        }
                        this.Invalidate();
                        return true;
                    }
                    else
                    {
                        DrawLine9Start.X = this.Items[_style9index].Location.X;
                        this.Invalidate();
                        isEnter = false;
                        return false;
                    }
                }
                else
                {
                    // With the cursor between items there is no hover target, so the marker stays
                    // where it is and the slide ends.
                    isEnter = false;
                    return false;
                }
            });
        }

        /// <summary>
        /// Applies item styles again once the control is created, so that properties and items set
        /// after the constructor ran also get the style.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (IsChangedFont)
                SetFontStyle();
        }

        /// <summary>
        /// Changing this does not resize at once. The next item add, child add or resize uses the
        /// new value.
        /// </summary>
        public bool IsFullItem
        {
            get { return _isFullItem; }
            set { _isFullItem = value; }
        }
        /// <summary>
        /// Read only by AddItem.
        /// </summary>
        public Color ItemForeColor
        {
            get { return _itemForeColor; }
            set { _itemForeColor = value; }
        }

        public bool IsChangedFont
        {
            get { return _isChangedFont; }
            set { _isChangedFont = value; }
        }
        /// <summary>
        /// Gives the item at _selectedIndex the selected look and every other item the normal look
        /// for the current PaintStyle, setting font, fore color, back color, borders or images. It
        /// runs again on every selection change, so these item properties are overwritten each
        /// time. Style7 has no branch here. An out-of-range _selectedIndex leaves every item with
        /// the normal look.
        /// </summary>
        public void SetFontStyle()
        {
            if (PaintStyle == ControlPaintStyle.Style1 || PaintStyle == ControlPaintStyle.Style2)
            {
                for (int i = 0; i < Items.Count; i++)
                {

                    if (i != _selectedIndex)
                    {

                        // Only the family name and size are copied, so bold or italic in
                        // Style1Font is not carried over. The Style6 and Style9 fonts below are
                        // copied the same way.
                        Items[i].Font = new Font(Style1Font.FontFamily.Name, Style1Font.Size);
                        Items[i].ForeColor = style1FontNormalColor;
                    }
                    else
                    {

                        // When IsChangedFont is set, the selected item's font is 4 points larger:
                        // with the default 9-point Style1Font it gets 13 points.
                        Items[i].Font = IsChangedFont == true ? new Font(Style1Font.FontFamily.Name, Style1Font.Size + 4) : new Font(Style1Font.FontFamily.Name, Style1Font.Size);//放大
                        Items[i].ForeColor = style1SelectedFontNormalColor;
                    }
                }
            }
            else if (PaintStyle == ControlPaintStyle.Style3)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (i != _selectedIndex)
                    {
                        Items[i].ForeColor = Style3FontNormalColor;

                    }
                    else
                    {
                        Items[i].ForeColor = Style3SelectedFontNormalColor;

                    }
                }
            }
            else if (PaintStyle == ControlPaintStyle.Style4)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (i != _selectedIndex)
                    {
                        // Unselected items show the normal image when idle or pressed, and the
                        // hover image only while under the cursor.
                        Items[i].NormalImage = Style4NomalBackImage;
                        Items[i].HoverImage = style4HoverBackImage;
                        Items[i].PressedImage = Style4NomalBackImage;

                        Items[i].ForeColor = Style4FontNormalColor;

                    }
                    else
                    {
                        // The selected item shows the hover image in every state, so it keeps the
                        // highlighted look without the cursor over it.
                        Items[i].NormalImage = style4HoverBackImage;
                        Items[i].HoverImage = style4HoverBackImage;
                        Items[i].PressedImage = style4HoverBackImage;

                        Items[i].ForeColor = Style4SelectedFontNormalColor;
                    }
                }
            }
            else if (PaintStyle == ControlPaintStyle.Style5)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (i != _selectedIndex)
                    {

                        Items[i].ForeColor = Style5FontNormalColor;

                    }
                    else
                    {
                        Items[i].ForeColor = Style5SelectedFontNormalColor;
                    }
                }
            }
            else if (PaintStyle == ControlPaintStyle.Style6)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (i != _selectedIndex)
                    {

                        Items[i].Font = new Font(Style6Font.Name, Style6Font.Size);
                        Items[i].ForeColor = Style6FontNormalColor;
                        // Only the border colors are reset on unselected items. An item that was
                        // selected before keeps its border width, but the border is now
                        // transparent.
                        Items[i].Borders.AllColor = Color.Transparent;
                        Items[i].BackColor = Color.Transparent;

                    }
                    else
                    {
                        Items[i].Font = new Font(Style6Font.Name, Style6Font.Size);
                        Items[i].ForeColor = Style6SelectedFontNormalColor;

                        Items[i].BackColor = style6SelectedBackColor;
                        // The marker edge follows the layout direction: a bottom border for
                        // horizontal bars and a right border for vertical ones.
                        if (Orientation == Orientation.Horizontal)
                        {
                            Items[i].Borders.BottomColor = Style6lineColor;//下线
                            Items[i].Borders.BottomWidth = style6lineWidth;

                        }
                        else if (Orientation == Orientation.Vertical)
                        {
                            Items[i].Borders.RightColor = Style6lineColor;//右线
                            Items[i].Borders.RightWidth = style6lineWidth;
                        }
                    }
                }
            }
            else if (PaintStyle == ControlPaintStyle.Style8)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (i != _selectedIndex)
                    {

                        Items[i].ForeColor = Style8FontNormalColor;

                        // Unselected items take the same color that DrawStyle8 fills the whole bar
                        // with, so they blend into it.
                        Items[i].BackColor = Style8NormalColor;

                    }
                    else
                    {
                        Items[i].ForeColor = Style8SelectedFontNormalColor;

                        Items[i].BackColor = Style8SelectedBackColor;
                    }
                }
            }
            else if (PaintStyle == ControlPaintStyle.Style9)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (i != _selectedIndex)
                    {
                        // Borders are cleared only on unselected items. The selected one is marked
                        // by the bar that DrawStyle9 draws.
                        Items[i].Font = new Font(Style9Font.Name, Style9Font.Size);
                        Items[i].ForeColor = Style9FontNormalColor;
                        Items[i].Borders.AllColor = Color.Transparent;
                        Items[i].BackColor = Color.Transparent;
                    }
                    else
                    {
                        Items[i].Font = new Font(Style9Font.Name, Style9Font.Size);
                        Items[i].ForeColor = Style9SelectedFontNormalColor;
                        Items[i].BackColor = Style9SelectedBackColor;
                    }
                }
            }
        }

        /// <summary>
        /// Changing the style repaints the bar but does not run SetFontStyle again. Item fonts and
        /// colors switch to the new style only at the next selection change or when the control is
        /// created.
        /// </summary>
        public ControlPaintStyle PaintStyle
        {
            get
            {
                return _paintStyle;
            }
            set
            {
                _paintStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Draws the decoration for the current style after the base paint, so the markers for the
        /// selected tab land on top. Style4 and Style6 have no case here; their look comes only
        /// from the item properties that SetFontStyle sets.
        /// </summary>
        protected override void OnLayeredPaint(PaintEventArgs e)
        {
            base.OnLayeredPaint(e);
            if (Items.Count == 0)
                return;

            // Antialiasing smooths the Style1 triangle, the thin Style3 lines and the rounded
            // Style5 outline.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            switch (PaintStyle)
            {
                case ControlPaintStyle.Style1:
                    DrawStyle1(e.Graphics);
                    break;
                case ControlPaintStyle.Style2:
                    DrawStyle2(e.Graphics);
                    break;
                case ControlPaintStyle.Style3:
                    DrawStyle3(e.Graphics);
                    break;
                case ControlPaintStyle.Style5:
                    DrawStyle5(e.Graphics);
                    break;
                case ControlPaintStyle.Style7:
                    DrawStyle7(e.Graphics);
                    break;
                case ControlPaintStyle.Style8:
                    DrawStyle8(e.Graphics);
                    break;
                case ControlPaintStyle.Style9:
                    DrawStyle9(e.Graphics);
                    break;
            }
        }

        #region 公共 Public

        #region Style1

        /// <summary>
        /// Read only by SetFontStyle. Existing items keep their old font until SetFontStyle runs
        /// again.
        /// </summary>
        [Description("字体大小")]
        public Font Style1Font
        {
            get
            {
                return style1font;
            }
            set
            {
                style1font = value;
            }
        }

        /// <summary>
        /// Read on every paint by DrawStyle1 for both the line and the triangle, so a new value
        /// shows at the next repaint.
        /// </summary>
        [Description("线条边框颜色")]
        public Color Style1lineColor
        {
            get
            {
                return style1lineColor;
            }
            set
            {
                style1lineColor = value;
            }
        }

        [Description("未选中时的字体颜色")]
        public Color Style1FontNormalColor
        {
            get
            {
                return style1FontNormalColor;
            }
            set
            {
                style1FontNormalColor = value;
            }
        }

        [Description("选中时的字体颜色")]
        public Color Style1SelectedFontNormalColor
        {
            get
            {
                return style1SelectedFontNormalColor;
            }
            set
            {
                style1SelectedFontNormalColor = value;
            }
        }
        #endregion Style1

        #region Style2
        public Color Style2lineColor
        {
            get
            {
                return style2lineColor;
            }
            set
            {
                style2lineColor = value;
            }
        }
        #endregion Style2

        #region Style3

        [Description("线条边框颜色")]
        public Color Style3lineColor
        {
            get
            {
                return style3lineColor;
            }
            set
            {
                style3lineColor = value;
            }
        }

        [Description("未选中时的字体颜色")]
        public Color Style3FontNormalColor
        {
            get
            {
                return style3FontNormalColor;
            }
            set
            {
                style3FontNormalColor = value;
            }
        }

        [Description("选中时的字体颜色")]
        public Color Style3SelectedFontNormalColor
        {
            get
            {
                return style3SelectedFontNormalColor;
            }
            set
            {
                style3SelectedFontNormalColor = value;
            }
        }
        #endregion Style3

        #region Style4

        /// <summary>
        /// Applied to items only by SetFontStyle, which gives this image to unselected items for
        /// their idle and pressed states.
        /// </summary>
        [Description("未选中时的背景图")]
        public Image Style4NomalBackImage
        {
            get
            {
                return style4NomalBackImage;
            }
            set
            {
                style4NomalBackImage = value;
            }
        }

        [Description("选中时的背景图")]
        public Image Style4HoverBackImage
        {
            get
            {
                return style4HoverBackImage;
            }
            set
            {
                style4HoverBackImage = value;
            }
        }

        [Description("未选中时的字体颜色")]
        public Color Style4FontNormalColor
        {
            get
            {
                return style4FontNormalColor;
            }
            set
            {
                style4FontNormalColor = value;
            }
        }

        [Description("选中时的字体颜色")]
        public Color Style4SelectedFontNormalColor
        {
            get
            {
                return style4SelectedFontNormalColor;
            }
            set
            {
                style4SelectedFontNormalColor = value;
            }
        }
        #endregion Style4

        #region Style5

        [Description("线条边框颜色")]
        public Color Style5lineColor
        {
            get
            {
                return style5lineColor;
            }
            set
            {
                style5lineColor = value;
            }
        }

        [Description("未选中时的字体颜色")]
        public Color Style5FontNormalColor
        {
            get
            {
                return style5FontNormalColor;
            }
            set
            {
                style5FontNormalColor = value;
            }
        }

        [Description("选中时的字体颜色")]
        public Color Style5SelectedFontNormalColor
        {
            get
            {
                return style5SelectedFontNormalColor;
            }
            set
            {
                style5SelectedFontNormalColor = value;
            }
        }
        #endregion Style5

        #region Style6

        /// <summary>
        /// The setter repaints, but the width reaches item borders only when SetFontStyle next
        /// runs.
        /// </summary>
        [Description("线条边框宽度")]
        public int Style6lineWidth
        {
            get
            {
                return style6lineWidth;
            }
            set
            {
                style6lineWidth = value;
                this.Invalidate();

            }
        }

        [Description("字体大小")]
        public Font Style6Font
        {
            get
            {
                return style6font;
            }
            set
            {
                style6font = value;
            }
        }

        [Description("线条边框颜色")]
        public Color Style6lineColor
        {
            get
            {
                return style6lineColor;
            }
            set
            {
                style6lineColor = value;
            }
        }

        [Description("选中的背景颜色")]
        public Color Style6SelectedBackColor
        {
            get
            {
                return style6SelectedBackColor;
            }
            set
            {
                style6SelectedBackColor = value;
            }
        }

        [Description("未选中时的字体颜色")]
        public Color Style6FontNormalColor
        {
            get
            {
                return style6FontNormalColor;
            }
            set
            {
                style6FontNormalColor = value;
            }
        }

        [Description("选中时的字体颜色")]
        public Color Style6SelectedFontNormalColor
        {
            get
            {
                return style6SelectedFontNormalColor;
            }
            set
            {
                style6SelectedFontNormalColor = value;
            }
        }
        #endregion Style6

        #region Style7
        [Description("线条边框颜色")]
        public Color Style7lineColor
        {
            get
            {
                return style7lineColor;
            }
            set
            {
                style7lineColor = value;
            }
        }

        [Description("选中的背景颜色")]
        public Color Style7SelectedBackColor
        {
            get
            {
                return style7SelectedBackColor;
            }
            set
            {
                style7SelectedBackColor = value;
            }
        }
        #endregion Style7

        #region Style8

        [Description("没有选中时的背景色")]
        public Color Style8NormalColor
        {
            get
            {
                return style8NormalColor;
            }
            set
            {
                style8NormalColor = value;
            }
        }


        [Description("选中的背景颜色")]
        public Color Style8SelectedBackColor
        {
            get
            {
                return style8SelectedBackColor;
            }
            set
            {
                style8SelectedBackColor = value;
            }
        }

        [Description("未选中时的字体颜色")]
        public Color Style8FontNormalColor
        {
            get
            {
                return style8FontNormalColor;
            }
            set
            {
                style8FontNormalColor = value;
            }
        }

        [Description("选中时的字体颜色")]
        public Color Style8SelectedFontNormalColor
        {
            get
            {
                return style8SelectedFontNormalColor;
            }
            set
            {
                style8SelectedFontNormalColor = value;
            }
        }
        #endregion Style8

        #region Style9

        /// <summary>
        /// DrawStyle9 reads this width directly, so the repaint triggered here shows the new bar
        /// height at once.
        /// </summary>
        [Description("线条边框宽度")]
        public int Style9lineWidth
        {
            get
            {
                return _style9lineWidth;
            }
            set
            {
                _style9lineWidth = value;
                this.Invalidate();

            }
        }

        [Description("字体大小")]
        public Font Style9Font
        {
            get
            {
                return _style9font;
            }
            set
            {
                _style9font = value;
            }
        }

        [Description("线条边框颜色")]
        public Color Style9lineColor
        {
            get
            {
                return _style9lineColor;
            }
            set
            {
                _style9lineColor = value;
            }
        }

        [Description("选中的背景颜色")]
        public Color Style9SelectedBackColor
        {
            get
            {
                return _style9SelectedBackColor;
            }
            set
            {
                _style9SelectedBackColor = value;
            }
        }

        [Description("未选中时的字体颜色")]
        public Color Style9FontNormalColor
        {
            get
            {
                return _style9FontNormalColor;
            }
            set
            {
                _style9FontNormalColor = value;
            }
        }

        [Description("选中时的字体颜色")]
        public Color Style9SelectedFontNormalColor
        {
            get
            {
                return _style9SelectedFontNormalColor;
            }
            set
            {
                _style9SelectedFontNormalColor = value;
            }
        }
        #endregion Style9

        /// <summary>
        /// Setting stores the index without a range check. For an in-range index it points
        /// SelectedItem at that item and starts a slide of the Style9 marker toward it; an
        /// out-of-range value clears SelectedItem instead. In both cases all items are restyled,
        /// the value goes to BandTabControl, and the bar repaints.
        /// </summary>
        public int SelectedIndex
        {
            set
            {
                _selectedIndex = value;
                if (_selectedIndex > -1 && _selectedIndex < Items.Count)
                {
                    SelectedItem = Items[_selectedIndex];
                    // Unlike the hover and leave slides, this one does not check isEnter or
                    // isLeave.
                    this.DoEffect(() =>
                    {
                        this.Invalidate();
                        // The selection can become -1 or pass the end, by a later selection or by
                        // removed items, while this slide runs. Then there is no tab to slide to.
                        if (_selectedIndex < 0 || _selectedIndex >= Items.Count)
                        {
                            return false;
                        }
                        if (DrawLine9Start.X < this.Items[_selectedIndex].Location.X)
                        {
                            // Same step as the hover slide: one fifth of the gap plus five. Moving
                            // left from X 200 toward 120, the first step is (200 - 120 + 5) / 5 =
                            // 17, which gives 183.
                            DrawLine9Start.X += (Items[_selectedIndex].Location.X - DrawLine9Start.X + 5) / 5;
                            if (Math.Abs(DrawLine9Start.X - Items[_selectedIndex].Location.X) < 5)
                            {
                                DrawLine9Start.X = Items[_selectedIndex].Location.X;
                                return false;
                            }
                            return true;
                        }
                        else if (DrawLine9Start.X > this.Items[_selectedIndex].Location.X)
                        {
                            DrawLine9Start.X -= (DrawLine9Start.X - Items[_selectedIndex].Location.X + 5) / 5;
                            if (Math.Abs(DrawLine9Start.X - Items[_selectedIndex].Location.X) < 5)
                            {
                                DrawLine9Start.X = Items[_selectedIndex].Location.X;
                                return false;
                            }
                            return true;
                        }
                        else
                        {
                            DrawLine9Start.X = Items[_selectedIndex].Location.X;
                            return false;
                        }
                    });
                }
                else
                    SelectedItem = null;
                // Runs whatever the value of IsChangedFont, so every selection change restyles the
                // items.
                SetFontStyle();

                if (BandTabControl != null)
                {
                    // The bound tab control follows the bar's selection, so the bar acts as its
                    // page switcher.
                    BandTabControl.SelectedIndex = SelectedIndex;
                }
                this.Invalidate();
            }
            get
            {
                return _selectedIndex;
            }
        }
        #endregion 公共 Public

        #region test
        /// <summary>
        /// Underlines the selected tab with a 1-pixel line on the bottom row and a small upward
        /// triangle at its center. For a tab at X 100 that is 80 wide, the line runs from 100 to
        /// 180, and the triangle has its base from 135 to 145 and its apex at X 140, 5 pixels above
        /// the line.
        /// </summary>
        public void DrawStyle1(Graphics g)
        {
            using (Brush bh = new SolidBrush(Color.Transparent))//画背景色
                g.FillRectangle(bh, new Rectangle(0, 0, Width, Height));

            // When no valid tab is selected, nothing is drawn after the background fill. Each
            // DrawStyle method does the same.
            if (SelectedIndex < 0 || SelectedIndex >= Items.Count)
                return;

            Point points_1 = new Point(Items[SelectedIndex].Location.X, Height - 1);
            Point points_2 = new Point(Items[SelectedIndex].Location.X + Items[SelectedIndex].Width / 2 - 5, Height - 1);
            Point points_3 = new Point(Items[SelectedIndex].Location.X + Items[SelectedIndex].Width / 2, Height - 6);
            Point points_4 = new Point(Items[SelectedIndex].Location.X + Items[SelectedIndex].Width / 2 + 5, Height - 1);
            Point points_5 = new Point(Items[SelectedIndex].Location.X + Items[SelectedIndex].Width, Height - 1);
            using (Brush b = new SolidBrush(Color.FromArgb(0, 234, 244, 252)))//画背景色
                g.FillRectangle(b, new Rectangle(0, 0, Width, Height));
            using (Brush brush3 = new SolidBrush(Style1lineColor))//画三角
                g.FillPolygon(brush3, new Point[] { points_2, points_3, points_4 });
            using (Pen p2 = new Pen(Style1lineColor, 1))//画引线
                g.DrawLines(p2, new Point[] { points_1, points_5 });
        }

        /// <summary>
        /// Draws only a 2-pixel line under the selected tab, from its left edge to its right edge.
        /// </summary>
        public void DrawStyle2(Graphics g)
        {
            using (Brush bh = new SolidBrush(Color.Transparent))//画背景色
                g.FillRectangle(bh, new Rectangle(0, 0, Width, Height));

            if (SelectedIndex < 0 || SelectedIndex >= Items.Count)
                return;

            Point points_1 = new Point(Items[SelectedIndex].Location.X, Height - 1);
            Point points_5 = new Point(Items[SelectedIndex].Location.X + Items[SelectedIndex].Width, Height - 1);
            using (Pen p1 = new Pen(Style2lineColor, 2))//画引线
                g.DrawLines(p1, new Point[] { points_1, points_5 });
        }

        /// <summary>
        /// Traces one outline: along the bottom from the left edge of the bar to the selected tab,
        /// up the tab's left side to y 2, across its top, down its right side, and on along the
        /// bottom to the right edge. The selected tab looks raised above a baseline.
        /// </summary>
        public void DrawStyle3(Graphics g)
        {
            using (Brush bh = new SolidBrush(Color.Transparent))//画背景色
                g.FillRectangle(bh, new Rectangle(0, 0, Width, Height));

            if (SelectedIndex < 0 || SelectedIndex >= Items.Count)
                return;

            Point points_1 = new Point(Items[SelectedIndex].Location.X, Height - 1);
            Point points_2 = new Point(Items[SelectedIndex].Location.X, 2);
            Point points_3 = new Point(Items[SelectedIndex].Location.X + Items[SelectedIndex].Width, 2);
            Point points_4 = new Point(Items[SelectedIndex].Location.X + Items[SelectedIndex].Width, Height - 1);
            using (Pen p4 = new Pen(Style3lineColor, 0.5F))//画引线
            {
                g.DrawLines(p4, new Point[] { new Point(0, points_1.Y), points_1 });
                g.DrawLines(p4, new Point[] { points_4, new Point(Width, points_4.Y) });
                g.DrawLines(p4, new Point[] { points_1, points_2 });
                g.DrawLines(p4, new Point[] { points_2, points_3 });
                g.DrawLines(p4, new Point[] { points_3, points_4 });
            }
        }

        public void DrawStyle5(Graphics g)
        {
            using (Brush bh = new SolidBrush(Color.Transparent))//画背景色
                g.FillRectangle(bh, new Rectangle(0, 0, Width, Height));

            if (SelectedIndex < 0 || SelectedIndex >= Items.Count)
                return;

            // The rounded outline is inset 3 pixels from the left of the tab and 5 pixels from the
            // top and bottom.
            Point pont1 = new Point(Items[SelectedIndex].Location.X + 3, 5);
            int width = Items[SelectedIndex].Width - 3;
            int height = Height - 10;
            using (Pen p2 = new Pen(style5lineColor, 0.5F))//画引线
            {
                // The outline's right side lands on the tab's right edge, because it starts at X +
                // 3 and is Width - 3 wide. On a bar 40 pixels high it spans y 5 to 35, with all
                // four corners rounded.
                GraphicsPath gp = GraphicsPathHelper.CreatePath(new Rectangle(pont1, new Size(width, height)), 6, RoundStyle.All, true);
                g.DrawPath(p2, gp);
            }
        }

        /// <summary>
        /// Fills a band at the selected tab's height, from the tab's left edge across to the right
        /// edge of the bar, and draws a 4-pixel line down the tab's left edge. A tab at (0, 60)
        /// that is 30 high gives a band from y 60 to 90 and a line at X 0 over the same span.
        /// </summary>
        public void DrawStyle7(Graphics g)
        {
            using (Brush bh = new SolidBrush(Color.Transparent))//画背景色
                g.FillRectangle(bh, new Rectangle(0, 0, Width, Height));

            if (SelectedIndex < 0 || SelectedIndex >= Items.Count)
                return;

            var pont1 = Items[SelectedIndex].Location;
            var height = Items[SelectedIndex].Height;
            // The band uses the bar's full Width, not the tab's width, so it reaches past the tab
            // to the right edge of the bar.
            var width = Width;
            using (Brush b = new SolidBrush(Style7SelectedBackColor))
                g.FillRectangle(b, new Rectangle(pont1.X, pont1.Y, width, height));

            using (Pen p = new Pen(Style7lineColor, 4))//画引线
            {
                g.DrawLines(p, new Point[] { pont1, new Point(pont1.X, pont1.Y + height) });
            }
        }

        /// <summary>
        /// Unlike the other styles, the background is filled with a configurable color,
        /// Style8NormalColor. The selected tab's rectangle is then filled over it with
        /// Style8SelectedBackColor.
        /// </summary>
        public void DrawStyle8(Graphics g)
        {
            using (Brush b = new SolidBrush(Style8NormalColor))
                g.FillRectangle(b, new Rectangle(0, 0, Width, Height));

            if (SelectedIndex < 0 || SelectedIndex >= Items.Count)
                return;

            Point pont1 = Items[SelectedIndex].Location;
            int height = Items[SelectedIndex].Height;
            int width = Items[SelectedIndex].Width;
            using (Brush b2 = new SolidBrush(Style8SelectedBackColor))
                g.FillRectangle(b2, new Rectangle(pont1.X, pont1.Y, width, height));

        }

        /// <summary>
        /// Fills the bar white and draws the marker as a rectangle _style9lineWidth high along the
        /// bottom, starting at DrawLine9Start.X and as wide as the selected tab. It keeps that
        /// width even while the marker slides toward a hovered tab of another width. With Height 40
        /// and a line width of 2, the marker covers y 38 to 40.
        /// </summary>
        public void DrawStyle9(Graphics g)
        {
            using (Brush bh = new SolidBrush(Color.White))//画背景色
                g.FillRectangle(bh, new Rectangle(0, 0, Width, Height));

            if (SelectedIndex < 0 || SelectedIndex >= Items.Count)
                return;

            var width = Items[SelectedIndex].Width;
            using (Brush b2 = new SolidBrush(Style9lineColor))
                g.FillRectangle(b2, new Rectangle(DrawLine9Start.X, Height - _style9lineWidth, width, _style9lineWidth));
        }
        #endregion test

        /// <summary>
        /// Divides the bar's width (horizontal) or height (vertical) evenly among the items using
        /// integer division, and the remainder is left over. For example, 301 pixels and 4 items
        /// give 75 each, with 1 pixel to spare. Only sizes are set here, not positions.
        /// </summary>
        public void SetSize()
        {
            if (this.Items.Count == 0)
                return;

            int width = Width / Items.Count;
            // Both values are computed, but only the one that matches Orientation is applied.
            int height = Height / Items.Count;
            if (Orientation == Orientation.Horizontal)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Width = width;
                }
            }
            else if (Orientation == Orientation.Vertical)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Height = height;
                }
            }
        }

        /// <summary>
        /// Creates a flat item with a transparent base and border, ClearType text and a 9-point
        /// font, adds it, then divides the sizes again. SetFontStyle is not run, so the new item
        /// keeps ItemForeColor until the next selection change.
        /// </summary>
        public ITabBarItem AddItem(string name)
        {
            var item = new ITabBarItem();
            item.IsPureColor = true;
            item.Text = name;
            item.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            item.Font = new Font("微软雅黑", 9);
            item.ForeColor = ItemForeColor;
            item.BaseColor = Color.Transparent;
            item.ButtonBorderColor = Color.Transparent;

            Items.Add(item);
            if (IsFullItem)
                SetSize();

            return item;
        }

        /// <summary>
        /// Binding switches the tab control to fixed sizing with headers one pixel high, so this
        /// bar stands in as its header. If the tab control has pages, its selection is set to match
        /// the bar's.
        /// </summary>
        public DSkinTabControl BandTabControl
        {
            get
            {
                return _tabControl;
            }
            set
            {
                _tabControl = value;
                // Any exception while configuring the tab control is swallowed. The reference
                // stays assigned either way.
                try
                {
                    if (_tabControl != null)
                    {
                        _tabControl.SizeMode = TabSizeMode.Fixed;
                        if (!this.DesignMode)
                            _tabControl.ItemSize = new Size(0, 1);
                        else
                            _tabControl.ItemSize = new Size(0, 1);

                        // The selection is passed on only when the tab control has pages.
                        if (_tabControl.TabPages.Count > 0)
                        {
                            _tabControl.SelectedIndex = _selectedIndex;
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #region 事件 Envents
        [Description("Item移除时触发")]
        [Category("Item移除时触发事件")]
        public event ItemRemovedHandler ItemRemoved;

        /// <summary>
        /// Raises ItemRemoved with the caption, and does nothing when no handler is attached.
        /// </summary>
        public virtual void OnItemRemoved(String caption)
        {
            if (this.ItemRemoved != null)
            {
                ItemRemoved(caption);
            }
        }

        public delegate void ItemRemovedHandler(String caption);
        #endregion 事件 Envents
        /// <summary>
        /// Disposes the component container before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        private System.ComponentModel.IContainer components;

    }
}
