/*
 * Extends the DSkin combo box with a placeholder text, type-to-find filtering and a highlight on
 * the first item whose text contains the current text. In an editable box, typing runs the
 * TextChanged handler: unless filtering is off or the text is empty or the placeholder, input that
 * matches no item is cleared, otherwise the list scrolls to the first match. On every list paint,
 * the PrePaint handler finds that item again and fills a translucent band over it. The _innerText
 * field is shared by both handlers and stops repeated events from scrolling again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Common;

namespace BelvoTia.IControl
{
    public class BelvoTiaComboBox : DSkin.Controls.DSkinComboBox
    {
        private IContainer components;

        /// <summary>
        /// 是否开启过滤
        /// 筛选的关键字符
        /// 当关键字符在Item中存在的时候则显示对应项，否则不变化
        /// 
        /// </summary>
        public bool IsFilter
        {
            get { return _isFilter; }
            set { _isFilter = value; }
        }
        /// <summary>
        /// 没有选择的时候默认的文字
        /// </summary>
        private string NormalNameText
        {
            get { return _normalText; }
            set { _normalText = value; }
        }



        /// <summary>
        /// Filtering is on by default, so a caller must set IsFilter to false to turn it off.
        /// </summary>
        private bool _isFilter = true;

        /// <summary>
        /// Holds the last inner text box content that either handler acted on; comparing against it
        /// lets TextChanged ignore a repeat and lets PrePaint scroll only after new input.
        /// </summary>
        private string _innerText = "";
        /// <summary>
        /// Placeholder shown when nothing is chosen; both handlers treat it like empty text and
        /// skip matching.
        /// </summary>
        private string _normalText = "请选择";
        public BelvoTiaComboBox()
        {
            InitializeComponent();
            InnerListBox.Borders.AllColor = Color.FromArgb(194, 195, 195);
            InnerListBox.BackColor = Color.Transparent;
            InnerListBox.Location = new Point(0, 0);
            InnerListBox.Name = "";
            InnerListBox.ScrollBarWidth = 12;
            InnerListBox.TabIndex = 0;
            InnerListBox.Value = 0;
            InnerListBox.InnerScrollBar.Fillet = true;
            InnerListBox.InnerScrollBar.BackColor = Color.Transparent;
            DuiBackgroundRender.BorderColor = Color.Transparent;
            DuiBackgroundRender.RenderBorders = true;
            DuiBackgroundRender.BorderColor = Color.FromArgb(194, 195, 195);
            IsDrawText = false;
            IsPureColor = true;
            ItemHoverBackColor = Color.FromArgb(51, 153, 255);
            NormalImage = null;
            PaddingLeft = 2;
            PressColor = Color.Empty;
            PressedImage = null;
            Radius = 0;
            SelectedIndex = -1;
            ShowArrow = true;
            ShowButtonBorder = true;
            Size = new System.Drawing.Size(108, 28);
            TabIndex = 0;
            // Only an editable box gets the placeholder and the typing handler; a non-editable box
            // starts with empty text.
            if (this.CanEdit)
            {
                InnerTextBox.SelectionBackColor = Color.FromArgb(51, 153, 255);
                InnerTextBox.Font = new Font("微软雅黑", 9F);
                InnerTextBox.ForeColor = Color.FromArgb(64, 64, 64);
                Text = NormalNameText;
                TextAlign = ContentAlignment.MiddleLeft;
                TextPadding = 3;
                TextRenderMode = TextRenderingHint.ClearTypeGridFit;
                InnerTextBox.TextChanged += (s, e) =>
                {
                    if (_innerText == InnerTextBox.Text)
                    {
                        return;
                    }
                    // The text is recorded before the clearing below, so the nested TextChanged
                    // raised by that clearing sees empty text, records it and stops at the filter
                    // test.
                    _innerText = InnerTextBox.Text;
                    if (IsFilter && !(InnerTextBox.Text.Equals(NormalNameText) || InnerTextBox.Text.Equals(string.Empty)))
                    {

                        // IsContains also scrolls to any match it finds; here only a miss matters:
                        // with items "Apple" and "Pear", typing "x" finds nothing and the typed
                        // text is wiped.
                        if (IsContains(InnerTextBox.Text) == -1)
                        {

                            InnerTextBox.Text = string.Empty;

                            return;
                        }

                        for (int i = 0; i < Items.Count; i++)
                        {

                            if (Items[i].Text.Contains(Text))
                            {
                                // Scroll position is a fraction of the list: item 3 of 10 gives
                                // 0.3. The loop stops at the first match, the item that the paint
                                // handler shades.
                                InnerListBox.Value = i * 1.0 / Items.Count;
                                break;
                            }

                        }
                    }


                };
            }
            else
            {
                Text = string.Empty;
            }

            InnerListBox.InnerDuiControl.PrePaint += (s, e) =>
            {

                // Nothing is highlighted while the box shows no text or the placeholder.
                if (Text.Equals(string.Empty) || Text.Equals(NormalNameText))
                {
                    return;
                }
                for (int i = 0; i < Items.Count; i++)
                {

                    if (Items[i].Text.Contains(Text)) {
                        // The list scrolls only when the text has changed since the last pass;
                        // recording the text afterwards stops later repaints from resetting the
                        // scroll position.
                        if (_innerText != InnerTextBox.Text) {
                           
                            InnerListBox.Value = i*1.0/Items.Count;
                        }

                        _innerText = InnerTextBox.Text;

                        // Alpha 100 over the hover color lets the item text show through; the band
                        // spans the control's full width at the item's position and height.
                        using (Brush b = new SolidBrush(Color.FromArgb(100, ItemHoverBackColor))) {
                            Point p=Items[i].LocationToControl;
                            e.Graphics.FillRectangle(b, new Rectangle(p.X, p.Y, Width, Items[i].Height));
                        }

                        // Returning here shades only the first matching item.
                        return;
                    }

                }

            };

          



        }
        /// <summary>
        /// A disabled box gets a translucent silver fill, shaped by the background radius and round
        /// style, before the base painting runs.
        /// </summary>
        protected override void OnLayeredPaint(System.Windows.Forms.PaintEventArgs e)
        {
           
            if (!this.Enabled)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(100, Color.Silver)))
                using (System.Drawing.Drawing2D.GraphicsPath path = GraphicsPathHelper.CreatePath(this.ClientRectangle, DuiBackgroundRender.Radius, this.RoundStyle, true))
                {
                    e.Graphics.FillPath(brush, path);
                }
            }

            base.OnLayeredPaint(e);
        }
        /// <summary>
        /// Selects the first item whose text equals the argument exactly; with no match,
        /// SelectedIndex keeps its previous value.
        /// </summary>
        public void SelecteItem(string text)
        { 
           for(int a=0;a<Items.Count;a++){
                if(Items[a].Text==text){
                    this.SelectedIndex=a;
                    return;
                }
           }
          
        }
        /// <summary>
        /// Returns the index of the first item that contains the value as a substring, or -1, and
        /// scrolls the list to that item as a side effect. An empty value matches the first item
        /// whenever the list is not empty.
        /// </summary>
        public int IsContains(string value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Text.Contains(value))
                {
                    InnerListBox.Value = i *1.0/ Items.Count;
                    return i;
                }

            }
            return -1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.InnerListBox)).BeginInit();
            this.SuspendLayout();
            this.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.InnerListBox.Name = "";
            this.InnerListBox.ScrollBarWidth = 12;
            this.InnerListBox.TabIndex = 0;
            this.InnerListBox.Value = 0;
            this.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ToolStripDropDown.Name = "";
            this.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ToolStripDropDown.Resizable = false;
            this.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            ((System.ComponentModel.ISupportInitialize)(this.InnerListBox)).EndInit();
            this.ResumeLayout(false);
        }



        #endregion
    }
}
